// Stand-in for PUN's NetworkingPeer (NetworkPeer) and the Photon server it talks to, which can't be
// had: the server's rooms are kept in this process. Operations wait in a queue until PhotonHandler's
// Update sends them (SendOutgoingCommands); the in-process server handles them then, and its answers
// and events wait for the next DispatchIncomingCommands, which applies them and tells the registered
// scripts by message (OnJoinedRoom ...). The only client is this one; other players in rooms are the
// ones this process adds (bots), which run no scripts, so what is sent to them goes nowhere; what a
// bot's client would send (an Instantiate, a view's update) the host sends for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine;
using Object = UnityEngine.Object;

public enum PeerState
{
    PeerCreated,
    ConnectingToNameServer,
    ConnectedToNameServer,
    ConnectedToMaster,
    Joining,
    Joined,
    Leaving,
    Disconnecting,
    Disconnected
}

public enum CallbackEvent
{
    OnConnectedToMaster,
    OnDisconnectedFromPhoton,
    OnCreatedRoom,
    OnJoinedRoom,
    OnPhotonCreateRoomFailed,
    OnPhotonJoinRoomFailed,
    OnLeftRoom,
    OnPhotonCustomRoomPropertiesChanged,
    OnPhotonPlayerPropertiesChanged,
    OnPhotonPlayerConnected,
    OnPhotonPlayerDisconnected
}

public class NetworkPeer
{
    /// <summary>A room as the server keeps it: its properties (byte keys as GameRoom writes them, and the custom ones) and players.</summary>
    class ServerRoom
    {
        public string Name;
        public Hashtable Props;
        public List<NetworkPlayerRef> Players = new List<NetworkPlayerRef>();
        public int LastActor;
    }

    static readonly List<ServerRoom> rooms = new List<ServerRoom>();
    readonly List<Action> outgoing = new List<Action>();
    readonly Queue<KeyValuePair<int, Action>> incoming = new Queue<KeyValuePair<int, Action>>();
    internal static Type TargetType = typeof(MonoBehaviour);
    internal readonly NetworkPlayerRef LocalPlayer = new NetworkPlayerRef(true);
    internal PeerState State = PeerState.PeerCreated;
    internal GameRoom Room;
    internal int RoundTripTime;

    /// <summary>A network latency in milliseconds, set by the environment setting PHOTON_LATENCY (0 without it), that the reported ping adds.</summary>
    internal static int Latency => int.TryParse(Environment.GetEnvironmentVariable("PHOTON_LATENCY"), out int ms) ? ms : 0;

    /// <summary>The in-process server has no regions to list.</summary>
    public List<TimedEntry> AvailableRegions;
    public int ConnectionTime => ServerTime;
    public int LastSendOutgoingTime { get; private set; }

    /// <summary>The server's clock in milliseconds: the stand-in engine's time.</summary>
    internal static int ServerTime => (int)(Time.realtimeSinceStartup * 1000f);

    void Send(Action atServer)
    {
        if (PhotonHandler.Instance == null)
        {
            new GameObject("PhotonMono").AddComponent<PhotonHandler>();
        }
        outgoing.Add(atServer);
    }

    void Answer(Action atClient)
    {
        incoming.Enqueue(new KeyValuePair<int, Action>(ServerTime, atClient));
    }

    /// <summary>Hands the queued operations to the server.</summary>
    public bool SendOutgoingCommands()
    {
        List<Action> ops = outgoing.ToList();
        outgoing.Clear();
        if (ops.Count > 0)
        {
            LastSendOutgoingTime = ServerTime;
        }
        ops.ForEach(op => op());
        return false;
    }

    /// <summary>Applies one answer or event of the server; the round trip since its operation was sent is the ping.</summary>
    public bool DispatchIncomingCommands()
    {
        if (incoming.Count == 0)
        {
            return false;
        }
        KeyValuePair<int, Action> answer = incoming.Dequeue();
        RoundTripTime = ServerTime - answer.Key;
        answer.Value();
        return incoming.Count > 0;
    }

    /// <summary>The in-process server needs no acknowledgements.</summary>
    public void SendAcksOnly()
    {
    }

    /// <summary>Forgets views whose objects were destroyed with the old scene.</summary>
    public void NewSceneLoaded()
    {
        foreach (int id in PhotonView.Views.Where(v => v.Value == null).Select(v => v.Key).ToList())
        {
            PhotonView.Views.Remove(id);
        }
    }

    /// <summary>Scene sync is off: nothing turns PUN's automaticallySyncScene on.</summary>
    public void SetLevelInPropsIfSynced(string level)
    {
    }

    public void LoadLevelIfSynced()
    {
    }

    public bool ConnectToRegionMaster(Region region)
    {
        return Connect();
    }

