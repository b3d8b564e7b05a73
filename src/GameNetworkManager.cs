/*
 * Routes the game's networking calls to one backend handler, picked once in Awake: the UNET
 * singleton, or Photon components added at runtime. The same handler object fills both the
 * _networkManager and _reciever roles, and two delegate tables point its callbacks back at the
 * Receiver_ methods here. Those methods update singletons such as InGameController,
 * PlayerStatManager and RoomController, or publish on MessageBus. Two player lists are kept.
 * NetworkPlayerList changes through room join and leave callbacks, and _playerNetworkList changes
 * only through AddPlayerToList and RemovePlayerFromList. Team choices come back in through a
 * MessageBus subscription that is active only while the component is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameNetworkManager : MonoBehaviour 
{

    /// <summary>
    /// Supplies PingSendInterval, which PingLoop reads again before every wait.
    /// </summary>
    [SerializeField] private NetworkManagerSettings _networkManagerSettings; 
    /// <summary>
    /// Assigned in Awake only after the backend handler and both delegate tables are in place.
    /// </summary>
    public static GameNetworkManager Instance;  
    /// <summary>
    /// Grows in Receiver_NewPlayerEnteredRoom and shrinks in Receiver_PlayerLeftRoom. It is
    /// searched linearly by PlayerID or ConnectionID.
    /// </summary>
    public List<NetworkPlayer> NetworkPlayerList = new List<NetworkPlayer>();
    /// <summary>
    /// The lookup source for FindPlayerByActorID, LocalPlayer and the team notifications. It
    /// changes only through AddPlayerToList and RemovePlayerFromList.
    /// </summary>
    private List<PlayerNetwork> _playerNetworkList = new List<PlayerNetwork>();
    public Dictionary<int, Transform> AllTransformList = new Dictionary<int, Transform>();
    /// <summary>
    /// In both branches of Awake this and _reciever end up referencing the same handler object, so
    /// sender calls and bomb calls reach one instance.
    /// </summary>
    private INetworkHandler _networkManager;
    private IBombListener _reciever;

    /// <summary>
    /// These three fields hold the payload most recently built before a publish, and each new event
    /// overwrites it.
    /// </summary>
    private Position _eventNetworkManagerPlayerListRecieved;
    private Token _eventNetworkManagerPlayerLeft;
    private KindedId _eventNetworkManagerNotifyTeamType;
    /// <summary>
    /// Stores the TeamSide value as an int. It is set only when a team message for the local actor
    /// arrives.
    /// </summary>
    [HideInInspector] public int LocalPlayerTeam;
    [HideInInspector]public int LocalPlayerWeaponIndex;
    /// <summary>
    /// Cache filled lazily by the LocalPlayer getter.
    /// </summary>
    private PlayerNetwork _myPlayer;
   
    #region MonoBehaviour CallBacks

    /// <summary>
    /// The flag picks the backend: set means the UNET handler, unset means Photon components added
    /// here. Either handler is also the bomb listener (_reciever) that every bomb method below
    /// calls through.
    /// </summary>
    private void Awake ()
    {
        if (PlayerPrefsStore.IsUnetSession)
            DedicatedActive();
        else
            LocalActive();
            
	    // Publishing Instance after the branch means any handler that is set up has already
	    // received its delegates.
	    Instance = this;
	    // The first ping goes out only after one full interval, not immediately.
	    StartCoroutine(PingLoop());
    }

    private void OnEnable()
    {
        // Receiver_NotifyOtherTeamType publishes this same PayloadNode type, so remote team
        // notifications loop back into On_EventHumanoidCharacterSelectTeam through this
        // subscription.
        MessageBus.Subscribe<PayloadNode>(On_EventHumanoidCharacterSelectTeam);
    }

    private void OnDisable()
    {
        // Matches the subscription in OnEnable, so team messages are ignored while the component
        // is disabled.
        MessageBus.Unsubscribe<PayloadNode>(On_EventHumanoidCharacterSelectTeam);
    }


    #endregion //MonoBehaviour CallBacks

    /// <summary>
    /// The local name is taken from the UNET client connection's address. This needs
    /// NetworkManager.singleton.client to exist when Awake runs.
    /// </summary>
    private void DedicatedActive()
    {
        _networkManager = NetworkManagerHandlerUNET.Instance;
        _reciever = NetworkManagerHandlerUNET.Instance;
        _networkManager.LocalPlayerName = UnityEngine.Networking.NetworkManager.singleton.client.connection.address.ToString();

        // Both delegate tables are installed only after the handler fields are assigned, because
        // each one writes into a property of those handlers.
        SetSenderDelegates();
        SetReceiverDelegates();
    }

    private void LocalActive()
    {
        // PhotonView is added before the handler component, so it is already on the GameObject
        // when NetworkManagerHandlerPhoton is added.
        gameObject.AddComponent<PhotonView>();
        gameObject.AddComponent<NetworkManagerHandlerPhoton>();
        // GetComponent returns the handler added on the line above, so both roles share that
        // single component.
        _networkManager = GetComponent<NetworkManagerHandlerPhoton>();
        _reciever = GetComponent<NetworkManagerHandlerPhoton>();
        _networkManager.LocalPlayerName = PlayerProfile.Instance.name;

        SetSenderDelegates();
        SetReceiverDelegates();
    }

    /// <summary>
    /// Waits first, then pings. With an interval of 2 seconds, pings go out at about 2, 4 and 6
    /// seconds, and a changed interval applies from the next wait.
    /// </summary>
    private IEnumerator PingLoop()
    {
        while (true)
        {
            yield return new WaitForSeconds(_networkManagerSettings.PingSendInterval);
            DistributePing();
        }
    }

    private void DistributePing()
    {
       _networkManager.DistributePing();
    }
    public float GetSyncValue(string key)
    {
        return _networkManager.GetSyncValue(key);
    }    
    /// <summary>
    /// Returns the handler's ServerRegion, as GetRoomIdentifier does.
    /// </summary>
    public string GetRoomName()
    {
        return _networkManager.ServerRegion;
    }

    public string GetRoomIdentifier()
    {
        return _networkManager.ServerRegion;
    }

    public void Disconnect()
    {
        _networkManager.Disconnect();
    }

    public void LeaveRoom()
    {
        _networkManager.LeaveRoom();
    }

    public void ChangePlayerSight(int playerID, bool state)
    {
        _networkManager.ChangePlayerSight(playerID, state);
    }

    /// <summary>
    /// Each bomb method from here to OnBombPlantCancel forwards unchanged to the bomb listener
    /// chosen in Awake.
    /// </summary>
    public void OnBombPlanted()
    {
        _reciever.OnBombPlanted();
    }

    public void OnBombDefused()
    {
        _reciever.OnBombDefused();
    }

    public void OnBombExploded()
    {
        _reciever.OnBombExploded();
    }

    public void OnBombPlantStart()
    {
        _reciever.OnBombPlantStart();
    }

    public void OnBombDefuseStart()
    {
        _reciever.OnBombDefuseStart();
    }

    public void OnBombDefuseCancel()
    {
        _reciever.OnBombDefuseCancel();
    }

    public void OnBombPlantCancel()
    {
        _reciever.OnBombPlantCancel();
    }

    public void SetPackageOwner(int playerID, string packageName)
    {
        Debug.Log("SET PACKAGE OWNER");
        _reciever.SetPackageOwner(playerID, packageName);
    }

    public void SetC4Owner(int playerID)
    {
        _reciever.SetC4Owner(playerID);
    }

    /// <summary>
    /// Same forwarding as SetC4Owner.
    /// </summary>
    public void AssignC4Owner(int playerId)
    {
        _reciever.SetC4Owner(playerId);
    }

    /// <summary>
    /// Receiver_Tomb reads an array of this shape as follows: index 0 is the carrier's actor id,
    /// and indexes 1 to 3 are the planted position when the defuse flag is set.
    /// </summary>
    public void DistributeDefuseInfo(int actorNumber, bool defuseActive, float[] defuseCenter)
    {
        _reciever.DistributeDefuseInfo(actorNumber, defuseActive, defuseCenter);
    }

    public void SetSyncValue(string key, float value)
    {
        _networkManager.SetSyncValue(key, value);
    }

    public void ClearSync()
    {
        _networkManager.ClearSync();
    }

    public void StartSync()
    {
        _networkManager.StartSync();
    }

    /// <summary>
    /// Same call as StartSync.
    /// </summary>
    public void StartNetworkSync()
    {
        _networkManager.StartSync();
    }

    public double ServerTime
    {
        get { return _networkManager.ServerTimestamp; }
    }

    /// <summary>
    /// FreezeStart and StartFreeze send the freeze through the handler. Receiver_FreezeStart and
    /// TriggerFreezeStart apply it locally on InGameController.
    /// </summary>
    public void FreezeStart(float freezeTime)
    {
        _networkManager.FreezeStart(freezeTime);
    }

    public void StartFreeze(float freezeTime)
    {
        _networkManager.FreezeStart(freezeTime);
    }

    /// <summary>
    /// Registered as the Rules delegate in SetSenderDelegates, so the handler's freeze callback
    /// lands here.
    /// </summary>
    public void Receiver_FreezeStart(float freezeTime)
    {
        InGameController.Instance.FreezeStart(freezeTime);
    }

    public void TriggerFreezeStart(float freezeTime)
    {
        InGameController.Instance.FreezeStart(freezeTime);
    }

    public int LocalActorId
    {
        get { return _networkManager.LocalPlayerId; }
    }
    /// <summary>
    /// This and the next two methods all return the handler's PlayerCount, while
    /// ConnectedPlayerCount returns CurrentPlayerNumber.
    /// </summary>
    public int GetRoomMaxPlayerCount()
    {
        return _networkManager.PlayerCount;
    }
    public int GetPlayerCapacity()
    {
        return _networkManager.PlayerCount;
    }
    public int GetRoomSlotCount()
    {
        return _networkManager.PlayerCount;
    }
    public int ConnectedPlayerCount
    {
        get { return _networkManager.CurrentPlayerNumber; }
    }
    public void ForceTeamChange(int playerID, TeamSide teamToChange)
    {
        _networkManager.ForceTeamChange(playerID, teamToChange);
    }
    /// <summary>
    /// Returns the first entry whose PlayerID matches, or null when none does.
    /// </summary>
    public NetworkPlayer FindNetworkPlayer(int playerID)
    {
        for (int i = 0; i < NetworkPlayerList.Count; i++)
        {
            if (NetworkPlayerList[i].PlayerID == playerID)
                return NetworkPlayerList[i];
        }
        return null;
    }

    public NetworkPlayer FindNetworkPlayerByConnectionId(int connID)
    {
        for (int i = 0; i < NetworkPlayerList.Count; i++)
        {
            if (NetworkPlayerList[i].ConnectionID == connID)
                return NetworkPlayerList[i];
        }
        return null;
    }

    /// <summary>
    /// Searches _playerNetworkList, not NetworkPlayerList, so a player known only from room
    /// callbacks gives false here.
    /// </summary>
    public bool CheckPlayerByPlayerID(int playerId)
    {
        return FindPlayerByActorID(playerId) != null;
    }
    public PlayerNetwork FindPlayerByActorID(int actorId)
    {
        for (int i = 0; i < _playerNetworkList.Count; i++)
        {
            if (_playerNetworkList[i].PlayerId == actorId)
                return _playerNetworkList[i];
        }
        return null;
    }
    /// <summary>
    /// Casts the stat record's TeamSide value to its int form.
    /// </summary>
    public int FindPlayerTeamByActorID(int actorId)
    {
        return (int)PlayerStatManager.Instance.Find(actorId).PlayerTeamValue;
    }
    /// <summary>
    /// Returns the internal list itself, so callers that change it change this component's list.
    /// </summary>
    public List<PlayerNetwork> PlayerList
    {
        get { return _playerNetworkList; }
    }
    public bool IsInRoom
    {
        get { return _networkManager.IsInRoom; }
    }

    public bool IsMasterActive
    {
        get
        {
            // With no handler assigned yet, this falls back to NetworkClient2.isMasterClient
            // instead of calling through null.
            if (_networkManager == null)
                return NetworkClient2.isMasterClient;
            return _networkManager.IsMasterActive;
        }
    }

    /// <summary>
    /// Same logic as the IsMasterActive property, as a method.
    /// </summary>
    public bool IsHostActive()
    {
        if (_networkManager == null)
            return NetworkClient2.isMasterClient;
        return _networkManager.IsMasterActive;
    }

    /// <summary>
    /// Reads and writes the handler's IsReady flag.
    /// </summary>
    public bool IsSyncing
    {
        get { return _networkManager.IsReady; }
        set { _networkManager.IsReady = value; }
    }

    public PlayerNetwork LocalPlayer
    {
        get
        {
            // While the local player is not yet in _playerNetworkList, every get searches again.
            // After the first hit, the cached reference is returned.
            if (_myPlayer == null)
            {
                _myPlayer = FindPlayerByActorID(LocalActorId);
            }

            return _myPlayer;
        }
    }

    public void AddPlayerToList(PlayerNetwork player)
    {
        _playerNetworkList.Add(player);
    }

    public void RemovePlayerFromList(PlayerNetwork player)
    {
        _playerNetworkList.Remove(player);
    }

    public GameObject InstantiateInNetwork(GameObject cpPrefab, Vector3 position, Quaternion quaternion)
    {
        return _networkManager.InstantiateInNetwork(cpPrefab, position, quaternion);
    }

    /// <summary>
    /// Same call as InstantiateInNetwork.
    /// </summary>
    public GameObject InstantiateNetworkObject(GameObject cpPrefab, Vector3 position, Quaternion quaternion)
    {
        return _networkManager.InstantiateInNetwork(cpPrefab, position, quaternion);
    }

    public void DestroyInNetwork(GameObject clone)
    {
        _networkManager.DestroyInNetwork(clone);
    }

    /// <summary>
    /// Only the master ends a round. The winning side is set before the phase event so listeners
    /// see it. This publishes RoundPhase.RoundEnd, as EndRound does.
    /// </summary>
    public void ForceEndRound(TeamSide result = TeamSide.None)
    {
        if (_networkManager.IsMasterActive)
        {
            if (result != TeamSide.None)
            {
                InGameController.Instance.GetActiveGameMode().SetPlayerTeam(result);
            }

            MessageBus.Publish<BindingPair>(BindingPair.CreateBindingWithSource(RoundPhase.RoundEnd));
            _networkManager.RoundEnd(result);
        }
    }

    /// <summary>
    /// Differs from ForceEndRound only in using CurrentGameMode and
    /// BindingPair.CreateBindingIndexed. On non-master peers nothing happens here; they reach round
    /// end through Receiver_RoundEnd.
    /// </summary>
    public void EndRound(TeamSide result = TeamSide.None)
    {
        if (_networkManager.IsMasterActive)
        {
            if (result != TeamSide.None)
            {
                InGameController.Instance.CurrentGameMode.SetPlayerTeam(result);
            }

            MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundEnd));
            _networkManager.RoundEnd(result);
        }
    }

    /// <summary>
    /// Every caller refreshes the merged stats, but only the master sends them, and never to its
    /// own actor id. Example: master actor 1 calling with 3 sends to 3, while calling with 1 only
    /// refreshes.
    /// </summary>
    public void DistributePlayerStats(int playerID)
    {
        if (PlayerPrefsStore.IsUnetSession)
            return;
        PlayerStatManager.Instance.RefreshAllStatsMerged();

        if (IsMasterActive && LocalActorId != playerID)
            _networkManager.DistributePlayerStats(playerID, PlayerStatManager.Instance.AllStatsInMerged, PlayerStatManager.Instance.TeamRoundScores);
    }

    /// <summary>
    /// The config's slot names do not describe their targets; these assignments are the only link,
    /// for example Lobby to Receiver_RoundEnd. Each call replaces the whole PlayerEvents config.
    /// </summary>
    private void SetSenderDelegates()
    {
        _networkManager.PlayerEvents = new NetworkManagerDelegate.NetworkManagerConfig()
        {
            Connection = Receiver_SyncReferenceTime,
            Session = Receiver_SyncClear,
            Endpoint = Receiver_NewPlayerEnteredRoom,
            Profile = Receiver_PlayerLeftRoom,
            Channel = SetPlayerTeamStats,
            Buffer = Receiver_NotifyOtherTeamType,
            Reconnect = Receiver_StatCheck,
            Lobby = Receiver_RoundEnd,
            Rules = Receiver_FreezeStart,
            Timeouts = Receiver_AfterChangeTeam
        };
    }

    /// <summary>
    /// Installs the receiver-side callbacks on _reciever, replacing any earlier ConnectionState
    /// config as a whole.
    /// </summary>
    private void SetReceiverDelegates()
    {
        _reciever.ConnectionState = new NetworkManagerDelegate.NetworkManagerState()
        {
            Hosts = Receiver_FoundPlayerByPlayerId,
            Players = Receiver_PlayerDealt,
            Rooms = Receiver_MapDestroyedCheck,
            Clock = Receiver_SwitchWeapon,
            Queue = Receiver_GunBombTimer,
            Peers = Receiver_StatClear,
            Scores = Receiver_BombPlant,
            Input = Receiver_SetPackageOwner,
            Retries = Receiver_SetC4Owner,
            Auth = Receiver_Tomb
        };
    }

    private void Receiver_SyncReferenceTime()
    {
        // Copies the handler's synced "ReferenceTime" value into InGameController.
        InGameController.Instance.ReferenceTime = GetSyncValue("ReferenceTime");
    }

    private void Receiver_SyncClear()
    {
        MessageBus.Publish<ObjectProvider>(ObjectProvider.ProvideSeeded());
    }

    private void Receiver_NewPlayerEnteredRoom(NetworkPlayer newPlayer)
    {
        // The player is added before the event is published, so listeners can already find it in
        // NetworkPlayerList. On UNET sessions the stats step that follows returns without sending.
        NetworkPlayerList.Add(newPlayer);
        _eventNetworkManagerPlayerListRecieved = new Position(newPlayer.PlayerID);
        MessageBus.Publish<PositionNode>(PositionNode.CreateNodeInstance(_eventNetworkManagerPlayerListRecieved));
        if (_networkManager.IsMasterActive)
            DistributePlayerStats(newPlayer.PlayerID);
    }

    private void Receiver_PlayerLeftRoom(NetworkPlayer networkPlayer)
    {
        // The token is built from stat records while the player is still listed. It is published
        // before removal, so listeners still see the leaving player.
        _eventNetworkManagerPlayerLeft = new Token(networkPlayer.PlayerName, networkPlayer.PlayerID, PlayerStatManager.Instance.Find(networkPlayer.PlayerID).PlayerTeamValue, PlayerStatManager.Instance.Find(networkPlayer.PlayerID).IsInBattle());
        MessageBus.Publish<TokenNode>(TokenNode.CreateInstance(_eventNetworkManagerPlayerLeft));
        NetworkPlayerList.Remove(networkPlayer);
    }

    private void SetPlayerTeamStats(int playerID, int ping)
    {
        // Writes the ping reported by the handler into that player's stat record.
        PlayerStatManager.Instance.Find(playerID).SetPingPositive(ping);
    }

    private void Receiver_NotifyOtherTeamType(int playerID, int team)
    {
        // Converts the int to TeamSide and republishes it as a PayloadNode, which this component
        // receives itself.
        _eventNetworkManagerNotifyTeamType = new KindedId(playerID, (TeamSide)team);
        MessageBus.Publish<PayloadNode>(PayloadNode.CreateNodeInstance(_eventNetworkManagerNotifyTeamType));
    }

    private void Receiver_StatCheck(Dictionary<int, string> statsInMerged, Dictionary<int, int> roundScoreInMerged)
    {
        // Order matters: the merged stats are assigned and applied, then the round scores are set,
        // totals are recomputed, and only then is the update published.
        PlayerStatManager.Instance.AllStatsInMerged = statsInMerged;
        PlayerStatManager.Instance.SetStatsWithMerged();
        PlayerStatManager.Instance.TeamRoundScores = roundScoreInMerged;
        PlayerStatManager.Instance.ForceUpdateTotalKillScore();
        MessageBus.Publish<ObjectProvider>(ObjectProvider.ProvideSeeded());
    }

    /// <summary>
    /// Non-master side of EndRound. It applies the winner and publishes RoundEnd without calling
    /// back into the handler.
    /// </summary>
    private void Receiver_RoundEnd(TeamSide result)
    {
        if (result != TeamSide.None)
            InGameController.Instance.CurrentGameMode.SetPlayerTeam(result);

        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundEnd));
    }

    private void Receiver_AfterChangeTeam(int teamValue)
    {
        RoomController.Instance.JoinedTeam(teamValue);
    }

    private void Receiver_FoundPlayerByPlayerId(int playerId)
    {
        MessageBus.Publish<IdentifierHolder>(IdentifierHolder.CreateHolderDefault(new EntityId(playerId)));
    }

    private void Receiver_PlayerDealt()
    {
        MessageBus.Publish<ObjectFactory>(ObjectFactory.CreateDefault());
    }

    private void Receiver_MapDestroyedCheck()
    {
        MessageBus.Publish<InstanceFactory>(InstanceFactory.CreateDefault());
    }

    private void Receiver_SwitchWeapon(int playerId)
    {
        MessageBus.Publish<HandleHolder>(HandleHolder.CreateFromHandle(new Handle(playerId)));
    }

    private void Receiver_GunBombTimer()
    {
        MessageBus.Publish<ConfigStore>(ConfigStore.GetRuntimeSettings());
    }

    private void Receiver_StatClear()
    {
        MessageBus.Publish<ServiceLocator>(ServiceLocator.GetContext());
    }

    private void Receiver_BombPlant()
    {
        MessageBus.Publish<ResourceIndex>(ResourceIndex.FindSocket());
    }

    private void Receiver_SetPackageOwner(int playerID, string packageName)
    {
        Debug.Log("RECEIVER_PACKAGE OWNER");
        // Removes the scene object found under packageName, then passes ownership through the bomb
        // listener rather than straight to Receiver_SetC4Owner.
        Destroy(GameObject.Find(packageName));
        _reciever.SetC4Owner(playerID);
    }

    /// <summary>
    /// BombHolderId holds the current carrier's actor id. The local player is equipped only once
    /// ourPlayer exists, and the bomb text shows for 5 seconds. Other players are only marked as
    /// carrying.
    /// </summary>
    private void Receiver_SetC4Owner(int playerID)
    {
        PlayerPrefsStore.BombHolderId = playerID;
        if (playerID == LocalActorId)
        {
            if (RoomController.Instance.ourPlayer != null)
            {
                Inventory.Instance.InitializeBomb();
                Inventory.Instance.SwitchWeaponTo(WeaponSlot.Special);
                RoomController.Instance.DefuseUI.ShowHaveBombText(5f);
            }
        }
        else
        {
            PlayerNetwork targetPlayer = FindPlayerByActorID(playerID);
            if (targetPlayer)
                targetPlayer.ChangeBombActivation(true);
        }
    }

    /// <summary>
    /// Example: defuseActive true with {3, 1.5, 0, -2} sets BombHolderId to 3, marks player 3 as
    /// carrying, and spawns the bomb at (1.5, 0, -2). A holder of -1 skips the marking, and the
    /// float-to-int cast truncates.
    /// </summary>
    private void Receiver_Tomb(bool defuseActive, float[] centerCircle)
    {
        if (centerCircle == null || centerCircle.Length == 0)
            return;

        PlayerPrefsStore.BombHolderId = (int)centerCircle[0];

        if (PlayerPrefsStore.BombHolderId != -1)
        {
            PlayerNetwork targetPlayer = FindPlayerByActorID(PlayerPrefsStore.BombHolderId);
            if (targetPlayer != null)
            {
                targetPlayer.ChangeBombActivation(true);
            }
        }

        // The spawn also needs at least four entries, because indexes 1 to 3 are read as the
        // position.
        if (defuseActive && centerCircle.Length >= 4)
        {
            (InGameController.Instance.CurrentGameMode as DefuseGameMode).SpawnPlantedBombAtPoint(new Vector3(centerCircle[1], centerCircle[2], centerCircle[3]));
        }
    }

    /// <summary>
    /// The matching PlayerNetwork, if any, takes the new team. Only when the message is about the
    /// local actor is the team stored, pushed to every listed player and reported to the handler.
    /// </summary>
    private void On_EventHumanoidCharacterSelectTeam(PayloadNode payload)
    {
        if (FindPlayerByActorID(payload.CurrentPayload.Id) != null)
        {
            FindPlayerByActorID(payload.CurrentPayload.Id).ChangeTeam(payload.CurrentPayload.Kind);
        }

        if (payload.CurrentPayload.Id == LocalActorId)
        {
            LocalPlayerTeam = (int)payload.CurrentPayload.Kind;
            NotifyChangeTeamComplateToAllPlayers();
            _networkManager.OnPlayerJoinTeam(payload);
        }
    }

    /// <summary>
    /// Gives each PlayerNetwork in _playerNetworkList the local team, including the local player's
    /// own entry if it is listed.
    /// </summary>
    private void NotifyChangeTeamComplateToAllPlayers()
    {
        for (int i = 0; i < _playerNetworkList.Count; i++)
        {
            _playerNetworkList[i].LocalPlayerChangeTeam(LocalPlayerTeam);
        }
    }
}
