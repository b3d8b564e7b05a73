using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The LAN (UNET) twin of PlayerNetworkHandlerPhoton on the game player that the lobby spawns: PlayerNetwork
/// reaches the network through it, and the host's player also carries the synced ReferenceTime and
/// GameState for NetworkManagerHandlerUNET. Player and bomb events go as one command to the server, which
/// computes damage itself and hands the rest on to every copy as one client RPC.
/// </summary>
public class PlayerNetworkHandlerUNET : NetworkBehaviour, IPlayerControl, IPlayerInfo
{
    public enum Relay { Fire, Reload, Weapon, Damage, Hit, Kill, Respawn, Team, RoundEnd, Stats,
        Planted, PlantStart, PlantCancel, Defused, DefuseStart, DefuseCancel, Exploded, C4Owner, PackageOwner, DefuseInfo, Freeze, Move }

    // How often the owner sends its position and aim, as Photon's serialization rate does.
    private const float kMoveInterval = 0.1f;

    private const int kCmdRelay = 1352071411;
    private const int kRpcRelay = -1183428126;

    [SyncVar] private int _playerId;
    [SyncVar] private string _playerName;
    [SyncVar] private float _referanceTime;
    [SyncVar] private int _gameState;

    private PlayerNetworkDelegate.PlayerNetworkConfig _onPlayerNetworkDelegate;
    private int _remoteMovementState;
    private float _nextMove;

    public int PlayerId { get { return _playerId; } }
    public int Score { get { return _playerId; } set { _playerId = value; } }
    public string PlayerName2 { get { return _playerName; } }
    public bool IsGrounded { get { return isLocalPlayer; } }
    // Only the host computes damage and holds the master role.
    public bool IsScoped { get { return isServer; } }
    public bool IsLocalPlayerNull { get { return isServer; } }
    // A player's objects are destroyed when its connection goes, so a live handler has its owner.
    public bool IsAlive { get { return true; } }
    public bool IsReady { get; set; }
    public Transform CameraTransform { get; set; }
    public Transform WeaponTransform { get; set; }
    public Vector3 SpawnPosition { get; set; }
    public int Health { get { return _remoteMovementState; } }
    public PlayerNetworkDelegate.PlayerNetworkConfig Team { get { return _onPlayerNetworkDelegate; } set { _onPlayerNetworkDelegate = value; } }

    public float ReferanceTime
    {
        get { return _referanceTime; }
        set
        {
            SetSyncVar(value, ref _referanceTime, 1u);
            NetworkManagerHandlerUNET.Instance.PlayerEvents.Connection();
        }
    }

    public int GameState
    {
        get { return _gameState; }
        set { SetSyncVar(value, ref _gameState, 2u); }
    }

    private void Awake()
    {
        WeaponTransform = transform;
    }

    /// <summary>The owner sends its position, aim point and movement state, as the Photon handler's
    /// serialization does; the other copies take them.</summary>
    private void Update()
    {
        if (!isLocalPlayer || Time.time < _nextMove || !GetComponent<PlayerNetwork>().IsSpawned)
            return;
        _nextMove = Time.time + kMoveInterval;
        Vector3 position = WeaponTransform.position, aim = CameraTransform.position + CameraTransform.forward * 100f;
        Send(Relay.Move, GetComponent<FPSController>().movementState, 0, null, new[] { position.x, position.y, position.z, aim.x, aim.y, aim.z });
    }

    /// <summary>The player id is the owner's connection id (the host's is 0); the name is the one its
    /// lobby player carried.</summary>
    public override void OnStartServer()
    {
        _playerId = connectionToClient.connectionId;
        foreach (UnetLobbyPlayer lobbyPlayer in FindObjectsOfType<UnetLobbyPlayer>())
        {
            if (lobbyPlayer.isServer && lobbyPlayer.connectionToClient == connectionToClient)
                _playerName = lobbyPlayer.PlayerName;
        }
    }

    /// <summary>Registers this copy with the LAN manager: the local player, and the host's player
    /// (connection 0) that carries the synced values; a process's first copies of these win.</summary>
    public void InitializePlayerNetworkHandler()
    {
        NetworkManagerHandlerUNET manager = NetworkManagerHandlerUNET.Instance;
        if (isLocalPlayer && manager.LocalPlayer == null)
        {
            manager.LocalPlayer = gameObject;
            manager.LocalPlayerHandlerUNET = this;
            manager.LocalPlayerId = PlayerId;
        }
        if (PlayerId == 0 && manager.ServerPlayerHandlerUNET == null)
            manager.ServerPlayerHandlerUNET = this;
        manager.HandlerList.Add(this);
        manager.PlayerConnectedToGame(new NetworkPlayer(isLocalPlayer, PlayerId == 0, PlayerId, PlayerName2, PlayerId));
        GetComponent<PlayerNetwork>().Init(true);
        manager.ConnectionComplete(this);
    }

