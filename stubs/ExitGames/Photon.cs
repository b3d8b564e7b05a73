// Stand-in for ExitGames.Client.Photon, Photon's client library: the Hashtable that room and player
// properties travel in, the operation response, the peer type and the SupportClass helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's Hashtable: a dictionary whose indexer gives null for a missing key.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object value; TryGetValue(key, out value); return value; }
            set { base[key] = value; }
        }
    }

    public class OperationResponse
    {
        public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
    }

    /// <summary>Named only as a property type; the in-process peer is NetworkPeer.</summary>
    public class PhotonPeer
    {
    }

    public class SupportClass
    {
        /// <summary>Calls the function on a background thread every interval until it returns false.</summary>
        public static void StartBackgroundCalls(Func<bool> call, int milliseconds)
        {
            new Thread(() =>
            {
                try
                {
                    while (call())
                    {
                        Thread.Sleep(milliseconds);
                    }
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Writes each entry as key(type)=value(type), e.g. {map(String)=dust(String)}.</summary>
        public static string DictionaryToString(IDictionary dictionary)
        {
            if (dictionary == null)
            {
                return "null";
            }
            return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => Typed(k) + "=" + Typed(dictionary[k]))) + "}";
        }

        static string Typed(object o)
        {
            return o == null ? "null" : o + "(" + o.GetType().Name + ")";
        }
    }
}
