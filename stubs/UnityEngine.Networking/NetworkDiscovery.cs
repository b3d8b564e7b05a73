// Stand-in for the project's variant of UNET's NetworkDiscovery (the broadcast text m_BroadcastData and
// the OnReceivedBroadCast callback are public) and for the legacy Network class. A server's broadcast
// reaches every listening client of this process once per broadcastInterval, from this machine's address.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace UnityEngine.Networking
{
    public class NetworkDiscovery : MonoBehaviour
    {
        static readonly List<NetworkDiscovery> servers = new List<NetworkDiscovery>();
        public string m_BroadcastData = "HELLO";
        const float BroadcastInterval = 1f;
        public Action<string, string> OnReceivedBroadCast;
        string encoded;
        string broadcast;
        bool isServer;
        float nextReceive;

        public bool running { get; private set; }

        /// <summary>Takes the broadcast text as it is now; a server started later sends this copy.</summary>
        public bool Initialize()
        {
            if (m_BroadcastData.Length >= 1024)
            {
                Debug.LogError("NetworkDiscovery Initialize - data too large. max is 1024");
                return false;
            }
            encoded = m_BroadcastData;
            return true;
        }

        public bool StartAsServer()
        {
            if (running)
            {
                Debug.LogWarning("NetworkDiscovery StartAsServer already started");
                return false;
            }
            running = isServer = true;
            broadcast = encoded;
            servers.Add(this);
            DontDestroyOnLoad(gameObject);
            return true;
        }

        public bool StartAsClient()
        {
            if (running)
            {
                Debug.LogWarning("NetworkDiscovery StartAsClient already started");
                return false;
            }
            if (encoded == null)
            {
                Debug.LogError("NetworkDiscovery StartAsClient, NetworkDiscovery is not initialized");
                return false;
            }
            running = true;
            return true;
        }

        public void StopBroadcast()
        {
            if (!running)
            {
                Debug.LogError("NetworkDiscovery StopBroadcast not initialized");
                return;
            }
            running = isServer = false;
            servers.Remove(this);
        }

        void Update()
        {
            if (!running || isServer || Time.time < nextReceive)
            {
                return;
            }
            nextReceive = Time.time + BroadcastInterval;
            foreach (NetworkDiscovery server in servers.ToList())
            {
                if (server && OnReceivedBroadCast != null)
                {
                    OnReceivedBroadCast(Network.player.ipAddress, server.broadcast);
                }
            }
        }

        void OnDestroy()
        {
            servers.Remove(this);
        }
    }
}

namespace UnityEngine
{
    public struct NetworkPlayer
    {
        public string ipAddress { get; internal set; }
    }

    public static class Network
    {
        static string address;

        /// <summary>This machine's first IPv4 address (loopback when it has none).</summary>
        public static NetworkPlayer player
        {
            get
            {
                if (address == null)
                {
                    try
                    {
                        address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString();
                    }
                    catch (SocketException)
                    {
                    }
                    address = address ?? IPAddress.Loopback.ToString();
                }
                return new NetworkPlayer { ipAddress = address };
            }
        }

        /// <summary>Legacy networking opens nothing here, so there is nothing to close.</summary>
        public static void Disconnect()
        {
        }

        internal static bool IsThisMachine(string host)
        {
            return host == "localhost" || host == player.ipAddress || IPAddress.TryParse(host, out IPAddress ip) && IPAddress.IsLoopback(ip);
        }
    }
}
