// Stand-in for UNET's NetworkManager and NetworkLobbyManager (with MatchInfo of the matchmaker, which LAN
// games leave empty): hosting and joining over NetworkServer and NetworkClient, whose frames from other
// processes the started manager reads each frame. The port is networkPort, or the setting UNET_PORT. The
// lobby takes up to maxPlayers and spawns lobbyPlayerPrefab for each player that joins; when all are
// ready the server loads playScene (SceneManager.LoadScene, whose builders the host registers) in every
// client and spawns gamePlayerPrefab for each; once it has, a player who joins is refused. A client whose
// host has gone stops.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.Networking.Match;
using UnityEngine.SceneManagement;

namespace UnityEngine.Networking.Match
{
    public class MatchInfo
    {
    }
}

// Namespaces that the scripts import without using a type of them.
namespace UnityEngine.Networking.NetworkSystem
{
}

namespace UnityEngine.Networking.Types
{
}

namespace UnityEngine.Networking
{
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        public string networkAddress = "localhost";
        public int networkPort = int.TryParse(System.Environment.GetEnvironmentVariable("UNET_PORT"), out int port) ? port : 7777;
        public string matchName = "default";
        public uint matchSize = 4;
        public MatchInfo matchInfo;
        public string onlineScene = "";
        public string offlineScene = "";
        public NetworkClient client;

        public virtual NetworkClient StartHost()
        {
            OnStartHost();
            if (!StartServer())
            {
                return null;
            }
            return Connect(true);
        }

        public virtual NetworkClient StartHost(MatchInfo info)
        {
            matchInfo = info;
            return StartHost();
        }

        public NetworkClient StartClient()
        {
            InitializeSingleton();
            return Connect(false);
        }

        NetworkClient Connect(bool local)
        {
            client = new NetworkClient { manager = this };
            OnStartClient(client);
            if (client.Connect(networkAddress, networkPort, local) && client.isConnected)
            {
                OnClientConnect(client.connection);
            }
            return client;
        }

        bool StartServer()
        {
            InitializeSingleton();
            if (!NetworkServer.Listen(this, networkPort))
            {
                return false;
            }
            if (!string.IsNullOrEmpty(onlineScene) && onlineScene != SceneManager.GetActiveScene().name)
            {
                ServerChangeScene(onlineScene);
            }
            return true;
        }

        /// <summary>The first manager that starts becomes the singleton; a started manager outlives scene loads.</summary>
        void InitializeSingleton()
        {
            if (!singleton)
            {
                singleton = this;
            }
            DontDestroyOnLoad(gameObject);
        }

        public void StopHost()
        {
            client?.Shutdown();
            client = null;
            if (NetworkServer.manager == this)
            {
                NetworkServer.Shutdown();
            }
        }

        /// <summary>A manager's host or client goes with it.</summary>
        void OnDestroy()
        {
            StopHost();
        }

        public static void Shutdown()
        {
            singleton = null;
        }

        /// <summary>Loads the scene for everyone in this process, then runs what the server does once it is loaded.</summary>
        internal void ServerChangeScene(string sceneName, System.Action changed = null)
        {
            UnityAction<Scene, LoadSceneMode> loaded = null;
            loaded = (scene, mode) =>
            {
                SceneManager.sceneLoaded -= loaded;
                changed?.Invoke();
            };
            SceneManager.sceneLoaded += loaded;
            NetworkServer.SendToRemote(Message.Scene, w => w.Write(sceneName));
            SceneManager.LoadScene(sceneName);
        }

        public virtual void OnStartHost()
        {
        }

        public virtual void OnStartClient(NetworkClient client)
        {
        }

        /// <summary>The client gets ready (it sees the spawned objects) and asks the server for its player.</summary>
        public virtual void OnClientConnect(NetworkConnection conn)
        {
            if (conn.socket != null)
            {
                conn.Send(Message.Ready);
                conn.Send(Message.AddPlayer);
                return;
            }
            NetworkServer.SetReady(conn.peer);
            NetworkServer.manager.OnServerAddPlayer(conn.peer, 0);
        }

        public virtual void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
        {
        }

        public virtual void OnServerConnect(NetworkConnection conn)
        {
        }

        /// <summary>The host has gone: the client stops and loads the offline scene, as UNET's default does.</summary>
        public virtual void OnClientDisconnect(NetworkConnection conn)
        {
            StopHost();
            if (!string.IsNullOrEmpty(offlineScene))
            {
                SceneManager.LoadScene(offlineScene);
            }
        }

        void Update()
        {
            if (NetworkServer.manager == this)
            {
                NetworkServer.Update();
            }
            client?.Update();
        }

        public virtual void OnServerDisconnect(NetworkConnection conn)
        {
            NetworkServer.DestroyPlayersForConnection(conn);
        }

        public virtual void OnMatchJoined(bool success, string extendedInfo, MatchInfo matchInfo)
        {
            if (success)
            {
                this.matchInfo = matchInfo;
                StartClient();
            }
        }
    }

    public class NetworkLobbyManager : NetworkManager
    {
        public NetworkLobbyPlayer lobbyPlayerPrefab;
        public GameObject gamePlayerPrefab;
        public string playScene = "";
        public int maxPlayers = 4;
        readonly List<NetworkLobbyPlayer> slots = new List<NetworkLobbyPlayer>();
        readonly List<NetworkConnection> pending = new List<NetworkConnection>();

        /// <summary>A player beyond the lobby's maximum, or one arriving once the play scene has loaded, is refused.</summary>
        public override void OnServerConnect(NetworkConnection conn)
        {
            if (NetworkServer.connections.Count > maxPlayers || SceneManager.GetActiveScene().name == playScene)
            {
                conn.Disconnect();
            }
        }

        public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
        {
            GameObject player = Instantiate(lobbyPlayerPrefab.gameObject);
            slots.Add(player.GetComponent<NetworkLobbyPlayer>());
            NetworkServer.Spawn(player, conn);
        }

        /// <summary>The server's side of a ready message: each view of that lobby player hears it, and once
        /// every lobby player is ready the play scene loads.</summary>
        internal void ServerReady(NetworkConnection conn, bool ready)
        {
            slots.RemoveAll(s => !s);
            NetworkLobbyPlayer player = slots.FirstOrDefault(s => s.connectionToClient == conn);
            if (player == null)
            {
                return;
            }
            player.readyToBegin = ready;
            NetworkServer.SendToRemote(Message.ClientReady, w => { w.Write(player.GetComponent<NetworkIdentity>().netId.Value); w.Write(ready); });
            foreach (NetworkIdentity view in player.GetComponent<NetworkIdentity>().Views())
            {
                NetworkLobbyPlayer lobbyPlayer = view.GetComponent<NetworkLobbyPlayer>();
                lobbyPlayer.readyToBegin = ready;
                lobbyPlayer.OnClientReady(ready);
            }
            if (slots.All(s => s.readyToBegin))
            {
                pending.AddRange(slots.Select(s => s.connectionToClient));
                ServerChangeScene(playScene, SpawnGamePlayers);
            }
        }

        void SpawnGamePlayers()
        {
            foreach (NetworkConnection conn in pending.Where(c => c.isConnected))
            {
                NetworkServer.Spawn(Instantiate(gamePlayerPrefab), conn);
            }
            pending.Clear();
        }
    }
}