    internal bool Connect()
    {
        if (State != PeerState.PeerCreated && State != PeerState.Disconnected)
        {
            Debug.LogWarning("Connect() failed: the client is already connected or connecting (" + State + ").");
            return false;
        }
        State = PeerState.ConnectingToNameServer;
        Send(() => Answer(() =>
        {
            State = PeerState.ConnectedToMaster;
            SendMonoMessage(CallbackEvent.OnConnectedToMaster);
        }));
        return true;
    }

    internal void Disconnect()
    {
        if (State == PeerState.PeerCreated || State == PeerState.Disconnected || State == PeerState.Disconnecting)
        {
            return;
        }
        State = PeerState.Disconnecting;
        Send(() =>
        {
            Remove(LocalPlayer);
            Answer(() =>
            {
                Reset();
                SendMonoMessage(CallbackEvent.OnDisconnectedFromPhoton);
            });
        });
    }

    /// <summary>Drops the connection at once: queued traffic, the room and the place in it.</summary>
    internal void Reset()
    {
        outgoing.Clear();
        incoming.Clear();
        Remove(LocalPlayer);
        Room = null;
        LocalPlayer.ID = -1;
        if (State != PeerState.PeerCreated)
        {
            State = PeerState.Disconnected;
        }
    }

    /// <summary>Creates (create), joins (join) or either; offline the room is made here at once.</summary>
    internal bool EnterRoom(string name, RoomOptions options, bool create, bool join)
    {
        GameRoom room = new GameRoom(name, options);
        if (NetworkClient2.offlineMode)
        {
            if (Room != null)
            {
                Debug.LogError("In offline mode you still have to leave a room to enter another.");
                return false;
            }
            Room = room;
            LocalPlayer.ID = 1;
            SendMonoMessage(CallbackEvent.OnCreatedRoom);
            SendMonoMessage(CallbackEvent.OnJoinedRoom);
            return true;
        }
        if (State != PeerState.ConnectedToMaster)
        {
            Debug.LogError("Entering room '" + name + "' failed. Client is not on the master server or not yet ready to call operations (" + State + ").");
            return false;
        }
        State = PeerState.Joining;
        Hashtable props = new Hashtable { { (byte)255, (byte)room.MaxPlayers }, { (byte)254, room.IsVisible }, { (byte)253, room.IsOpen }, { (byte)250, room.PropertiesListedInLobby } };
        PhotonViewLookup.Merge(props, room.CustomProperties);
        Send(() =>
        {
            ServerRoom r = rooms.Find(x => x.Name == name);
            bool created = r == null && create;
            if (created)
            {
                rooms.Add(r = new ServerRoom { Name = name, Props = props });
            }
            int code = created ? ReturnCodes.Ok : r == null ? ReturnCodes.GameNotFound : join ? Refusal(r) : ReturnCodes.OperationDenied;
            if (code != ReturnCodes.Ok)
            {
                Answer(() =>
                {
                    State = PeerState.ConnectedToMaster;
                    SendMonoMessage(join ? CallbackEvent.OnPhotonJoinRoomFailed : CallbackEvent.OnPhotonCreateRoomFailed, code, "Can't enter room '" + name + "'.");
                });
                return;
            }
            AddTo(r, LocalPlayer);
            Hashtable current = Export(r);
            Answer(() =>
            {
                Room = created ? room : new GameRoom(name, null);
                Room.InternalCacheProperties(current);
                State = PeerState.Joined;
                if (created)
                {
                    SendMonoMessage(CallbackEvent.OnCreatedRoom);
                }
                SendMonoMessage(CallbackEvent.OnJoinedRoom);
            });
        });
        return true;
    }

    internal bool LeaveRoom()
    {
        if (NetworkClient2.offlineMode)
        {
            Room = null;
            LocalPlayer.ID = -1;
            SendMonoMessage(CallbackEvent.OnLeftRoom);
            return true;
        }
        if (State != PeerState.Joined)
        {
            Debug.LogWarning("LeaveRoom() failed: the client is not in a room (" + State + ").");
            return false;
        }
        State = PeerState.Leaving;
        Send(() =>
        {
            Remove(LocalPlayer);
            Answer(() =>
            {
                Room = null;
                LocalPlayer.ID = -1;
                State = PeerState.ConnectedToMaster;
                SendMonoMessage(CallbackEvent.OnLeftRoom);
            });
        });
        return true;
    }

