// Stand-in for PUN's PhotonNetwork, the class the scripts call NetworkClient2. Its work is done by
// NetworkPeer and the in-process server there; members that the scripts call under scrambled or
// other names forward to the readable member on the same line or just above.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class NetworkClient2
{
    public static readonly NetworkPeer networkingPeer = new NetworkPeer();
    public static NetworkPeer Peer => networkingPeer;

    /// <summary>The prefabs that Instantiate finds by name (PUN loads them from Resources); the host registers them.</summary>
    public static readonly Dictionary<string, GameObject> PrefabCache = new Dictionary<string, GameObject>();

    public static int sendRate = 20;
    public static int sendRateOnSerialize = 10;
    public static string ServerAddress => "in-process";

    /// <summary>Seconds in the background after which the connection is dropped.</summary>
    public static float BackgroundTimeout = 60f;
    public static float BackgroundTimeoutSeconds { get => BackgroundTimeout; set => BackgroundTimeout = value; }
    public static float DefaultTimeout { get => BackgroundTimeout; set => BackgroundTimeout = value; }
    public static float StartupValue { get => BackgroundTimeout; set => BackgroundTimeout = value; }

    /// <summary>PUN's autoCleanUpPlayerObjects, the RoomOptions default.</summary>
    public static bool DefaultPersistent = true;

    public static bool isMessageQueueRunning = true;
    public static bool IsMessageQueueRunning { get => isMessageQueueRunning; set => isMessageQueueRunning = value; }
    public static bool MessageQueueRunning { get => isMessageQueueRunning; set => isMessageQueueRunning = value; }
    public static bool InstructToStopMonitor { get => isMessageQueueRunning; set => isMessageQueueRunning = value; }
    public static bool IsLoadingScene { get => isMessageQueueRunning; set => isMessageQueueRunning = value; }

    static bool offline;
    static int lastViewSubId;

    /// <summary>Offline, rooms live only in this client and RPCs run at once. Can't start while connected.</summary>
    public static bool offlineMode
    {
        get => offline;
        set
        {
            if (value == offline)
            {
                return;
            }
            if (value && IsReady2)
            {
                Debug.LogError("Can't start OFFLINE mode while connected!");
                return;
            }
            networkingPeer.Reset();
            offline = value;
            if (offline)
            {
                NetworkPeer.SendMonoMessage(CallbackEvent.OnConnectedToMaster);
            }
        }
    }
    public static bool OfflineMode { get => offlineMode; set => offlineMode = value; }
    public static bool IsOffline { get => offlineMode; set => offlineMode = value; }
    public static bool AutoConnect { get => offlineMode; set => offlineMode = value; }
    public static bool RunInBackground { get => offlineMode; set => offlineMode = value; }

    public static PeerState connectionStateDetailed => offline ? (Room != null ? PeerState.Joined : PeerState.ConnectedToMaster) : networkingPeer.State;

    /// <summary>Connected to the server and able to call operations (always so offline).</summary>
    public static bool IsReady2 => offline || networkingPeer.State >= PeerState.ConnectedToNameServer && networkingPeer.State <= PeerState.Leaving;

    public static ConnectionPhase ConnectionState
    {
        get
        {
            switch (connectionStateDetailed)
            {
                case PeerState.PeerCreated:
                case PeerState.Disconnected:
                    return ConnectionPhase.Disconnected;
                case PeerState.ConnectingToNameServer:
                    return ConnectionPhase.Connecting;
                case PeerState.Disconnecting:
                    return ConnectionPhase.Disconnecting;
                default:
                    return ConnectionPhase.Connected;
            }
        }
    }

    /// <summary>Connects to the in-process server; PhotonHandler's Update carries it on to connected.</summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (offline)
        {
            offlineMode = false;
            Debug.LogWarning("ConnectUsingSettings() disabled the offline mode. No longer offline.");
        }
        return networkingPeer.Connect();
    }
    public static bool ConnectToServer(string gameVersion) => ConnectUsingSettings(gameVersion);
    public static bool Connect(string gameVersion) => ConnectUsingSettings(gameVersion);

    /// <summary>Messages go to the objects that hold a script of this type (all scripts by default).</summary>
    public static void CacheSendMonoMessageTargets(Type type)
    {
        NetworkPeer.TargetType = type ?? typeof(MonoBehaviour);
    }
    public static void Connect(Type type) => CacheSendMonoMessageTargets(type);
    public static void SetMessageTargetType(Type type) => CacheSendMonoMessageTargets(type);
    public static void RegisterListener(Type type) => CacheSendMonoMessageTargets(type);

    public static void Disconnect()
    {
        if (offline)
        {
            offline = false;
            networkingPeer.Reset();
            NetworkPeer.SendMonoMessage(CallbackEvent.OnDisconnectedFromPhoton);
            return;
        }
        networkingPeer.Disconnect();
    }
    public static void DisconnectFromServer() => Disconnect();

    public static NetworkPlayerRef Player => networkingPeer.LocalPlayer;
    public static NetworkPlayerRef[] playerList => networkingPeer.Players;

    public static string PlayerName { get => Player.NickName; set => Player.NickName = value; }
    public static string LocalNickName { get => PlayerName; set => PlayerName = value; }
    public static string Nickname { get => PlayerName; set => PlayerName = value; }

    /// <summary>PUN's isMasterClient: always offline; in a room this client, since bots run no scripts.</summary>
    public static bool isMasterClient => offline || Player.IsMasterClient;

    /// <summary>The measured round trip to the server in milliseconds.</summary>
    public static int GetPing() => networkingPeer.RoundTripTime + NetworkPeer.Latency;
    public static int GetCurrentPing() => GetPing();

    /// <summary>Players in rooms and on the master server.</summary>
    public static int ServerStatistics => networkingPeer.PlayersOnline;

    /// <summary>The server's time in seconds.</summary>
    public static double time => (uint)NetworkPeer.ServerTime / 1000.0;
    public static double Time => time;
    public static double ServerTimeSeconds => time;

    /// <summary>The visible rooms of the server (none offline or when not connected).</summary>
    public static RoomDescriptor[] GetRoomList() => offline || !IsReady2 ? new RoomDescriptor[0] : networkingPeer.RoomList;
    public static RoomDescriptor[] GetVisibleRooms() => GetRoomList();

    public static bool JoinRoom(string roomName) => networkingPeer.EnterRoom(roomName, null, false, true);
    public static bool JoinOrCreateRoom(string roomName, RoomOptions options, LobbyIdentity lobby) => networkingPeer.EnterRoom(roomName, options, true, true);

    /// <summary>PUN's JoinOrCreateRoom under its scrambled name: the menu's JoinOrCreateRoom routine calls it
    /// both for a new room and for a room picked from the list.</summary>
    public static bool JoinOrCreate(string roomName, RoomOptions options, LobbyIdentity lobby) => JoinOrCreateRoom(roomName, options, lobby);

    public static bool LeaveRoom() => networkingPeer.LeaveRoom();
    public static bool OnPlayCanceled() => LeaveRoom();

    /// <summary>The room this client is in, or null.</summary>
    public static GameRoom Room => networkingPeer.Room;
    public static GameRoom CurrentRoom => Room;
    public static GameRoom Instance => Room;
    public static GameRoom JoinedRoom => Room;
    public static bool InRoom => Room != null;

    /// <summary>A view id of my own, not used by a view yet (PUN's AllocateViewID).</summary>
    public static int AllocateLocalViewID() => AllocateViewID(Player);

    static int AllocateViewID(NetworkPlayerRef owner)
    {
        for (int i = 1; i < 1000; i++)
        {
            lastViewSubId = lastViewSubId % 999 + 1;
            int id = owner.ID * 1000 + lastViewSubId;
            if (PhotonView.Find(id) == null)
            {
                return id;
            }
        }
        throw new Exception("AllocateViewID() failed. User " + owner.ID + " is out of view ids, as all are used.");
    }

    /// <summary>
    /// Makes a copy of the registered prefab in the room, its views given new ids of mine (or of the
    /// bot whose Instantiate reaches this client). As in PUN, the ids are set on the prefab while it
    /// is copied, so the copy's scripts see them in Awake.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group) => Instantiate(Player, prefabName, position, rotation, group);

    internal static GameObject Instantiate(NetworkPlayerRef owner, string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject prefab;
        if (Room == null || !PrefabCache.TryGetValue(prefabName, out prefab))
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room and the prefab registered in PrefabCache.");
            return null;
        }
        PhotonView[] views = prefab.GetComponentsInChildren<PhotonView>(true);
        foreach (PhotonView view in views)
        {
            view.id = AllocateViewID(owner);
            view.Group = group;
        }
        GameObject copy = (GameObject)Object.Instantiate(prefab, position, rotation);
        foreach (PhotonView view in views)
        {
            view.id = 0;
        }
        foreach (PhotonView view in copy.GetComponentsInChildren<PhotonView>(true))
        {
            view.viewID = view.id;
        }
        return copy;
    }

    /// <summary>Destroys a networked object for everyone; only its owner or the master client may.</summary>
    public static void Destroy(GameObject target)
    {
        PhotonView view = target.GetComponent<PhotonView>();
        if (view == null || !view.isMine && !isMasterClient)
        {
            Debug.LogError("Failed to 'network-remove' GameObject. Client is neither owner nor master client: " + target);
            return;
        }
        Object.Destroy(target);
    }
}
