// Stand-in for PUN's PhotonView (a networked object's id, owner and RPCs), PhotonStream
// (PhotonSerializeStream), the RPC attribute (RpcAttribute), and the small
// helpers PUN keeps in its Extensions (PhotonViewLookup, ObjectActivity) and demo scripts
// (OnClickDestroy). Scrambled names that the scripts call are aliases of the readable member.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    internal static readonly Dictionary<int, PhotonView> Views = new Dictionary<int, PhotonView>();
    internal int id;
    public byte Group;

    /// <summary>Setting an id registers the view under it, so Find and RPCs reach it.</summary>
    public int viewID
    {
        get { return id; }
        set
        {
            Unregister();
            id = value;
            if (id != 0)
            {
                Views[id] = this;
            }
        }
    }
    public int ViewId { get => viewID; set => viewID = value; }
    public int INDLFLAJAPE { get => viewID; set => viewID = value; }

    /// <summary>Ids are owner * 1000 + a number, so ids below 1000 belong to the scene.</summary>
    public int ownerId => id / 1000;
    public bool isSceneView => ownerId == 0;
    public NetworkPlayerRef Owner => NetworkPlayerRef.Find(ownerId);

    /// <summary>Mine when I own it, or when I am the master client and its owner is not in the room.</summary>
    public bool isMine => ownerId == NetworkClient2.Player.ID || Owner == null && NetworkClient2.isMasterClient;
    public bool IsMine => isMine;
    public bool AmController => isMine;

    public static PhotonView Get(Component component)
    {
        return component.GetComponent<PhotonView>();
    }

    public static PhotonView Find(int viewId)
    {
        PhotonView view;
        return Views.TryGetValue(viewId, out view) && view != null ? view : null;
    }

    public void RPC(string methodName, EventTarget target, params object[] parameters)
    {
        NetworkClient2.networkingPeer.Rpc(this, methodName, target, null, parameters);
    }

    public void RPC(string methodName, NetworkPlayerRef player, params object[] parameters)
    {
        NetworkClient2.networkingPeer.Rpc(this, methodName, EventTarget.Others, player, parameters);
    }

    void Awake()
    {
        if (id != 0)
        {
            Views[id] = this;
        }
    }

    void OnDestroy()
    {
        Unregister();
    }

    void Unregister()
    {
        PhotonView view;
        if (Views.TryGetValue(id, out view) && ReferenceEquals(view, this))
        {
            Views.Remove(id);
        }
    }

    public override string ToString()
    {
        return string.Format("View ({0}) on {1}{2}", id, gameObject != null ? gameObject.name : "GO==null", isSceneView ? " (scene)" : "");
    }
}

/// <summary>The values that OnPhotonSerializeView writes for the other players, in order.</summary>
public class PhotonSerializeStream
{
    readonly List<object> data = new List<object>();
    int read;

    public PhotonSerializeStream(bool write)
    {
        isWriting = write;
    }

    /// <summary>A stream to read: the values another client's view wrote.</summary>
    public PhotonSerializeStream(object[] values)
    {
        data.AddRange(values);
    }

    public bool isWriting { get; private set; }
    public bool IsWriting => isWriting;

    public void SendNext(object value)
    {
        if (!isWriting)
        {
            Debug.LogError("Error: you cannot write/send to a stream that is being read. Please check your code.");
            return;
        }
        data.Add(value);
    }

    public void Write(object value) => SendNext(value);

    public object ReceiveNext()
    {
        if (isWriting)
        {
            Debug.LogError("Error: you cannot read this stream that you are writing!");
            return null;
        }
        return data[read++];
    }

    public object Read() => ReceiveNext();
}

/// <summary>Marks a method that RPCs may call.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class RpcAttribute : Attribute
{
}

public static class PhotonViewLookup
{
    public static PhotonView Get(GameObject go) => go.GetComponent<PhotonView>();
    public static PhotonView GetPhotonView(GameObject go) => Get(go);

    /// <summary>The table with key and value types, for logs.</summary>
    public static string ToStringFull(Hashtable table) => SupportClass.DictionaryToString(table);

    /// <summary>A new table with only the string keys of the original (empty for null).</summary>
    public static Hashtable StripToStringKeys(Hashtable original)
    {
        Hashtable target = new Hashtable();
        foreach (KeyValuePair<object, object> entry in original ?? target)
        {
            if (entry.Key is string)
            {
                target[entry.Key] = entry.Value;
            }
        }
        return target;
    }

    /// <summary>Copies every entry of add into target.</summary>
    public static void Merge(Hashtable target, Hashtable add)
    {
        if (add == null || target.Equals(add))
        {
            return;
        }
        foreach (KeyValuePair<object, object> entry in add)
        {
            target[entry.Key] = entry.Value;
        }
    }

    /// <summary>Removes the keys whose value is null.</summary>
    public static void StripKeysWithNullValues(Hashtable table)
    {
        foreach (object key in table.Where(e => e.Value == null).Select(e => e.Key).ToList())
        {
            table.Remove(key);
        }
    }
}

public static class ObjectActivity
{
    public static bool GetActive(GameObject target) => target.activeInHierarchy;
    public static bool IsActiveInHierarchy(GameObject target) => GetActive(target);
}

/// <summary>PUN's demo script: the allocator marks the copy it makes to be destroyed by RPC (no click reaches it here).</summary>
public class OnClickDestroy : Photon.MonoBehaviour
{
    public bool DestroyByRpc;
}