    /// <summary>
    /// Sets properties of the room the client is in. With expected values the server changes them
    /// only when every expected value is the current one, and then tells the client too.
    /// </summary>
    public void OpSetPropertiesOfRoom(Hashtable props, Hashtable expected, bool webForward)
    {
        Send(() =>
        {
            ServerRoom r = RoomOf(LocalPlayer);
            if (r == null || expected != null && expected.Any(e => !Equals(r.Props[e.Key], e.Value)))
            {
                return;
            }
            PhotonViewLookup.Merge(r.Props, props);
            PhotonViewLookup.StripKeysWithNullValues(r.Props);
            if (expected != null && expected.Count > 0)
            {
                Answer(() =>
                {
                    Room.InternalCacheProperties(props);
                    SendMonoMessage(CallbackEvent.OnPhotonCustomRoomPropertiesChanged, props);
                });
            }
        });
    }

    /// <summary>Makes a room as another player's client would (visible, open, with these custom properties),
    /// with that many players (bots) in it; a name that the server already has is refused.</summary>
    public void AddRoom(string name, int maxPlayers, Hashtable properties, int players)
    {
        if (rooms.Any(r => r.Name == name))
        {
            throw new InvalidOperationException("A room named '" + name + "' exists.");
        }
        Hashtable props = new Hashtable { { (byte)255, (byte)maxPlayers }, { (byte)254, true }, { (byte)253, true } };
        PhotonViewLookup.Merge(props, properties);
        rooms.Add(new ServerRoom { Name = name, Props = props });
        for (int i = 1; i <= players; i++)
        {
            AddPlayer(name, "Player" + i);
        }
    }

    /// <summary>Puts a player that this process makes (a bot) into a room of this process; null when it can't enter.</summary>
    public NetworkPlayerRef AddPlayer(string roomName, string nickName)
    {
        ServerRoom r = rooms.Find(x => x.Name == roomName);
        if (r == null || Refusal(r) != ReturnCodes.Ok)
        {
            return null;
        }
        NetworkPlayerRef player = new NetworkPlayerRef(false) { NickName = nickName };
        AddTo(r, player);
        if (r.Players.Contains(LocalPlayer))
        {
            Answer(() => SendMonoMessage(CallbackEvent.OnPhotonPlayerConnected, player));
        }
        return player;
    }

    /// <summary>Takes a player out of its room; the room ends with its last player.</summary>
    public void Remove(NetworkPlayerRef player)
    {
        ServerRoom r = RoomOf(player);
        if (r == null)
        {
            return;
        }
        r.Players.Remove(player);
        if (r.Players.Count == 0)
        {
            rooms.Remove(r);
        }
        else if (r.Players.Contains(LocalPlayer))
        {
            Answer(() => SendMonoMessage(CallbackEvent.OnPhotonPlayerDisconnected, player));
        }
    }

    /// <summary>A bot's client instantiates a registered prefab: this client gets the copy, whose views are the bot's.</summary>
    public GameObject Instantiate(NetworkPlayerRef bot, string prefabName, Vector3 position, Quaternion rotation)
    {
        return NetworkClient2.Instantiate(bot, prefabName, position, rotation, 0);
    }

    /// <summary>A bot's client sends its view's update: the view's scripts read these values, sent now.</summary>
    public void Serialize(PhotonView view, params object[] values)
    {
        SerializeView(view, new PhotonSerializeStream(values), view.Owner);
    }

    static ServerRoom RoomOf(NetworkPlayerRef player)
    {
        return rooms.Find(r => r.Players.Contains(player));
    }

    /// <summary>Why a join is refused: a closed room, or a full one (32765, the server's code that the menu's join-failed check reads).</summary>
    static int Refusal(ServerRoom r)
    {
        byte max = (byte)r.Props[(byte)255];
        return !(bool)r.Props[(byte)253] ? ReturnCodes.GameClosed : max > 0 && r.Players.Count >= max ? 32765 : ReturnCodes.Ok;
    }

    static void AddTo(ServerRoom r, NetworkPlayerRef player)
    {
        player.ID = ++r.LastActor;
        r.Players.Add(player);
    }

    /// <summary>The master client: the local player when it is in the room (bots run no scripts), else the first player.</summary>
    static NetworkPlayerRef Master(ServerRoom r)
    {
        return r.Players.FirstOrDefault(p => p.IsLocal) ?? r.Players[0];
    }

    static Hashtable Export(ServerRoom r)
    {
        Hashtable props = new Hashtable { { (byte)252, (byte)r.Players.Count }, { (byte)248, Master(r).ID } };
        PhotonViewLookup.Merge(props, r.Props);
        return props;
    }

    internal bool IsMaster(NetworkPlayerRef player)
    {
        if (NetworkClient2.offlineMode)
        {
            return player.IsLocal && Room != null;
        }
        ServerRoom r = RoomOf(player);
        return r != null && Master(r) == player;
    }

    internal NetworkPlayerRef[] Players => Room == null ? new NetworkPlayerRef[0] : NetworkClient2.offlineMode ? new[] { LocalPlayer } : RoomOf(LocalPlayer)?.Players.ToArray() ?? new NetworkPlayerRef[0];