    /// <summary>The player object exists from the play scene's start; spawning it registers the local
    /// player as a new Photon player's Start does, and the other copies as Photon's instantiate does.</summary>
    public void EnableComponents()
    {
        GetComponent<PlayerNetwork>().Init(true);
        OnPlayerSpawn();
    }

    public void DestroyItsComponents()
    {
    }

    public void OnPlayerSpawn() { Send(Relay.Respawn, 0, 0); }
    public void PlayerFire() { Send(Relay.Fire, 0, 0); }
    public void PlayerReload() { Send(Relay.Reload, 0, 0); }
    public void ChangeWeapon(int weaponId, int skinId) { Send(Relay.Weapon, weaponId, skinId); }
    public void DamagePlayer(int attackerId, int encodedDamage) { Send(Relay.Damage, attackerId, encodedDamage); }
    public void ReceiveDamage(int encodedHit) { Send(Relay.Hit, encodedHit, 0); }
    public void KillPlayer(int killerId, int encodedKill) { Send(Relay.Kill, killerId, encodedKill); }
    public void ChangeTeam(int id, int side) { Send(Relay.Team, id, side); }
    public void RpcRoundEnd(int side) { Send(Relay.RoundEnd, side, 0); }
    public void SendFreeze(float time) { Send(Relay.Freeze, 0, 0, null, new[] { time }); }

    /// <summary>From the host to this player's owner only.</summary>
    public void DistributeStats(Dictionary<int, string> stats, Dictionary<int, int> scores)
    {
        CallRpcRelay(Relay.Stats, 0, 0, null, null, stats, scores);
    }

    /// <summary>A bomb event for every player's NetworkManagerHandlerUNET.ConnectionState.</summary>
    public void SendBomb(Relay relay, int playerId, string packageName = null)
    {
        Send(relay, playerId, 0, packageName, null);
    }

    /// <summary>From the host to this player's owner only.</summary>
    public void SendDefuseInfo(bool isDefusing, float[] timings)
    {
        CallRpcRelay(Relay.DefuseInfo, isDefusing ? 1 : 0, 0, null, timings, null, null);
    }

    private void Send(Relay relay, int a, int b, string text = null, float[] data = null)
    {
        if (isServer)
        {
            CmdRelay(relay, a, b, text, data);
            return;
        }
        NetworkWriter writer = Header(5, kCmdRelay);
        Write(writer, relay, a, b, text, data);
        SendCommandInternal(writer, 0, "CmdRelay");
    }

    [Command]
    private void CmdRelay(Relay relay, int a, int b, string text, float[] data)
    {
        if (relay == Relay.Damage)
        {
            if (Team.Scores != null)
                Team.Scores(a, b);
            return;
        }
        CallRpcRelay(relay, a, b, text, data, null, null);
    }

    private static void Write(NetworkWriter writer, Relay relay, int a, int b, string text, float[] data)
    {
        writer.WritePackedUInt32((uint)relay);
        writer.WritePackedUInt32((uint)a);
        writer.WritePackedUInt32((uint)b);
        writer.Write(text);
        data = data ?? new float[0];
        writer.WritePackedUInt32((uint)data.Length);
        foreach (float value in data)
            writer.Write(value);
    }

    private static float[] ReadData(NetworkReader reader)
    {
        float[] data = new float[reader.ReadPackedUInt32()];
        for (int i = 0; i < data.Length; i++)
            data[i] = reader.ReadSingle();
        return data;
    }

    private void CallRpcRelay(Relay relay, int a, int b, string text, float[] data, Dictionary<int, string> stats, Dictionary<int, int> scores)
    {
        NetworkWriter writer = Header(2, kRpcRelay);
        Write(writer, relay, a, b, text, data);
        if (relay == Relay.Stats)
        {
            writer.WritePackedUInt32((uint)stats.Count);
            foreach (KeyValuePair<int, string> stat in stats)
            {
                writer.WritePackedUInt32((uint)stat.Key);
                writer.Write(stat.Value);
                writer.WritePackedUInt32((uint)scores[stat.Key]);
            }
        }
        SendRPCInternal(writer, 0, "RpcRelay");
    }

