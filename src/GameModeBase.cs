/*
 * Defines a configurable game mode asset whose inspector-set timings, default inventory, weapon
 * list and currency data are exposed read-only, while subclasses supply the round flow and the
 * message handlers. InitializeMode subscribes seven handlers to MessageBus by message type and
 * pushes the weapons, default inventory and currency data into their singletons. DeinitializeMode
 * removes the same seven handlers and the body-hit hooks, so the two are meant to be called as a
 * pair. ReportRoundEnd sends the local player's round statistics to AppMetrica.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GameModeBase : ScriptableObject
{
    public string GameModeName;
    
     [SerializeField]
    private DamageManager _damageManager;
    [SerializeField]
    private PlayerNetworkSettings _playerNetworkSettings;
    [SerializeField]
    private float _roundDuration;
    [SerializeField]
    private float _delayBetweenRounds;
    [SerializeField]
    private int _waitBeforeRespawn;
    [SerializeField]
    private int _buyButtonTime;
    [SerializeField]
    private int _invulnerabilityTime;
    [SerializeField]
    private bool _buyWeaponsWithCurrency;
    [SerializeField]
    private int _freezeTime;
    [SerializeField]
    private DefaultInventory _defaultInventory;
    [SerializeField]
    private WeaponData[] _availableWeapons;
    [SerializeField]
    private DollarData _dollarData;

    public PlayerNetworkSettings PlayerNetworkSettings => _playerNetworkSettings;
    public DamageManager DamageManager => _damageManager;
    public float RoundDuration => _roundDuration;
    public float DelayBetweenRounds => _delayBetweenRounds;
    public int WaitBeforeRespawn => _waitBeforeRespawn;
    public int BuyButtonTime => _buyButtonTime;
    public int InvulnerabilityTime => _invulnerabilityTime;
    public bool BuyWeaponsWithCurrency => _buyWeaponsWithCurrency;
    public int FreezeTime => _freezeTime;
    public DefaultInventory DefaultInventory => _defaultInventory;
    public WeaponData[] AvailableWeapons => _availableWeapons;
    
    /// <summary>
    /// Team B is counted from the red side and team A from the blue side; both query
    /// PlayerStatManager on every read, so the value is never cached.
    /// </summary>
    protected int TeamBCount => PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.RedTeam);
    protected int TeamACount => PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.BlueTeam);

    /// <summary>
    /// ReportRoundEnd reads and writes this through a pre-increment, so each subclass's getter and
    /// setter decide whether the count persists between rounds.
    /// </summary>
    public abstract int GameModeCount { get; set; }

    protected abstract void OnRoundEvent(ObjectProvider message);
    protected abstract void OnPlayerDeath(PositionNode message);
    protected abstract void OnPlayerSpawn(TokenNode message);
    protected abstract void OnPlayerJoin(PayloadNode message);
    protected abstract void OnTeamChange(RecordRef message);
    protected abstract void OnDamage(ContentRecord message);
    protected abstract void OnGameStateRequest(BindingPair message);
    public abstract void StartGame();
    public abstract void BeginRound();
    public abstract void DisableRoomSpawning();

    public abstract void EndRound();
    public abstract void ResetRound();
    public abstract void OnRoundStarted();

    public abstract bool IsRoundOver();
    public abstract bool IsRoundStarted();
    public abstract void SetPlayerTeam(TeamSide team);

    /// <summary>
    /// Delegate görevlerini eşler
    /// </summary>
    public virtual void InitializeMode()
    {
        MessageBus.Subscribe<PositionNode>(OnPlayerDeath);
        MessageBus.Subscribe<TokenNode>(OnPlayerSpawn);
        MessageBus.Subscribe<PayloadNode>(OnPlayerJoin);
        MessageBus.Subscribe<ContentRecord>(OnDamage);
        MessageBus.Subscribe<RecordRef>(OnTeamChange);
        MessageBus.Subscribe<BindingPair>(OnGameStateRequest);
        MessageBus.Subscribe<ObjectProvider>(OnRoundEvent);
        // Handlers are subscribed first, then the buy menu, inventory and dollar manager are set
        // up from this asset's data, and body hits are hooked last.
        RoomController.Instance.BuyMenuPanel.Init(AvailableWeapons);
        Inventory.Instance.ResetInventory(DefaultInventory);
        InGameDollarManager.Instance.Init(_dollarData);
        DamageManager.SubscribeBodyHitsOnStart();
    }

    /// <summary>
    /// Delegate görevlerini uçurur
    /// </summary>
    public virtual void DeinitializeMode()
    {
        // Removes the same method groups that InitializeMode added; the buy menu, inventory and
        // dollar state that InitializeMode set up are left unchanged.
        MessageBus.Unsubscribe<PositionNode>(OnPlayerDeath);
        MessageBus.Unsubscribe<TokenNode>(OnPlayerSpawn);
        MessageBus.Unsubscribe<PayloadNode>(OnPlayerJoin);
        MessageBus.Unsubscribe<ContentRecord>(OnDamage);
        MessageBus.Unsubscribe<RecordRef>(OnTeamChange);
        MessageBus.Unsubscribe<BindingPair>(OnGameStateRequest);
        MessageBus.Unsubscribe<ObjectProvider>(OnRoundEvent);
        DamageManager.DetachBodyHits();
    }

    public void ReportRoundEnd(string modeName = "")
    {
        // Without a local player nothing is reported, and GameModeCount is not incremented.
        if (PlayerStatManager.Instance.LocalPlayer == null) return;
        // Only an exact empty string falls back to GameModeName, so the default call reports
        // GameModeName while ReportRoundEnd("Ranked") reports "Ranked". The pre-increment calls
        // the getter, adds one, calls the setter and reports the new value; with
        // TutorialGameMode's getter of 1, that value is 2 on every call.
        var parameters = new Dictionary<string, object>
        {
            { "Is Experienced Player", PlayerPrefsStore.IsExperiencedPlayer },
            { "Game Mode", modeName == string.Empty ? GameModeName : modeName },
            { "Map",  PlayerPrefsStore.MatchSceneName },
            { "Room Player Count", PlayerStatManager.Instance.PlayerCount },
            { "Mode Play Count", ++GameModeCount },
            { "Kill", PlayerStatManager.Instance.LocalPlayer.KillCount },
            { "Death", PlayerStatManager.Instance.LocalPlayer.DeathCount }
        };
        AppMetrica.Instance.ReportEvent("RoundEnd", parameters);
    }
}