    internal RoomDescriptor[] RoomList => rooms.Where(r => (bool)r.Props[(byte)254]).Select(r => new RoomDescriptor(r.Name, Export(r))).ToArray();

    internal int PlayersOnline => rooms.Sum(r => r.Players.Count) + (State == PeerState.ConnectedToMaster ? 1 : 0);

    /// <summary>
    /// Runs an RPC on this client when the target includes the local player: at once, or after the
    /// server's echo for the ...ViaServer targets (offline always at once). Buffering for later
    /// joiners is not kept: the only later joiner would be this client, whose buffered RPCs the
    /// server drops when it leaves.
    /// </summary>
    internal void Rpc(PhotonView view, string method, EventTarget target, NetworkPlayerRef player, object[] args)
    {
        if (Room == null)
        {
            Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + method + "\" gets executed locally only, if at all.");
            return;
        }
        bool local = player != null ? player.IsLocal : target != EventTarget.Others && target != EventTarget.OthersBuffered && (target != EventTarget.MasterClient || NetworkClient2.isMasterClient);
        if (!local)
        {
            return;
        }
        int viewId = view.viewID;
        int time = ServerTime;
        if (!NetworkClient2.offlineMode && (target == EventTarget.AllViaServer || target == EventTarget.AllBufferedViaServer))
        {
            Send(() => Answer(() => ExecuteRpc(viewId, method, args, time)));
        }
        else
        {
            ExecuteRpc(viewId, method, args, time);
        }
    }

    /// <summary>
    /// Calls every [Rpc] method of that name on the view's scripts, private ones too, whose
    /// parameters take the arguments, or take them and then a PhotonMessageInfo.
    /// </summary>
    void ExecuteRpc(int viewId, string method, object[] args, int time)
    {
        PhotonView view = PhotonView.Find(viewId);
        if (view == null)
        {
            Debug.LogWarning("Received RPC \"" + method + "\" for viewID " + viewId + " but this PhotonView does not exist!");
            return;
        }
        int receivers = 0;
        foreach (MonoBehaviour script in view.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo m in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ParameterInfo[] ps = m.GetParameters();
                bool withInfo = ps.Length == args.Length + 1 && ps[args.Length].ParameterType == typeof(PhotonMessageInfo);
                if (m.Name != method || !m.IsDefined(typeof(RpcAttribute), true) || ps.Length != args.Length && !withInfo || args.Where((a, i) => a != null && !ps[i].ParameterType.IsInstanceOfType(a)).Any())
                {
                    continue;
                }
                receivers++;
                object[] call = withInfo ? args.Concat(new object[] { new PhotonMessageInfo(LocalPlayer, time, view) }).ToArray() : args;
                if (Engine.Invoke(script, m, call) is IEnumerator routine)
                {
                    script.StartCoroutine(routine);
                }
            }
        }
        if (receivers == 0)
        {
            Debug.LogError("PhotonView with ID " + viewId + " has no method \"" + method + "\" marked with [Rpc] that takes " + args.Length + " argument(s).");
        }
    }

    /// <summary>The serialize loop: my active views' scripts write their state for the other players.</summary>
    public void RunViewUpdate()
    {
        if (NetworkClient2.offlineMode || Room == null)
        {
            return;
        }
        foreach (PhotonView view in PhotonView.Views.Values.Where(v => v != null && v.isMine && v.gameObject.activeInHierarchy).ToList())
        {
            SerializeView(view, new PhotonSerializeStream(true), LocalPlayer);
        }
    }

    static void SerializeView(PhotonView view, PhotonSerializeStream stream, NetworkPlayerRef sender)
    {
        object[] call = { stream, new PhotonMessageInfo(sender, ServerTime, view) };
        foreach (MonoBehaviour script in view.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                Engine.Invoke(script, m, call);
            }
        }
    }

    /// <summary>Sends the message by name to every object holding a script of the registered type, and to PhotonHandler.</summary>
    internal static void SendMonoMessage(CallbackEvent message, params object[] parameters)
    {
        object value = parameters == null || parameters.Length == 0 ? null : parameters.Length == 1 ? parameters[0] : parameters;
        HashSet<GameObject> targets = new HashSet<GameObject>(Object.FindObjectsOfType(TargetType).Select(c => ((Component)c).gameObject));
        if (PhotonHandler.Instance != null)
        {
            targets.Add(PhotonHandler.Instance.gameObject);
        }
        foreach (GameObject go in targets.Where(go => go != null))
        {
            go.SendMessage(message.ToString(), value, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void BroadcastMonoMessage(CallbackEvent message, params object[] parameters) => SendMonoMessage(message, parameters);
}
