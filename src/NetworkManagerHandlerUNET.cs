/*
 * A Unity lobby manager that puts the game's network-handler interface on UNET: it hosts, joins by
 * a typed address or by LAN discovery, forwards network callbacks to the PlayerEvents delegates,
 * and sends bomb, freeze and round events through the player handlers. Awake must run first: it
 * claims the static Instance and hooks the discovery callback. A host announces
 * "NetworkManager:ip:port" from OnStartHost. A searching client parses that in OnReceivedBroadcast
 * and calls StartClient. Synced values are read and written through ServerPlayerHandlerUNET, and
 * per-player lookups scan HandlerList.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;

public class NetworkManagerHandlerUNET : NetworkLobbyManager, INetworkHandler, IBombListener
{
    #region Variables
    /// <summary>
    /// Set in Awake, where a newer manager destroys the game object of the one already stored here.
    /// </summary>
    public static NetworkManagerHandlerUNET Instance;

    /// <summary>
    /// Assigned in InstantiateInNetwork; every bomb relay and IsMasterActive go through it.
    /// </summary>
    public PlayerNetworkHandlerUNET LocalPlayerHandlerUNET;
    /// <summary>
    /// This class never assigns it; while it is null, the sync getters return 0, SetSyncValue does
    /// nothing and ServerTimestamp falls back to the router's static instance.
    /// </summary>
    public PlayerNetworkHandlerUNET ServerPlayerHandlerUNET;
    [SerializeField] private InputField _ipTest;
    [SerializeField] private NetworkDiscovery _networkDiscovery;
    [SerializeField] private Text _yourIP;

    public string LocalPlayerName
    { get; set; }
    public bool IsReady { get; set; }
    public bool IsInRoom { get; set; }
    public int CurrentPlayerNumber { get; set; }

    /// <summary>
    /// Hides the base member; OnServerAddPlayer overwrites it on each added player, so only the
    /// most recent connection is kept, and Disconnect disposes that one.
    /// </summary>
    private new NetworkConnection conn;
    public GameObject LocalPlayer;
    public PlayerNetwork LocalPlayerNetwork;
    public GameObject LobbyPanel;
    /// <summary>
    /// FindHandler scans it by PlayerId; when it is empty and there is no local handler,
    /// IsMasterActive counts this copy as master.
    /// </summary>
    public List<PlayerNetworkHandlerUNET> HandlerList = new List<PlayerNetworkHandlerUNET>();
    #endregion

    public const short _messageType = 1071;

    private struct NetworkMessageCodes
    {
        public const short JoinTeamCode = 48;
        public const short LeaveTeamCode = 49;
        public const short SwapTeamCode = 50;
    }

    /// <summary>
    /// The server clock synced by PlayerNetworkManagerRouterUNET: the host's player's, which every
    /// copy shares and which stays while others leave; 0 while there is none.
    /// </summary>
    public double ServerTimestamp
    {
        get
        {
            PlayerNetworkManagerRouterUNET clock = ServerPlayerHandlerUNET != null ? ServerPlayerHandlerUNET.GetComponent<PlayerNetworkManagerRouterUNET>() : PlayerNetworkManagerRouterUNET.Instance;
            return clock == null ? 0d : clock.SyncedTime;
        }
    }

    public override void OnStartClient(NetworkClient client)
    {
        base.OnStartClient(client);
    }

    private void Start()
    {
        CriStrike_MainMenu.Instance.ClientConnectSettings();
    }

    /// <summary>
    /// The handler is found by player id through FindHandler, which returns null for an id not in
    /// HandlerList.
    /// </summary>
    public void DistributePlayerStats(int id, Dictionary<int, string> statList, Dictionary<int, int> colorList)
    {
        FindHandler(id).DistributeStats(statList, colorList);
    }

    /// <summary>
    /// The flags are set before StartHost so that they are in place when the host callbacks,
    /// OnStartHost among them, run.
    /// </summary>
    public void CreateGame()
    {
        PlayerPrefsStore.IsLanStatsResetPending = true;
        CriStrike_MainMenu.Instance.UnetSession = true;
        PlayerPrefsStore.IsUnetSession = true;
        StartHost();
    }

    public void Receiver_RoundEnd(int side)
    {
        Debug.Log("round end");
        if (PlayerEvents.Lobby != null)
            PlayerEvents.Lobby((TeamSide)side);
    }

    public int LocalPlayerId { get; set; }

    /// <summary>
    /// Only the keys "ReferenceTime" and "GameState" are written; any other key is ignored.
    /// GameState is truncated to int, so 2.9 is stored as 2.
    /// </summary>
    public void SetSyncValue(string index, float value)
    {
        if (ServerPlayerHandlerUNET != null)
        {
            switch (index)
            {
                case "ReferenceTime":
                    {
                        ServerPlayerHandlerUNET.ReferanceTime = value;
                        break;
                    }
                case "GameState":
                    {
                        ServerPlayerHandlerUNET.GameState = (int)value;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// On the match-based host path, discovery is started as a server before the base host starts.
    /// </summary>
    public override NetworkClient StartHost(MatchInfo info)
    {
        if (_networkDiscovery.Initialize())
        {
            Debug.Log("initizaliton correct");

            if (_networkDiscovery.StartAsServer())
            {
                Debug.Log("Network discovery start");
            }
        }

        return base.StartHost(info);
    }

    public void Receiver_ChangePlayerTeam(int id, int targetSide)
    {
        if (PlayerEvents.Buffer != null)
            PlayerEvents.Buffer(id, targetSide);
        else
            Debug.LogError("Error in Receiver_ChangePlayerTeam. OnPlayerJoinTeam is null.");
    }

    public NetworkManagerDelegate.NetworkManagerConfig PlayerEvents { get; set; }

    public void ConnectToGame()
    {
        PlayerPrefsStore.IsLanStatsResetPending = true;
        CriStrike_MainMenu.Instance.UnetSession = true;
        PlayerPrefsStore.IsUnetSession = true;

        // Only the address comes from the input field; networkPort keeps its current value.
        networkAddress = _ipTest.text;
        StartClient();
    }

    public IPlayerControl SpawnPlayer(GameObject Player, Vector3 position, Quaternion rotation)
    {
        return null;
    }

    public void StartSync()
    {

    }

    public void PlayerConnectedToGame(NetworkPlayer np)
    {
        PlayerEvents.Endpoint(np);
    }
    /// <summary>
    /// Both values come straight from the base lobby's match settings; matchSize is cast from an
    /// unsigned value to int.
    /// </summary>
    public string ServerRegion
    {
        get
        {
            return matchName;
        }
    }
    public int PlayerCount
    {
        get
        {
            return (int)matchSize;
        }
    }

    public void ForceTeamChange(int id, TeamSide side)
    {

    }

    public void ClearSync()
    {

    }

    public override void OnStartHost()
    {
        // The data is three colon-separated tokens, which OnReceivedBroadcast requires in order to
        // connect: the fixed tag, this machine's address and the listening port.
        _networkDiscovery.m_BroadcastData = "NetworkManager:" + Network.player.ipAddress + ":" + networkPort;
        if (_networkDiscovery.Initialize())
        {
            Debug.Log("initizaliton correct");
        }

        // The menu's client settings are applied again here because the host is also a client.
        CriStrike_MainMenu.Instance.ClientConnectSettings();

        // A search that found no host still listens; the host announces itself instead.
        if (_networkDiscovery.running)
            _networkDiscovery.StopBroadcast();
        // If discovery could not start as a server, no broadcast goes out, but the host still
        // starts below.
        if (_networkDiscovery.StartAsServer())
        {
            Debug.Log("Network discovery start");

            StartCoroutine(DiscoveryWaitCoroutine());
        }

        base.OnStartHost();
    }

    /// <summary>
    /// Starts discovery in listening mode only. Connecting happens later in OnReceivedBroadcast,
    /// once a host's broadcast arrives.
    /// </summary>
    public void ConnectToGameAuto()
    {
        PlayerPrefsStore.IsLanStatsResetPending = true;
        CriStrike_MainMenu.Instance.UnetSession = true;
        PlayerPrefsStore.IsUnetSession = true;
        if (_networkDiscovery.Initialize())
        {
            Debug.Log("initizaliton correct");

            if (_networkDiscovery.StartAsClient())
            {
                Debug.Log("client start");

                StartCoroutine(DiscoveryWaitCoroutine());
            }
        }

        PlayerPrefsStore.IsLanStatsResetPending = true;
    }

    public void StopBroadCast()
    {
        _networkDiscovery.StopBroadcast();
    }

    public override void OnMatchJoined(bool success, string extendedInfo, MatchInfo matchInfo)
    {
        base.OnMatchJoined(success, extendedInfo, matchInfo);
    }

    public void ReceiverDistributePlayerStats(Dictionary<int, string> statList, Dictionary<int, int> colorList)
    {
        if (PlayerEvents.Reconnect != null)
            PlayerEvents.Reconnect(statList, colorList);
        else
            Debug.LogError("Error in ReceiverDistributePlayerStats. OnCriStrikePlayerConnected is null.");
    }

    public void LeaveRoom()
    {
        Destroy(this.gameObject, 0.5f);
        NetworkManager.Shutdown();
        Disconnect();
    }
    #region Network Discovery
    /// <summary>
    /// Handles every received broadcast the same way: it logs the join event, connects only to a
    /// well-formed announcement, and then switches discovery off.
    /// </summary>
    public void OnReceivedBroadcast(string fromAddress, string data)
    {
        string[] tokens = data.Split(':');

        Dictionary<string, object> parameters = new Dictionary<string, object>
        {
            {"Action","Joined Room" }

        };
        AppMetrica.Instance.ReportEvent("LAN", parameters);

        // The message needs exactly three tokens and the fixed tag. An address that contains
        // colons splits into more tokens and is ignored, and a non-numeric port makes
        // Convert.ToInt32 throw before StartClient runs.
        if (tokens.Length == 3 && tokens[0] == "NetworkManager")
        {
            networkAddress = tokens[1];
            _ipTest.text = networkAddress;
            networkPort = System.Convert.ToInt32(tokens[2]);
            StartClient();

        }

        // Any broadcast, matching or not, stops discovery and disables it, so only the first one
        // received is acted on.
        _networkDiscovery.StopBroadcast();
        _networkDiscovery.enabled = false;
    }

    #endregion
    private void Awake()
    {
        if (Instance != null)
        {
            DestroyImmediate(Instance.gameObject);
        }
        Instance = this;
        // Shows this machine's address so that it can be typed into another copy's input field for
        // ConnectToGame.
        _yourIP.text = "IP: " + Network.player.ipAddress;
        // The broadcast callback is hooked up whether or not a NetworkDiscovery was assigned in
        // the inspector.
        if (_networkDiscovery == null)
        {
            _networkDiscovery = GetComponent<NetworkDiscovery>();
        }
        // The handler is set in Awake so that broadcasts received at any later point reach
        // OnReceivedBroadcast.
        _networkDiscovery.OnReceivedBroadCast = OnReceivedBroadcast;
    }

    public void ChangePlayerSight(int slots, bool isVisible)
    {
        // The caller supplies only the slots and visibility; the viewer is always the local actor
        // id from GameNetworkManager.
        MinimapManager.Instance.ChangePlayerSight(slots, isVisible, GameNetworkManager.Instance.LocalActorId);
    }

    public GameObject InstantiateInNetwork(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        // The prefab is ignored: this places and returns the already-spawned LocalPlayer, which
        // must be set first.
        LocalPlayer.transform.position = position;
        LocalPlayer.transform.rotation = rotation;
        // Both component references are cached before EnableComponents is called, so everything
        // that reads LocalPlayerHandlerUNET sees the new player from here on.
        LocalPlayerNetwork = LocalPlayer.GetComponent<PlayerNetwork>();
        LocalPlayerHandlerUNET  = LocalPlayer.GetComponent<PlayerNetworkHandlerUNET>();
        LocalPlayerHandlerUNET.EnableComponents();
        return LocalPlayer;
    }

    public void DistributePing()
    {

    }
    /// <summary>A registered local player starts its game as the Photon handler's Start does; with no
    /// stats sent on the LAN, each player opens its own team select.</summary>
    public void ConnectionComplete(PlayerNetworkHandlerUNET player)
    {
        if (player.isLocalPlayer && PlayerEvents.Session != null)
            PlayerEvents.Session();
    }

    public void Receiver_ForceTeamChange(int id, int side)
    {

    }

    public void RoundEnd(TeamSide side)
    {
        // The side goes over the wire as an int through the server player's RPC.
        ServerPlayerHandlerUNET.RpcRoundEnd((int)side);
    }

    private IEnumerator DiscoveryWaitCoroutine()
    {
        yield return new WaitForSeconds(60f);
    }

    public void FreezeStart(float time)
    {
        // Before the players are registered (the round's first freeze) only this copy has it.
        if (IsMasterActive && ServerPlayerHandlerUNET != null)
            ServerPlayerHandlerUNET.SendFreeze(time);
        else if (IsMasterActive)
            PlayerEvents.Rules(time);
    }

    /// <summary>
    /// Runs the whole teardown: the session flag is cleared, the stored connection is released, the
    /// first scene is loaded, discovery and networking are stopped, and this object is destroyed
    /// immediately.
    /// </summary>
    public void Disconnect()
    {
        PlayerPrefsStore.IsUnetSession = false;
        if (conn != null)
        {
            conn.Dispose();
            conn.Disconnect();
        }
        // LoadScene completes on a later frame, so the shutdown calls below still run on this
        // object first.
        SceneManager.LoadScene(0);
        _networkDiscovery.StopBroadcast();
        NetworkManager.Shutdown();
        Network.Disconnect();
        StopHost();
        DestroyImmediate(this.gameObject);
    }

    public void DestroyInNetwork(GameObject obj)
    {

    }

    /// <summary>
    /// Returns 0 for an unknown key or a missing server handler. GameState is stored as an int and
    /// widened to float here.
    /// </summary>
    public float GetSyncValue(string index)
    {
        if (ServerPlayerHandlerUNET != null)
        {
            switch (index)
            {
                case "ReferenceTime":
                    {
                        return ServerPlayerHandlerUNET.ReferanceTime;
                    }
                case "GameState":
                    return ServerPlayerHandlerUNET.GameState;
            }
        }
        else
        {
            Debug.Log("server player handler is null");
        }
        return 0;
    }

    /// <summary>Another player's leaving is announced as Photon's player-disconnected is.</summary>
    public override void OnServerDisconnect(NetworkConnection conn)
    {
        // The connection id is compared with each handler's PlayerId, so a handler is found only
        // when the two match. The local player's own handler is never announced as leaving.
        PlayerNetworkHandlerUNET handler = FindHandler(conn.connectionId);
        if (handler != null && handler != LocalPlayerHandlerUNET && PlayerEvents.Profile != null)
            PlayerEvents.Profile(new NetworkPlayer(false, false, handler.PlayerId, handler.PlayerName2, handler.PlayerId));
        base.OnServerDisconnect(conn);
    }

    /// <summary>The host has gone, or refused this copy: the menu kept alive goes first, as stopping from
    /// the lobby does, so that the offline scene's new menu is the one used.</summary>
    public override void OnClientDisconnect(NetworkConnection conn)
    {
        Destroy(CriStrike_MainMenu.Instance.gameObject);
        base.OnClientDisconnect(conn);
    }

    /// <summary>
    /// A linear scan that returns the first handler with a matching PlayerId, or null when there is
    /// none.
    /// </summary>
    public PlayerNetworkHandlerUNET FindHandler(int playerID)
    {
        for (int i = 0; i < HandlerList.Count; i++)
        {
            if (HandlerList[i].PlayerId == playerID)
            {
                return HandlerList[i];
            }
        }
        return null;
    }

    public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
    {
        this.conn = conn;
        base.OnServerAddPlayer(conn, playerControllerId);
    }

    /// <summary>
    /// With no local handler, this copy counts as master only while HandlerList is empty. Otherwise
    /// the answer comes from the local handler's IsLocalPlayerNull.
    /// </summary>
    public bool IsMasterActive
    {
        get
        {
            if (LocalPlayerHandlerUNET == null)
            {

                return HandlerList.Count == 0;

            }


            return LocalPlayerHandlerUNET.IsLocalPlayerNull;
        }
    }

    public void OnPlayerJoinTeam(PayloadNode poi)
    {
        // Only the payload whose Id matches the local player's id changes anything.
        if (LocalPlayerId == poi.CurrentPayload.Id)
        {
            // Several room HUD buttons and the crosshair are turned off before the team change is
            // sent through the local handler.
            RoomController.Instance.RoomHud.ActivateButtons(0, false);
            RoomController.Instance.RoomHud.ActivateButtons(1, false);
            RoomController.Instance.RoomHud.ActivateButtons(2, false);
            RoomController.Instance.RoomHud.ActivateButtons(11, false);
            CrossHair.Instance.ChangeCrossHairActivation(false);
            // The payload's Kind is sent as an int team side.
            LocalPlayerHandlerUNET.ChangeTeam(poi.CurrentPayload.Id, (int)poi.CurrentPayload.Kind);


        }
    }

    #region Bomb
    // The bomb events travel as the local player's relays, to every player as the Photon handler's
    // RPCs go to All; the explosion and the defuse info come from the host only.
    public NetworkManagerDelegate.NetworkManagerState ConnectionState { get; set; }

    /// <summary>
    /// The completion events (planted, defused) carry the local player's id; the start and cancel
    /// events carry 0.
    /// </summary>
    public void OnBombPlanted() { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.Planted, LocalPlayerId); }
    public void OnBombPlantStart() { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.PlantStart, 0); }
    public void OnBombPlantCancel() { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.PlantCancel, 0); }
    public void OnBombDefused() { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.Defused, LocalPlayerId); }
    public void OnBombDefuseStart() { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.DefuseStart, 0); }
    public void OnBombDefuseCancel() { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.DefuseCancel, 0); }
    public void SetC4Owner(int playerId) { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.C4Owner, playerId); }
    /// <summary>
    /// The package owner relay is the only one that also carries a string, the package name.
    /// </summary>
    public void SetPackageOwner(int playerId, string packageName) { LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.PackageOwner, playerId, packageName); }

    public void OnBombExploded()
    {
        // Only the master sends the explosion, so it goes out once and not from every copy.
        if (IsMasterActive)
            LocalPlayerHandlerUNET.SendBomb(PlayerNetworkHandlerUNET.Relay.Exploded, 0);
    }

    public void DistributeDefuseInfo(int playerId, bool isDefusing, float[] timings)
    {
        // The defuse info is sent through the defusing player's own handler, which is looked up by
        // id.
        if (IsMasterActive)
            FindHandler(playerId).SendDefuseInfo(isDefusing, timings);
    }
    #endregion

    public override void OnClientConnect(NetworkConnection conn)
    {
        // The base connect handling runs first; the lobby UI is shown after it.
        base.OnClientConnect(conn);
        NetworkLobbyUIManager.Instance.ShowLobbyUI();
    }

}
