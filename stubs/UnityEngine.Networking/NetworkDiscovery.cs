// Stand-in for the project's variant of UNET's NetworkDiscovery (the broadcast text m_BroadcastData and
// the OnReceivedBroadCast callback are public) and for the legacy Network class. A server broadcasts its
// text over UDP on the loopback network (127.255.255.255) once per broadcast interval, on broadcastPort or
// the setting UNET_DISCOVERY_PORT; every listening client on this machine, in this process or another,
// hears it with the sender's address.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace UnityEngine.Networking
{
    public class NetworkDiscovery : MonoBehaviour
    {
        public string m_BroadcastData = "HELLO";
        public int broadcastPort = int.TryParse(Environment.GetEnvironmentVariable("UNET_DISCOVERY_PORT"), out int port) ? port : 47777;
        const float BroadcastInterval = 1f;
        static readonly IPAddress LoopbackBroadcast = IPAddress.Parse("127.255.255.255");
        public Action<string, string> OnReceivedBroadCast;
        string encoded;
        bool isServer;
        float nextBroadcast;
        UdpClient socket;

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
            socket = new UdpClient { EnableBroadcast = true };
            running = isServer = true;
            nextBroadcast = 0f;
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
            socket = new UdpClient();
            socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // Bound to the loopback network's broadcast address: it hears the broadcasts of this machine only.
            socket.Client.Bind(new IPEndPoint(LoopbackBroadcast, broadcastPort));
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
            socket.Close();
        }

        void Update()
        {
            if (running && isServer && Time.time >= nextBroadcast)
            {
                nextBroadcast = Time.time + BroadcastInterval;
                byte[] data = Encoding.UTF8.GetBytes(encoded);
                socket.Send(data, data.Length, new IPEndPoint(LoopbackBroadcast, broadcastPort));
            }
            while (running && !isServer && socket.Available > 0)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                string data = Encoding.UTF8.GetString(socket.Receive(ref from));
                OnReceivedBroadCast?.Invoke(from.Address.ToString(), data);
            }
        }

        void OnDestroy()
        {
            socket?.Close();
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
        /// <summary>This machine, on its loopback address: the LAN games of this stand-in stay on this machine.</summary>
        public static NetworkPlayer player
        {
            get { return new NetworkPlayer { ipAddress = IPAddress.Loopback.ToString() }; }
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
