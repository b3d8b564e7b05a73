/*
 * A Unity asset that runs the AI game mode. It keeps a play counter in PlayerPrefsStore and
 * answers round-phase and player events from the base class and message bus. In response it resets
 * stats, refreshes the round score panel, restarts AI respawns and shows or hides buy UI.
 * InitializeMode clears _aiSpawned. The local actor's first join outside the tutorial then sets
 * that flag and seeds AI spawn counts, and later phase handlers restart AI respawns only while the
 * flag is set. EndRound shows the win screen and can leave the room after a delay. The Schedule
 * methods publish round-phase messages after DelayBetweenRounds.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// CreateAssetMenu works on ScriptableObject types, so this mode is created from the editor menu as
/// an asset and its serialized fields are set in the inspector.
/// </summary>
[CreateAssetMenu(menuName = "Game Mode/AI", order = 1)]
public class AIGameMode : GameModeBase
{
    /// <summary>
    /// Seconds LeaveRoomAfterDelay waits before leaving the room, clamped in the inspector to
    /// 0.1–5.
    /// </summary>
    [SerializeField]
    [Range(0.1f, 5f)]
    private float _delayBeforeLeaveRoomWhenNotNoob = 3f;

    /// <summary>
    /// Handed, together with the joining payload's Kind, to InitializeSpawnCountsByTeam the first
    /// time the local actor joins.
    /// </summary>
    [SerializeField]
    private AISpawnSettings _aiSpawnSettings;
    public AISpawnSettings AISpawnSettings { get { return _aiSpawnSettings; } }

    /// <summary>
    /// Serialized spawn manager reference. The AISpawnManager property and every GetSpawnManager
    /// accessor below return this same field, so they are interchangeable.
    /// </summary>
    [SerializeField]
    private AISpawnManager _aiSpawnManager;
    public AISpawnManager AISpawnManager { get { return _aiSpawnManager; } }

    /// <summary>
    /// EndRound and ShowWinScreenTdm leave the room once AiGameModeCount is at least this value.
    /// With the default 3, counts 0–2 stay in the room and 3 or more leave after the delay.
    /// </summary>
    [SerializeField]
    [Range(1, 15)]
    private int _howManyGamePlayerCanPlayAIMode = 3;

    /// <summary>
    /// False after InitializeMode and the ResetModeState variants. OnPlayerJoin sets it to true
    /// once spawn counts are seeded. Phase handlers call StartRespawnAllRoutineH only while it is
    /// true, so no AI respawn runs before counts exist.
    /// </summary>
    private bool _aiSpawned;

    /// <summary>
    /// Backed by the persisted PlayerPrefsStore.AiGameModeCount, the same value every Get/Set
    /// helper below reads or writes.
    /// </summary>
    public override int GameModeCount
    {
        get { return PlayerPrefsStore.AiGameModeCount; }
        set { PlayerPrefsStore.AiGameModeCount = value; }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so a currentRespawnTime of -1 alone makes this true.
    /// Otherwise both groups must hold. Example: local team 0, A=2, B=2, winner 1, respawn time 5.
    /// The first group holds (A&lt;=B), the second fails (team 0, tie, winner not 0), so the result
    /// is false.
    /// </summary>
    public bool CanRespawnTeamB()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 4 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 0)
                || RoomController.GetRoomInstance().currentRespawnTime == -1;
    }

    /// <summary>
    /// Both alternatives require currentRespawnTime == -1. Example: local team 1, A=3, B=1 gives
    /// true. Local team 0 with a tie gives true only if the kill-count winner is not 2.
    /// </summary>
    public override bool IsRoundStarted()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam != 2 && TeamACount > TeamBCount || GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 2)
                && RoomController.Instance.currentRespawnTime == -1;
    }

    /// <summary>
    /// Same shape as CanRespawnTeamB, but the tie case passes only when the kill-count winner is 5,
    /// and the instance comes from GetCurrentInstance.
    /// </summary>
    public bool CanRespawnTeamC()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 4 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 5)
                || RoomController.GetCurrentInstance().currentRespawnTime == -1;
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, the respawn-time check belongs only to the tie
    /// alternative. Example: local team 2, B=3, A=1 returns true whatever currentRespawnTime is.
    /// </summary>
    public override bool IsRoundOver()
    {
        return GameNetworkManager.Instance.LocalPlayerTeam != 1 && TeamBCount > TeamACount
                || GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 1
                && RoomController.Instance.currentRespawnTime == -1;
    }

    /// <summary>
    /// Same shape as IsRoundStarted, but the first alternative excludes local team 5 instead of
    /// team 2.
    /// </summary>
    public bool CanRespawnTeamH()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam != 5 && TeamACount > TeamBCount || GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 2)
                && RoomController.GetCurrentInstance().currentRespawnTime == -1;
    }

    /// <summary>
    /// Same shape as CanRespawnTeamB, but the count check is skipped for local team 2, and a tie
    /// passes only for winner 2.
    /// </summary>
    public bool CanRespawnTeamD()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 2 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 2)
                || RoomController.GetInstance().currentRespawnTime == -1;
    }

    /// <summary>
    /// Same shape as CanRespawnTeamB, with a tie passing only for kill-count winner 1.
    /// </summary>
    public bool CanRespawnTeamF()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 4 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 1)
                || RoomController.GetRoomInstance().currentRespawnTime == -1;
    }

    /// <summary>
    /// The middle group already demands local team 0 and a tie, which makes the first group true
    /// too. The result therefore reduces to: team 0, B == A, winner not 1, and respawn time -1.
    /// </summary>
    public bool CanRespawnTeamG()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 0 || TeamBCount <= TeamACount)
                && (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 1)
                && RoomController.Instance.currentRespawnTime == -1;
    }

    /// <summary>
    /// GetModeKillLimit, GetModeRoundCountAlt, GetModeRoundCount and GetTeamCountForMode all return
    /// the same stored counter.
    /// </summary>
    public int GetModeKillLimit()
    {
        return PlayerPrefsStore.AiGameModeCount;
    }

    public int GetModeRoundCountAlt()
    {
        return PlayerPrefsStore.AiGameModeCount;
    }

    public int GetModeRoundCount()
    {
        return PlayerPrefsStore.AiGameModeCount;
    }

    public int GetTeamCountForMode()
    {
        return PlayerPrefsStore.AiGameModeCount;
    }

    /// <summary>
    /// Every Set* helper writes the same AiGameModeCount, so whichever runs last decides the value
    /// EndRound compares against.
    /// </summary>
    public void SetModeCount(int value)
    {
        PlayerPrefsStore.AiGameModeCount = value;
    }

    public void SetModeRoundCount(int value)
    {
        PlayerPrefsStore.AiGameModeCount = value;
    }

    public void SetModeTimer(int value)
    {
        PlayerPrefsStore.AiGameModeCount = value;
    }

    public void SetModeKillLimit(int value)
    {
        PlayerPrefsStore.AiGameModeCount = value;
    }

    public void OnModeSync()
    {
        // Pass
    }

    /// <summary>
    /// Order matters here. Health displays are hidden and the round end reported before the winner
    /// is read. The local player is destroyed before the camera resets, and the leave check runs
    /// last.
    /// </summary>
    public override void EndRound()
    {
        AISpawnManager.Instance.HideAllHealthScripts();
        ReportRoundEnd(string.Empty);
        // A nonzero winner plays the win sound (except in FreeForAll) and increments games played.
        // A winner of 0 skips both.
        int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
        if (winnerTeam != 0)
        {
            if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.FreeForAll)
                SoundManager.Instance.PlayWinSound(winnerTeam);
            PlayerProfile.Instance.IncreaseTotalGamePlayed();
        }
        // Win image index: 4 in FreeForAll, otherwise the winner team, with 0 mapped to 3. A tie
        // shows image 3, and winner 2 shows image 2.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
            RoomController.Instance.RoomHud.UpdateImage_WinScreen(4);
        else
            RoomController.Instance.RoomHud.UpdateImage_WinScreen(winnerTeam == 0 ? 3 : winnerTeam);
        // Unity's bool conversion is false for both null and destroyed objects, so the network
        // destroy runs only for a live local player.
        if (RoomController.Instance.ourPlayer)
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.Instance.ourPlayer.gameObject);
        RoomController.Instance.ResetWelcomeCamera(true);
        RoomController.Instance.RoomHud.ChangeBuyPanelActivation(false);
        // The coroutine is hosted by InGameController because a ScriptableObject asset cannot run
        // coroutines itself.
        if (PlayerPrefsStore.AiGameModeCount >= _howManyGamePlayerCanPlayAIMode)
            InGameController.Instance.StartCoroutine(LeaveRoomAfterDelay());
    }

    /// <summary>
    /// Same sequence as EndRound, keyed on TeamDeathmatch. It uses SyncGamesPlayed, maps winner 0
    /// to image 0, resets the camera with false and shows the buy panel instead of hiding it.
    /// </summary>
    public void ShowWinScreenTdm()
    {
        AISpawnManager.Instance.HideAllHealthScripts();
        ReportRoundEnd(string.Empty);
        int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
        if (winnerTeam != 0)
        {
            if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TeamDeathmatch)
                SoundManager.Instance.PlayWinSound(winnerTeam);
            PlayerProfile.Instance.SyncGamesPlayed();
        }
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
            RoomController.GetInstance2().RoomHud.UpdateImage_WinScreen(4);
        else
            RoomController.GetInstance().RoomHud.UpdateImage_WinScreen(winnerTeam == 0 ? 0 : winnerTeam);
        if (RoomController.GetRoomInstance().ourPlayer)
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.Instance.ourPlayer.gameObject);
        RoomController.GetRoomInstance().ResetWelcomeCamera(false);
        RoomController.GetCurrentInstance().RoomHud.ChangeBuyPanelActivation(true);
        if (PlayerPrefsStore.AiGameModeCount >= _howManyGamePlayerCanPlayAIMode)
            InGameController.Instance.StartCoroutine(LeaveRoomAfterDelay());
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, and the wait stops if the hosting InGameController is
    /// disabled or destroyed before it finishes.
    /// </summary>
    private IEnumerator LeaveRoomAfterDelay()
    {
        yield return new WaitForSeconds(_delayBeforeLeaveRoomWhenNotNoob);
        RoomController.Instance.RoomHud.LeaveRoom();
    }

    public void SetModeScore(int value)
    {
        PlayerPrefsStore.AiGameModeCount = value;
    }

    /// <summary>
    /// Runs the base teardown, not InitializeMode, then clears health scripts on the serialized
    /// manager and marks AI mode active.
    /// </summary>
    public void ActivateModeForSpawns()
    {
        base.DeinitializeMode();
        GetSpawnManagerFive().ClearHealthScripts();
        PlayerPrefsStore.IsAiModeActive = true;
    }

    /// <summary>
    /// Teardown order: base first, then the manager's health scripts, then the active flag is
    /// cleared.
    /// </summary>
    public override void DeinitializeMode()
    {
        base.DeinitializeMode();
        AISpawnManager.ClearHealthScripts();
        PlayerPrefsStore.IsAiModeActive = false;
    }

    /// <summary>
    /// Same steps as DeinitializeMode, reaching the same manager through GetSpawnManagerSix.
    /// </summary>
    public void DeactivateModeSpawns()
    {
        base.DeinitializeMode();
        GetSpawnManagerSix().ClearHealthScripts();
        PlayerPrefsStore.IsAiModeActive = false;
    }

    /// <summary>
    /// Publishes at once rather than after DelayBetweenRounds. The three Request methods differ
    /// only in the BindingPair factory used.
    /// </summary>
    public void RequestEnterRoomNow()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingMerged(RoundPhase.EnterRoom));
    }

    public void RequestRoundStartAgain()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingCopy(RoundPhase.RoundStart));
    }

    public void RequestRoundStart()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingValue(RoundPhase.RoundStart));
    }

    /// <summary>
    /// Base setup runs first, then the manager is cleared and installed. Resetting _aiSpawned lets
    /// the next local join seed spawn counts again.
    /// </summary>
    public override void InitializeMode()
    {
        base.InitializeMode();
        AISpawnManager.ClearAndSetInstance();
        PlayerPrefsStore.IsAiModeActive = true;
        _aiSpawned = false;
    }

    /// <summary>
    /// Acts only on the Playing phase. It zeroes stats and the score panel (0–0), restarts AI
    /// respawns if they were seeded, and spawns the local player only for team 1 or 2.
    /// </summary>
    protected override void OnGameStateRequest(BindingPair data)
    {
        if (data.Second == RoundPhase.Playing)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.Instance.RoomHud.UpdateRoundScorePanel(0, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.Instance.ourTeam == 1 || RoomController.Instance.ourTeam == 2)
                RoomController.Instance.DoSpawn(false);
        }
    }

    /// <summary>
    /// GameEnd variant: score panel set to 1–0. Local teams 0 or 8 go to the spawn screen instead
    /// of spawning.
    /// </summary>
    protected void OnGameEndReset(BindingPair data)
    {
        if (data.ReadSecondEntry() == RoundPhase.GameEnd)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetInstance2().RoomHud.UpdateRoundScorePanel(1, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetInstance().ourTeam == 8)
                RoomController.GetInstance3().EnterSpawnScreen(false);
        }
    }

    /// <summary>
    /// RoundEnd variant: score panel set to 0–0, and a local team of 0 enters the spawn screen with
    /// true.
    /// </summary>
    protected void OnRoundEndCheckTeams(BindingPair data)
    {
        if (data.ReadSecondEntry() == RoundPhase.RoundEnd)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetInstance().RoomHud.UpdateRoundScorePanel(0, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.GetRoomInstance().ourTeam == 0 || RoomController.Instance.ourTeam == 0)
                RoomController.GetInstance3().EnterSpawnScreen(true);
        }
    }

    /// <summary>
    /// RoundEnd variant read through ReadSecondValue: score panel set to 1–1, and teams 1 or 8
    /// enter the spawn screen.
    /// </summary>
    protected void OnRoundResetTeams(BindingPair data)
    {
        if (data.ReadSecondValue() == RoundPhase.RoundEnd)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetRoomInstance().RoomHud.UpdateRoundScorePanel(1, 1);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.GetCurrentInstance().ourTeam == 1 || RoomController.GetInstance2().ourTeam == 8)
                RoomController.GetRoomInstance().EnterSpawnScreen(true);
        }
    }

    /// <summary>
    /// Restart phase: score panel set to 1–0. Teams 0 or 1 spawn directly with DoSpawn(false).
    /// </summary>
    protected void OnRoundRestart(BindingPair data)
    {
        if (data.ReadSecondHeld() == RoundPhase.Restart)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetInstance2().RoomHud.UpdateRoundScorePanel(1, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetInstance2().ourTeam == 1)
                RoomController.GetInstance2().DoSpawn(false);
        }
    }

    /// <summary>
    /// Restart phase read through ReadSecondSource: score panel set to 1–0, and teams 0 or 1 enter
    /// the spawn screen.
    /// </summary>
    protected void OnRoundEndReset(BindingPair data)
    {
        if (data.ReadSecondSource() == RoundPhase.Restart)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetCurrentInstance().RoomHud.UpdateRoundScorePanel(1, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.GetRoomInstance().ourTeam == 0 || RoomController.Instance.ourTeam == 1)
                RoomController.GetInstance().EnterSpawnScreen(true);
        }
    }

    /// <summary>
    /// RoundEnd phase: score panel set to 1–1. Teams 0 or 5 spawn with DoSpawn(true).
    /// </summary>
    protected void OnRoundResetScore(BindingPair data)
    {
        if (data.ReadSecondValue() == RoundPhase.RoundEnd)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetCurrentInstance().RoomHud.UpdateRoundScorePanel(1, 1);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.Instance.ourTeam == 0 || RoomController.Instance.ourTeam == 5)
                RoomController.GetRoomInstance().DoSpawn(true);
        }
    }

    protected override void OnPlayerJoin(PayloadNode data)
    {
        // Only the local actor's join matters. The buttons and PrepareRespawn run on every such
        // join, even after counts are seeded.
        if (data.CurrentPayload.Id == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            RoomController.Instance.PrepareRespawn();
            // The flag is set before initialization, so a repeated join event cannot initialize
            // the counts a second time. Nothing is initialized while IsTutorialActive is set.
            if (!_aiSpawned && !PlayerPrefsStore.IsTutorialActive)
            {
                _aiSpawned = true;
                // The payload's Kind is cast to int and passed along with the serialized spawn
                // settings.
                AISpawnManager.Instance.InitializeSpawnCountsByTeam(AISpawnSettings, (int)data.CurrentPayload.Kind);
            }
        }
    }

    protected void OnBuyPhaseStarted(PayloadNode data)
    {
        // Same guard as OnPlayerJoin, but the flag is written false inside the branch, so it stays
        // false and each qualifying call seeds counts again.
        if (data.PayloadView().Id == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetCurrentInstance().RoomHud.ActivateButtons(50, true);
            RoomController.Instance.RestartCoroutines();
            if (!_aiSpawned && !PlayerPrefsStore.IsTutorialActive)
            {
                _aiSpawned = false;
                AISpawnManager.Instance.InitializeSpawnCountsByTeam(AISpawnSettings, (int)data.PayloadCopy().Kind);
            }
        }
    }

    protected void OnCustomEvent(TokenNode data)
    {
        // Pass
    }

    protected override void OnPlayerSpawn(TokenNode data)
    {
        // Pass
    }

    public override void SetPlayerTeam(TeamSide team)
    {
        // Pass
    }

    public void OnPlayerLeft(TeamSide team)
    {
        // Pass
    }

    public void OnPlayerUpdate(TeamSide team)
    {
        // Pass
    }

    /// <summary>
    /// The RecordRef handlers share one pattern. A different Id accessor is compared with the local
    /// actor, the local soldier's AITargetUpdater is activated, and HideBuyButton is started as a
    /// coroutine on RoomController for BuyButtonTime. A UI step follows that varies per handler.
    /// </summary>
    protected void OnAIRevived(RecordRef data)
    {
        if (data.ReadId07().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetRoomInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.GetInstance().StartCoroutine(RoomController.GetCurrentInstance().HideBuyButton(BuyButtonTime));
            RoomController.Instance.ConfigureRoomUi();
        }
    }

    protected void OnAIRespawned(RecordRef data)
    {
        if (data.ReadId17().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.GetInstance3().StartCoroutine(RoomController.GetInstance3().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance2().ConfigureRoomUi();
        }
    }

    /// <summary>
    /// The override variant reads data.Id directly and finishes by activating the HUD.
    /// </summary>
    protected override void OnTeamChange(RecordRef data)
    {
        if (data.Id.Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.Instance.StartCoroutine(RoomController.Instance.HideBuyButton(BuyButtonTime));
            RoomController.Instance.ActivateHUD();
        }
    }

    /// <summary>
    /// Ends with ShowRoundEndUI, as OnEnemyDied, OnAIDied, OnAIDeathRespawn and OnAIDeactivated
    /// also do.
    /// </summary>
    protected void OnLocalPlayerDied(RecordRef data)
    {
        if (data.ReadId13().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.GetRoomInstance().StartCoroutine(RoomController.GetInstance3().HideBuyButton(BuyButtonTime));
            RoomController.Instance.ShowRoundEndUI();
        }
    }

    protected void OnEnemyDied(RecordRef data)
    {
        if (data.ReadId13().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetCurrentInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.GetInstance2().StartCoroutine(RoomController.GetRoomInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetRoomInstance().ShowRoundEndUI();
        }
    }

    protected void OnAIDied(RecordRef data)
    {
        if (data.ReadId04().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetRoomInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.Instance.StartCoroutine(RoomController.GetRoomInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance2().ShowRoundEndUI();
        }
    }

    protected void OnAIDeathRespawn(RecordRef data)
    {
        if (data.ReadId05().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.GetCurrentInstance().StartCoroutine(RoomController.GetInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance3().ShowRoundEndUI();
        }
    }

    protected void OnAIDeactivated(RecordRef data)
    {
        if (data.ReadId25().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetCurrentInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.GetInstance2().StartCoroutine(RoomController.Instance.HideBuyButton(BuyButtonTime));
            RoomController.GetInstance2().ShowRoundEndUI();
        }
    }

    /// <summary>
    /// The local branch runs only when the payload's EndIndex is the local actor. The score panel
    /// refresh below runs for every event, using teams 0 and 6.
    /// </summary>
    protected void OnRoundEndTeamScore(ContentRecord data)
    {
        if (data.SnapshotPayload().EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            // The welcome camera is pointed at the payload's StartIndex before the local target
            // updater is turned off.
            RoomController.GetCurrentInstance().EnableWelcomeCamera(data.PeekPayload().StartIndex);
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Deactive();
            RoomController.GetInstance3().CollectGarbageAndLogStats();
        }
        RoomController.GetInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(6));
    }

    /// <summary>
    /// Like OnRoundEndTeamScore, but the camera follows the actor at StartIndex instead of enabling
    /// the welcome camera.
    /// </summary>
    protected void OnPlayerDeathScore(ContentRecord data)
    {
        if (data.RetrievePayload().EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance().RoomHud.ActivateButtons(10, true);
            RoomController.GetInstance().FollowPlayer(data.GetPayload().StartIndex);
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Deactive();
            RoomController.GetInstance3().CollectGarbageAndLogStats();
        }
        RoomController.GetRoomInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(6));
    }

    /// <summary>
    /// Follows StartIndex and restarts the screen size instead of logging stats. Scores are read
    /// for teams 0 and 4.
    /// </summary>
    protected void OnPlayerRespawned(ContentRecord data)
    {
        if (data.GetPayload().EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().RoomHud.ActivateButtons(10, true);
            RoomController.GetInstance().FollowPlayer(data.GetPayload().StartIndex);
            RoomController.GetCurrentInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Deactive();
            RoomController.GetRoomInstance().CollectGarbageAndRestartScreenSize();
        }
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(4));
    }

    /// <summary>
    /// On local damage it follows StartIndex, disables targeting and prepares a respawn. Every call
    /// refreshes scores for teams 1 and 2.
    /// </summary>
    protected override void OnDamage(ContentRecord data)
    {
        if (data.Payload.EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            RoomController.Instance.FollowPlayer(data.Payload.StartIndex);
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Deactive();
            RoomController.Instance.PrepareRespawn();
        }
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    /// <summary>
    /// Each score handler ignores its argument and only re-reads team kill totals into the panel.
    /// </summary>
    protected void OnTeamBScoreUpdated(ObjectProvider data)
    {
        RoomController.GetInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(3));
    }

    protected void OnTeamScoreUpdated(ObjectProvider data)
    {
        RoomController.GetInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(3));
    }

    protected void OnTeamKillScoreUpdated(ObjectProvider data)
    {
        RoomController.GetCurrentInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(1));
    }

    protected override void OnRoundEvent(ObjectProvider data)
    {
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    /// <summary>
    /// Opens the buy panel and its button in AK47, KNIFE or FreeForAll.
    /// </summary>
    protected void OnBuyMenuOpened(PositionNode data)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            RoomController.GetRoomInstance().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance2().RoomHud.buyMenuButton.SetActive(true);
        }
    }

    protected void OnBuyMenuClosed(PositionNode data)
    {
        // The repeated FreeForAll test means this checks AK47 or FreeForAll only.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            RoomController.GetRoomInstance().RoomHud.ChangeBuyPanelActivation(false);
            RoomController.GetInstance2().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected void OnRoundBuyPanel(PositionNode data)
    {
        // The condition reduces to FreeForAll or NULL. The panel opens while the menu button stays
        // hidden.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.NULL)
        {
            RoomController.GetInstance3().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance2().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected void OnBuyPanelDefuse(PositionNode data)
    {
        // The condition reduces to DEFUSE or FreeForAll.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE)
        {
            RoomController.GetRoomInstance().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.Instance.RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected void OnBuyMenuToggle(PositionNode data)
    {
        // The condition reduces to NULL or KNIFE.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.NULL || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE)
        {
            RoomController.GetInstance3().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected override void OnPlayerDeath(PositionNode data)
    {
        // In AK47, KNIFE or AWP, both the buy panel and its button are hidden.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AWP)
        {
            RoomController.Instance.RoomHud.ChangeBuyPanelActivation(false);
            RoomController.Instance.RoomHud.buyMenuButton.SetActive(false);
        }
    }

    /// <summary>
    /// The four Schedule methods hand a static Publish helper to InGameController.Invoke2 with
    /// DelayBetweenRounds, so the message goes out after the inter-round delay.
    /// </summary>
    public void ScheduleRoundStart()
    {
        InGameController.Instance.Invoke2(PublishRoundStart, DelayBetweenRounds);
    }

    public void ScheduleEnterRoomDelayed()
    {
        InGameController.Instance.Invoke2(PublishRoundStartCopy, DelayBetweenRounds);
    }

    public void ScheduleEnterRoom()
    {
        InGameController.Instance.Invoke2(PublishEnterRoom, DelayBetweenRounds);
    }

    public void ScheduleRoundLoop()
    {
        InGameController.Instance.Invoke2(PublishRoundStartDefault, DelayBetweenRounds);
    }

    public void KDPDMGMNDEB()
    {
        // Pass
    }

    public override void StartGame()
    {
        // Pass
    }

    /// <summary>
    /// Same message as PublishRoundStart, but sent immediately.
    /// </summary>
    public override void BeginRound()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    public void RequestRoundStartNow()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingChained(RoundPhase.RoundStart));
    }

    public void OnModeCleanup()
    {
        // Pass
    }

    public void OnRoundPrepare()
    {
        // Pass
    }

    public void OnModeReset()
    {
        // Pass
    }

    /// <summary>
    /// Same steps as ActivateModeForSpawns, reaching the manager through the property.
    /// </summary>
    public void ActivateMode()
    {
        base.DeinitializeMode();
        AISpawnManager.ClearHealthScripts();
        PlayerPrefsStore.IsAiModeActive = true;
    }

    public void OnModeSuspend()
    {
        // Pass
    }

    /// <summary>
    /// ResetModeStateBeta, ActivateModeForSpawnsAlt and ResetModeStateAlt repeat InitializeMode's
    /// steps. They call base.InitializeMode directly, so the override here is not re-entered.
    /// </summary>
    public void ResetModeStateBeta()
    {
        base.InitializeMode();
        GetSpawnManagerFour().ClearAndSetInstance();
        PlayerPrefsStore.IsAiModeActive = true;
        _aiSpawned = false;
    }

    public void OnModeEnd()
    {
        // Pass
    }

    public void OnModeSetup()
    {
        // Pass
    }

    public void OnModeUpdate()
    {
        // Pass
    }

    public void ActivateModeForSpawnsAlt()
    {
        base.InitializeMode();
        GetSpawnManagerThree().ClearAndSetInstance();
        PlayerPrefsStore.IsAiModeActive = true;
        _aiSpawned = false;
    }

    public void OnModeFinalize()
    {
        // Pass
    }

    /// <summary>
    /// Identical to ScheduleRoundStart.
    /// </summary>
    public override void ResetRound()
    {
        InGameController.Instance.Invoke2(PublishRoundStart, DelayBetweenRounds);
    }

    public void OnModeIdle()
    {
        // Pass
    }

    public void OnModeStop()
    {
        // Pass
    }

    public override void OnRoundStarted()
    {
        // Pass
    }

    public void OnModePause()
    {
        // Pass
    }

    public void OnModeTick()
    {
        // Pass
    }

    public override void DisableRoomSpawning()
    {
        // Pass
    }

    /// <summary>
    /// Same pattern as the other RecordRef handlers, but it shows the round start UI rather than
    /// the round end UI.
    /// </summary>
    protected void OnAIKilled(RecordRef data)
    {
        if (data.ReadId26().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetRoomInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.GetInstance3().StartCoroutine(RoomController.GetInstance3().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance().ShowRoundStartUI();
        }
    }

    public void ResetModeStateAlt()
    {
        base.InitializeMode();
        GetSpawnManagerInstance().ClearAndSetInstance();
        PlayerPrefsStore.IsAiModeActive = true;
        _aiSpawned = false;
    }

    /// <summary>
    /// Returns the same field as the AISpawnSettings property.
    /// </summary>
    public AISpawnSettings GetAISpawnSettings()
    {
        return _aiSpawnSettings;
    }

    public AISpawnManager GetSpawnManager()
    {
        return _aiSpawnManager;
    }

    public AISpawnManager GetSpawnManagerInstance()
    {
        return _aiSpawnManager;
    }

    public AISpawnManager GetSpawnManagerThree()
    {
        return _aiSpawnManager;
    }

    public AISpawnManager GetSpawnManagerAlt()
    {
        return _aiSpawnManager;
    }

    public AISpawnManager GetSpawnManagerFour()
    {
        return _aiSpawnManager;
    }

    public AISpawnManager GetSpawnManagerFive()
    {
        return _aiSpawnManager;
    }

    public AISpawnManager GetSpawnManagerSix()
    {
        return _aiSpawnManager;
    }

    /// <summary>
    /// Static because they touch no instance state. Each one is passed as a delayed callback and
    /// differs only in the BindingPair factory used.
    /// </summary>
    private static void PublishEnterRoom()
        => MessageBus.Publish(BindingPair.CreateBindingChained(RoundPhase.EnterRoom));
    private static void PublishRoundStart()
        => MessageBus.Publish(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    private static void PublishRoundStartCopy()
        => MessageBus.Publish(BindingPair.CreateBindingCopy(RoundPhase.RoundStart));
    private static void PublishRoundStartDefault()
        => MessageBus.Publish(BindingPair.CreateBindingDefault(RoundPhase.RoundStart));
}