    /// <summary>Like the Photon handler's "Others", the sender's own copy skips what it already did
    /// (the owner for its fire, reload, weapon, respawn and team; the host for the round end).</summary>
    [ClientRpc]
    private void RpcRelay(Relay relay, int a, int b, string text, float[] data, NetworkReader reader)
    {
        NetworkManagerHandlerUNET manager = NetworkManagerHandlerUNET.Instance;
        switch (relay)
        {
            case Relay.Planted: manager.ConnectionState.Hosts(a); break;
            case Relay.PlantStart: manager.ConnectionState.Players(); break;
            case Relay.PlantCancel: manager.ConnectionState.Rooms(); break;
            case Relay.Defused: manager.ConnectionState.Clock(a); break;
            case Relay.DefuseStart: manager.ConnectionState.Queue(); break;
            case Relay.DefuseCancel: manager.ConnectionState.Peers(); break;
            case Relay.Exploded: manager.ConnectionState.Scores(); break;
            case Relay.C4Owner: manager.ConnectionState.Retries(a); break;
            case Relay.PackageOwner: manager.ConnectionState.Input(a, text); break;
            case Relay.DefuseInfo: if (isLocalPlayer) manager.ConnectionState.Auth(a == 1, data); break;
            case Relay.Fire: if (!isLocalPlayer && Team.Spawn != null) Team.Spawn(); break;
            case Relay.Reload: if (!isLocalPlayer && Team.Inventory != null) Team.Inventory(); break;
            case Relay.Weapon: if (!isLocalPlayer && Team != null && Team.Team != null) Team.Team(a, b); break;
            // The player object lives from the scene's start: a remote player's first spawn registers it,
            // as the Photon player's Start does when it is instantiated on spawning.
            case Relay.Respawn: if (!isLocalPlayer && Team.Profile != null) { GetComponent<PlayerNetwork>().Init(true); Team.Profile(); } break;
            case Relay.Hit: if (Team.Chat != null) Team.Chat(a); break;
            case Relay.Kill: if (Team.Turn != null) Team.Turn(a, b); break;
            case Relay.Team: if (!isLocalPlayer) manager.Receiver_ChangePlayerTeam(a, b); break;
            case Relay.RoundEnd: if (!isServer) manager.Receiver_RoundEnd(a); break;
            case Relay.Freeze: manager.PlayerEvents.Rules(data[0]); break;
            case Relay.Move:
                if (isLocalPlayer)
                    break;
                WeaponTransform.position = new Vector3(data[0], data[1], data[2]);
                SpawnPosition = new Vector3(data[3], data[4], data[5]);
                _remoteMovementState = a;
                break;
            case Relay.Stats:
                Dictionary<int, string> stats = new Dictionary<int, string>();
                Dictionary<int, int> scores = new Dictionary<int, int>();
                for (int i = (int)reader.ReadPackedUInt32(); i > 0; i--)
                {
                    int id = (int)reader.ReadPackedUInt32();
                    stats[id] = reader.ReadString();
                    scores[id] = (int)reader.ReadPackedUInt32();
                }
                if (isLocalPlayer)
                    manager.ReceiverDistributePlayerStats(stats, scores);
                break;
        }
    }

    private NetworkWriter Header(short messageType, int hash)
    {
        NetworkWriter writer = new NetworkWriter();
        writer.Write((short)0);
        writer.Write(messageType);
        writer.WritePackedUInt32((uint)hash);
        writer.Write(GetComponent<NetworkIdentity>().netId);
        return writer;
    }

    static PlayerNetworkHandlerUNET()
    {
        NetworkBehaviour.RegisterCommandDelegate(typeof(PlayerNetworkHandlerUNET), kCmdRelay, InvokeCmdRelay);
        NetworkBehaviour.RegisterRpcDelegate(typeof(PlayerNetworkHandlerUNET), kRpcRelay, InvokeRpcRelay);
        NetworkCRC.RegisterBehaviour("PlayerNetworkHandlerUNET", 0);
    }

    private static void InvokeCmdRelay(NetworkBehaviour obj, NetworkReader reader)
    {
        ((PlayerNetworkHandlerUNET)obj).CmdRelay((Relay)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), reader.ReadString(), ReadData(reader));
    }

    private static void InvokeRpcRelay(NetworkBehaviour obj, NetworkReader reader)
    {
        ((PlayerNetworkHandlerUNET)obj).RpcRelay((Relay)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), reader.ReadString(), ReadData(reader), reader);
    }

    public override bool OnSerialize(NetworkWriter writer, bool initialState)
    {
        writer.WritePackedUInt32((uint)_playerId);
        writer.Write(_playerName);
        writer.Write(_referanceTime);
        writer.WritePackedUInt32((uint)_gameState);
        return true;
    }

    /// <summary>A change of the synced values raises Connection, as the room's property change does online.</summary>
    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {
        _playerId = (int)reader.ReadPackedUInt32();
        _playerName = reader.ReadString();
        _referanceTime = reader.ReadSingle();
        _gameState = (int)reader.ReadPackedUInt32();
        if (!initialState)
            NetworkManagerHandlerUNET.Instance.PlayerEvents.Connection();
    }
}
