using System.Collections;
using UnityEngine;

/// <summary>
/// ScriptableObject asset holding the AI mode's settings and its round handlers. Fields such as
/// _aiSpawned live on the asset instance, so they keep their value between rounds until one of the
/// Initialize or Reset methods clears them.
/// </summary>
[CreateAssetMenu(menuName = "Game Mode/AI", order = 1)]
public class AIGameMode : GameModeBase
{
    /// <summary>
    /// Seconds that LeaveRoomAfterDelay waits before leaving the room. The Range attribute only
    /// clamps Inspector edits to 0.1–5 s; it does not clamp values set from code.
    /// </summary>
    [SerializeField]
    [Range(0.1f, 5f)]
    private float _delayBeforeLeaveRoomWhenNotNoob = 3f;

    [SerializeField]
    private AISpawnSettings _aiSpawnSettings;
    public AISpawnSettings AISpawnSettings { get { return _aiSpawnSettings; } }

    [SerializeField]
    private AISpawnManager _aiSpawnManager;
    public AISpawnManager AISpawnManager { get { return _aiSpawnManager; } }

    /// <summary>
    /// Threshold for the stored AI game count. EndRound schedules leaving the room once that count
    /// is at least this value. With the default of 3, a count of 2 stays in the room and a count of
    /// 3 or more leaves.
    /// </summary>
    [SerializeField]
    [Range(1, 15)]
    private int _howManyGamePlayerCanPlayAIMode = 3;

    /// <summary>
    /// True once spawn counts have been initialized for the local player. It guards the one-time
    /// setup in OnPlayerJoin, and the round-phase handlers restart AI respawning only when it is
    /// set.
    /// </summary>
    private bool _aiSpawned;

    /// <summary>
    /// Reads and writes the same stored value that EndRound compares with
    /// _howManyGamePlayerCanPlayAIMode. SetModeCount and SetModeScore write it as well.
    /// </summary>
    public override int GameModeCount
    {
        get { return PlayerPrefsStore.AiGameModeCount; }
        set { PlayerPrefsStore.AiGameModeCount = value; }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so a currentRespawnTime of -1 returns true whatever the
    /// team counts are. The team checks only matter when that time is something else.
    /// </summary>
    public override bool CanRespawnTeamB()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 4 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByScore() == 0)
                || RoomController.GetRoomInstance().currentRespawnTime == -1;
    }

    public override bool IsRoundStarted()
    {
        // Here the -1 respawn time is required rather than sufficient: both team branches sit
        // inside the parentheses and are ANDed with it.
        return (GameNetworkManager.Instance.LocalPlayerTeam != 2 && TeamACount > TeamBCount || GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 2)
                && RoomController.Instance.currentRespawnTime == -1;
    }

    public override bool CanRespawnTeamC()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 4 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetLeadingTeamByKills() == 5)
                || RoomController.GetCurrentInstance().currentRespawnTime == -1;
    }

    public override bool IsRoundOver()
    {
        // Because of precedence, the respawn-time check applies only to the tie branch. When the
        // local team is not 1 and B outnumbers A, this is true for any respawn time.
        return GameNetworkManager.Instance.LocalPlayerTeam != 1 && TeamBCount > TeamACount
                || GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 1
                && RoomController.Instance.currentRespawnTime == -1;
    }

    public override bool CanRespawnTeamH()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam != 5 && TeamACount > TeamBCount || GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 2)
                && RoomController.GetCurrentInstance().currentRespawnTime == -1;
    }

    public override bool CanRespawnTeamD()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 2 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetLeadingTeamByKills() == 2)
                || RoomController.GetInstance().currentRespawnTime == -1;
    }

    public override bool CanRespawnTeamF()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 4 || TeamACount <= TeamBCount)
                && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetLeadingTeamByKills() == 1)
                || RoomController.GetRoomInstance().currentRespawnTime == -1;
    }

    public override bool CanRespawnTeamG()
    {
        // All three parts must hold. The second part alone already requires local team 0 and equal
        // team counts.
        return (GameNetworkManager.Instance.LocalPlayerTeam == 0 || TeamBCount <= TeamACount)
                && (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 1)
                && RoomController.Instance.currentRespawnTime == -1;
    }

    /// <summary>
    /// GetModeKillLimit, GetModeRoundCountAlt and GetModeRoundCount all return the same stored
    /// value. Changing the storage for one changes all three.
    /// </summary>
    public override int GetModeKillLimit()
    {
        return PlayerPrefsStore.LoadLifeRobberValue();
    }

    public override int GetModeRoundCountAlt()
    {
        return PlayerPrefsStore.LoadLifeRobberValue();
    }

    public override int GetModeRoundCount()
    {
        return PlayerPrefsStore.LoadLifeRobberValue();
    }

    public override int GetTeamCountForMode()
    {
        return PlayerPrefsStore.LoadEncodingValue();
    }

    public override void SetModeCount(int value)
    {
        PlayerPrefsStore.AiGameModeCount = value;
    }

    /// <summary>
    /// Writes the same slot as SetModeKillLimit, so setting the round count overwrites the kill
    /// limit and the reverse.
    /// </summary>
    public override void SetModeRoundCount(int value)
    {
        PlayerPrefsStore.SaveIntPref02(value);
    }

    public override void SetModeTimer(int value)
    {
        PlayerPrefsStore.SaveIntPref01(value);
    }

    public override void SetModeKillLimit(int value)
    {
        PlayerPrefsStore.SaveIntPref02(value);
    }

    public override void OnModeSync()
    {
        // Pass
    }

    /// <summary>
    /// Ends the round for the local client. Health displays are hidden and the round end is
    /// reported before the winner is read. A winner of 0 plays no sound, does not count a game
    /// played and shows win screen 3; for example, winner 2 shows screen 2. Free-for-all always
    /// shows screen 4.
    /// </summary>
    public override void EndRound()
    {
        AISpawnManager.Instance.HideAllFromSecondHealthScript();
        ReportRoundEnd(string.Empty);
        int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
        if (winnerTeam != 0)
        {
            if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.FreeForAll)
                SoundManager.Instance.PlayWinSound(winnerTeam);
            PlayerProfile.Instance.IncreaseTotalGamePlayed();
        }
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
            RoomController.Instance.RoomHud.UpdateImage_WinScreen(4);
        else
            RoomController.Instance.RoomHud.UpdateImage_WinScreen(winnerTeam == 0 ? 3 : winnerTeam);
        // Unity's object bool test is false for both null and destroyed objects, so an already
        // removed local player is skipped rather than destroyed twice.
        if (RoomController.Instance.ourPlayer)
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.Instance.ourPlayer.gameObject);
        RoomController.Instance.ResetWelcomeCamera(true);
        RoomController.Instance.RoomHud.ChangeBuyPanelActivation(false);
        // The coroutine runs on InGameController because a ScriptableObject cannot start
        // coroutines itself. If that component is disabled or destroyed first, the room is not
        // left.
        if (PlayerPrefsStore.AiGameModeCount >= _howManyGamePlayerCanPlayAIMode)
            InGameController.Instance.StartCoroutine(LeaveRoomAfterDelay());
    }

    /// <summary>
    /// Compares the value from LoadEncodingValue, the same one GetTeamCountForMode returns, with
    /// the threshold, not AiGameModeCount.
    /// </summary>
    public override void ShowWinScreenTdm()
    {
        AISpawnManager.Instance.HideAllHealthScriptsD();
        ReportRoundEnd(string.Empty);
        int winnerTeam = PlayerStatManager.Instance.GetLeadingTeamByKills();
        if (winnerTeam != 0)
        {
            if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TeamDeathmatch)
                SoundManager.GetInstanceCue().SetWinVolumeLevel(winnerTeam);
            PlayerProfile.Instance.SyncGamesPlayed();
        }
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
            RoomController.GetInstance2().RoomHud.CDJHMCJMCJI(4);
        else
            RoomController.GetInstance().RoomHud.CDJHMCJMCJI(winnerTeam == 0 ? 0 : winnerTeam);
        if (RoomController.GetRoomInstance().ourPlayer)
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.Instance.ourPlayer.gameObject);
        RoomController.GetRoomInstance().ResetWelcomeCamera(false);
        RoomController.GetCurrentInstance().RoomHud.FPHBMGADPCK(true);
        if (PlayerPrefsStore.LoadEncodingValue() >= _howManyGamePlayerCanPlayAIMode)
            InGameController.Instance.StartCoroutine(LeaveRoomAfterDelay());
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the wait never finishes and
    /// LeaveRoom is not called.
    /// </summary>
    private IEnumerator LeaveRoomAfterDelay()
    {
        yield return new WaitForSeconds(_delayBeforeLeaveRoomWhenNotNoob);
        RoomController.Instance.RoomHud.LeaveRoom();
    }

    public override void SetModeScore(int value)
    {
        PlayerPrefsStore.AiGameModeCount = value;
    }

    public override void ActivateModeForSpawns()
    {
        base.DeinitializeMode();
        GetSpawnManagerFive().DLIAIPPGMCK();
        PlayerPrefsStore.IsGraphicsHigh = true;
    }

    public override void DeinitializeMode()
    {
        base.DeinitializeMode();
        AISpawnManager.EFALBOMHANK();
        PlayerPrefsStore.IsGraphicsHigh = false;
    }

    public override void DeactivateModeSpawns()
    {
        base.DeinitializeMode();
        GetSpawnManagerSix().EFALBOMHANK();
        PlayerPrefsStore.IsGraphicsHigh = false;
    }

    public override void RequestEnterRoomNow()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingMerged(RoundPhase.EnterRoom));
    }

    public override void RequestRoundStartAgain()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingCopy(RoundPhase.RoundStart));
    }

    public override void RequestRoundStart()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingValue(RoundPhase.RoundStart));
    }

    /// <summary>
    /// Order: base setup first, then the spawn manager. Clearing _aiSpawned lets the next local
    /// OnPlayerJoin initialize spawn counts again.
    /// </summary>
    public override void InitializeMode()
    {
        base.InitializeMode();
        AISpawnManager.ClearAndSetInstanceE();
        PlayerPrefsStore.IsGraphicsHigh = true;
        _aiSpawned = false;
    }

    /// <summary>
    /// Runs only for the Playing phase. Stats and the score panel start from 0. AI respawn is
    /// restarted only if OnPlayerJoin already set up spawn counts, so the first round is not
    /// spawned twice.
    /// </summary>
    protected override void OnGameStateRequest(BindingPair data)
    {
        if (data.Second == RoundPhase.Playing)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.Instance.RoomHud.UpdateRoundScorePanel(0, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            // Only a local team of 1 or 2 spawns the local player; any other team value leaves the
            // player unspawned here.
            if (RoomController.Instance.ourTeam == 1 || RoomController.Instance.ourTeam == 2)
                RoomController.Instance.DoSpawn(false);
        }
    }

    protected override void OnGameEndReset(BindingPair data)
    {
        if (data.ReadSecondEntry() == RoundPhase.GameEnd)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetInstance2().RoomHud.DBAPLENPKCP(1, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutine();
            if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetInstance().ourTeam == 8)
                RoomController.GetInstance3().EnterSpawnScreen(false);
        }
    }

    protected override void OnRoundEndCheckTeams(BindingPair data)
    {
        if (data.ReadSecondEntry() == RoundPhase.RoundEnd)
        {
            PlayerStatManager.Instance.ClearAllPlayerStats();
            RoomController.GetInstance().RoomHud.DBAPLENPKCP(0, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.GetRoomInstance().ourTeam == 0 || RoomController.Instance.ourTeam == 0)
                RoomController.GetInstance3().EnterSpawnScreen(true);
        }
    }

    protected override void OnRoundResetTeams(BindingPair data)
    {
        if (data.ReadSecondValue() == RoundPhase.RoundEnd)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetRoomInstance().RoomHud.GGGFADJLICA(1, 1);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineG();
            if (RoomController.GetCurrentInstance().ourTeam == 1 || RoomController.GetInstance2().ourTeam == 8)
                RoomController.GetRoomInstance().EnterSpawnScreen(true);
        }
    }

    protected override void OnRoundRestart(BindingPair data)
    {
        if (data.ReadSecondHeld() == RoundPhase.Restart)
        {
            PlayerStatManager.Instance.ClearAllPlayerStats();
            RoomController.GetInstance2().RoomHud.AEFHLKDJKPO(1, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutineH();
            if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetInstance2().ourTeam == 1)
                RoomController.GetInstance2().DoSpawn(false);
        }
    }

    protected override void OnRoundEndReset(BindingPair data)
    {
        if (data.ReadSecondSource() == RoundPhase.Restart)
        {
            PlayerStatManager.Instance.ResetAll();
            RoomController.GetCurrentInstance().RoomHud.GGGFADJLICA(1, 0);
            if (_aiSpawned)
                AISpawnManager.Instance.StartRespawnAllRoutine();
            if (RoomController.GetRoomInstance().ourTeam == 0 || RoomController.Instance.ourTeam == 1)
                RoomController.GetInstance().EnterSpawnScreen(true);
        }
    }

    protected override void OnRoundResetScore(BindingPair data)
    {
        if (data.ReadSecondValue() == RoundPhase.RoundEnd)
        {
            PlayerStatManager.Instance.ClearAllPlayerStats();
            RoomController.GetCurrentInstance().RoomHud.UpdateRoundScorePanel(1, 1);
            if (_aiSpawned)
                AISpawnManager.Instance.FBONDNNJCEO();
            if (RoomController.Instance.ourTeam == 0 || RoomController.Instance.ourTeam == 5)
                RoomController.GetRoomInstance().DoSpawn(true);
        }
    }

    /// <summary>
    /// Join events arrive for every actor; only the local actor's event touches the local HUD and
    /// player.
    /// </summary>
    protected override void OnPlayerJoin(PayloadNode data)
    {
        if (data.CurrentPayload.GPMEJLPFPML == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            RoomController.Instance.PrepareRespawn();
            // The flag is set before initialization, so a repeated join event cannot initialize
            // the counts a second time. Nothing is initialized while IsRoomReady is set.
            if (!_aiSpawned && !PlayerPrefsStore.IsRoomReady)
            {
                _aiSpawned = true;
                AISpawnManager.Instance.InitializeSpawnCountsByTeam(AISpawnSettings, (int)data.CurrentPayload.FBJEPMIFKPP);
            }
        }
    }

    protected override void OnBuyPhaseStarted(PayloadNode data)
    {
        if (data.PayloadView().KEEPCOFNNFP() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetCurrentInstance().RoomHud.ActivateButtons(50, true);
            RoomController.Instance.RestartCoroutines();
            if (!_aiSpawned && !PlayerPrefsStore.IsRoomReady)
            {
                _aiSpawned = false;
                AISpawnManager.Instance.InitializeSpawnCountsWithRedBias(AISpawnSettings, (int)data.PayloadCopy().FIHOJBAOKIJ());
            }
        }
    }

    protected override void OnCustomEvent(TokenNode data)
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

    public override void OnPlayerLeft(TeamSide team)
    {
        // Pass
    }

    public override void OnPlayerUpdate(TeamSide team)
    {
        // Pass
    }

    /// <summary>
    /// Each RecordRef handler acts only when the event's actor is the local one, because ourPlayer
    /// and the buy button belong to the local client.
    /// </summary>
    protected override void OnAIRevived(RecordRef data)
    {
        if (data.ReadId07().EEGEMIMJJGF() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetRoomInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget17();
            // HideBuyButton runs as a coroutine on RoomController for BuyButtonTime, because this
            // asset cannot host coroutines.
            RoomController.GetInstance().StartCoroutine(RoomController.GetCurrentInstance().HideBuyButton(BuyButtonTime));
            RoomController.Instance.ConfigureRoomUi();
        }
    }

    protected override void OnAIRespawned(RecordRef data)
    {
        if (data.ReadId17().JAACHADIICN() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget7();
            RoomController.GetInstance3().StartCoroutine(RoomController.GetInstance3().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance2().ConfigureRoomUi();
        }
    }

    protected override void OnTeamChange(RecordRef data)
    {
        if (data.Id.GPMEJLPFPML == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Active();
            RoomController.Instance.StartCoroutine(RoomController.Instance.HideBuyButton(BuyButtonTime));
            RoomController.Instance.ActivateHUD();
        }
    }

    protected override void OnLocalPlayerDied(RecordRef data)
    {
        if (data.ReadId13().MMDMKLPELAF() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget33();
            RoomController.GetRoomInstance().StartCoroutine(RoomController.GetInstance3().HideBuyButton(BuyButtonTime));
            RoomController.Instance.ShowRoundEndUI();
        }
    }

    protected override void OnEnemyDied(RecordRef data)
    {
        if (data.ReadId13().EEGEMIMJJGF() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetCurrentInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget13();
            RoomController.GetInstance2().StartCoroutine(RoomController.GetRoomInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetRoomInstance().ShowRoundEndUI();
        }
    }

    protected override void OnAIDied(RecordRef data)
    {
        if (data.ReadId04().MALCBNEMAID() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetRoomInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget2();
            RoomController.Instance.StartCoroutine(RoomController.GetRoomInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance2().ShowRoundEndUI();
        }
    }

    protected override void OnAIDeathRespawn(RecordRef data)
    {
        if (data.ReadId05().AJLGPCDLMIM() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget18();
            RoomController.GetCurrentInstance().StartCoroutine(RoomController.GetInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance3().ShowRoundEndUI();
        }
    }

    protected override void OnAIDeactivated(RecordRef data)
    {
        if (data.ReadId25().PEAHBDGANIP() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetCurrentInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget26();
            RoomController.GetInstance2().StartCoroutine(RoomController.Instance.HideBuyButton(BuyButtonTime));
            RoomController.GetInstance2().ShowRoundEndUI();
        }
    }

    /// <summary>
    /// The local-actor block changes camera and target state only for the local player. The score
    /// panel update below runs on every client for every event.
    /// </summary>
    protected override void OnRoundEndTeamScore(ContentRecord data)
    {
        if (data.SnapshotPayload().LOFDOGLHFME() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.DIPDGAOCIDO(-52, false);
            RoomController.GetCurrentInstance().EnableWelcomeCamera(data.PeekPayload().OAONJCNKGHK());
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().UnregisterTarget3();
            RoomController.GetInstance3().CollectGarbageAndLogStats();
        }
        RoomController.GetInstance().RoomHud.AEFHLKDJKPO(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(6));
    }

    protected override void OnPlayerDeathScore(ContentRecord data)
    {
        if (data.RetrievePayload().LOFDOGLHFME() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance().RoomHud.DIPDGAOCIDO(-22, true);
            RoomController.GetInstance().FollowPlayer(data.GetPayload().LGOGPJPAMPJ());
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().UnregisterTarget23();
            RoomController.GetInstance3().CollectGarbageAndLogStats();
        }
        RoomController.GetRoomInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(6));
    }

    protected override void OnPlayerRespawned(ContentRecord data)
    {
        if (data.GetPayload().OEGNGOEBEEH() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().RoomHud.CNBMDKIAKML(120, true);
            RoomController.GetInstance().FollowPlayer(data.GetPayload().GCDEHFPKIHD());
            RoomController.GetCurrentInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().UnregisterTarget13();
            RoomController.GetRoomInstance().CollectGarbageAndRestartScreenSize();
        }
        RoomController.Instance.RoomHud.GGGFADJLICA(PlayerStatManager.Instance.ReadTeamKillScore(0), PlayerStatManager.Instance.ReadTeamKillScore(4));
    }

    /// <summary>
    /// Same split: the respawn preparation happens only for the local actor, while every client
    /// refreshes the team 1 and team 2 score panel.
    /// </summary>
    protected override void OnDamage(ContentRecord data)
    {
        if (data.Payload.KHHHNMEBEMB == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            RoomController.Instance.FollowPlayer(data.Payload.OKOFGDBBMEE);
            RoomController.Instance.ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().Deactive();
            RoomController.Instance.PrepareRespawn();
        }
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    protected override void OnTeamBScoreUpdated(ObjectProvider data)
    {
        RoomController.GetInstance().RoomHud.AEFHLKDJKPO(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(3));
    }

    protected override void OnTeamScoreUpdated(ObjectProvider data)
    {
        RoomController.GetInstance().RoomHud.AEFHLKDJKPO(PlayerStatManager.Instance.ReadTeamKillScore(1), PlayerStatManager.Instance.ReadTeamKillScore(3));
    }

    protected override void OnTeamKillScoreUpdated(ObjectProvider data)
    {
        RoomController.GetCurrentInstance().RoomHud.GGGFADJLICA(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(1));
    }

    protected override void OnRoundEvent(ObjectProvider data)
    {
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    /// <summary>
    /// Buy menu handlers act only in the listed game modes; in any other mode the event leaves the
    /// buy panel and button as they are.
    /// </summary>
    protected override void OnBuyMenuOpened(PositionNode data)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            RoomController.GetRoomInstance().RoomHud.FPHBMGADPCK(true);
            RoomController.GetInstance2().RoomHud.buyMenuButton.SetActive(true);
        }
    }

    protected override void OnBuyMenuClosed(PositionNode data)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            RoomController.GetRoomInstance().RoomHud.FPHBMGADPCK(false);
            RoomController.GetInstance2().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected override void OnRoundBuyPanel(PositionNode data)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.NULL)
        {
            RoomController.GetInstance3().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance2().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected override void OnBuyPanelDefuse(PositionNode data)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE)
        {
            RoomController.GetRoomInstance().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.Instance.RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected override void OnBuyMenuToggle(PositionNode data)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.NULL || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE)
        {
            RoomController.GetInstance3().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected override void OnPlayerDeath(PositionNode data)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AWP)
        {
            RoomController.Instance.RoomHud.ChangeBuyPanelActivation(false);
            RoomController.Instance.RoomHud.buyMenuButton.SetActive(false);
        }
    }

    /// <summary>
    /// Publishes after DelayBetweenRounds through InGameController. The Publish methods are static,
    /// so the delayed call does not depend on this asset's state.
    /// </summary>
    public override void ScheduleRoundStart()
    {
        InGameController.Instance.Invoke2(PublishRoundStart, DelayBetweenRounds);
    }

    public override void ScheduleEnterRoomDelayed()
    {
        InGameController.Instance.Invoke2(PublishRoundStartCopy, DelayBetweenRounds);
    }

    public override void ScheduleEnterRoom()
    {
        InGameController.Instance.Invoke2(PublishEnterRoom, DelayBetweenRounds);
    }

    public override void ScheduleRoundLoop()
    {
        InGameController.Instance.Invoke2(PublishRoundStartDefault, DelayBetweenRounds);
    }

    public override void KDPDMGMNDEB()
    {
        // Pass
    }

    public override void StartGame()
    {
        // Pass
    }

    /// <summary>
    /// Immediate form of ScheduleRoundStart; both publish the same CreateBindingIndexed RoundStart
    /// message.
    /// </summary>
    public override void BeginRound()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    public override void RequestRoundStartNow()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingChained(RoundPhase.RoundStart));
    }

    public override void OnModeCleanup()
    {
        // Pass
    }

    public override void OnRoundPrepare()
    {
        // Pass
    }

    public override void OnModeReset()
    {
        // Pass
    }

    public override void ActivateMode()
    {
        base.DeinitializeMode();
        AISpawnManager.ClearHealthScripts();
        PlayerPrefsStore.IsGraphicsHigh = true;
    }

    public override void OnModeSuspend()
    {
        // Pass
    }

    /// <summary>
    /// Like InitializeMode: base setup, spawn manager reset, then _aiSpawned cleared so spawn
    /// counts are set up again on the next local join.
    /// </summary>
    public override void ResetModeStateBeta()
    {
        base.InitializeMode();
        GetSpawnManagerFour().ClearAndSetInstanceC();
        PlayerPrefsStore.IsGraphicsHigh = true;
        _aiSpawned = false;
    }

    public override void OnModeEnd()
    {
        // Pass
    }

    public override void OnModeSetup()
    {
        // Pass
    }

    public override void OnModeUpdate()
    {
        // Pass
    }

    /// <summary>
    /// Same reset sequence as InitializeMode, ending with _aiSpawned cleared.
    /// </summary>
    public override void ActivateModeForSpawnsAlt()
    {
        base.InitializeMode();
        GetSpawnManagerThree().ClearAndSetInstance();
        PlayerPrefsStore.IsGraphicsHigh = true;
        _aiSpawned = false;
    }

    public override void OnModeFinalize()
    {
        // Pass
    }

    /// <summary>
    /// Same as ScheduleRoundStart: RoundStart is published after DelayBetweenRounds.
    /// </summary>
    public override void ResetRound()
    {
        InGameController.Instance.Invoke2(PublishRoundStart, DelayBetweenRounds);
    }

    public override void OnModeIdle()
    {
        // Pass
    }

    public override void OnModeStop()
    {
        // Pass
    }

    public override void OnRoundStarted()
    {
        // Pass
    }

    public override void OnModePause()
    {
        // Pass
    }

    public override void OnModeTick()
    {
        // Pass
    }

    public override void DisableRoomSpawning()
    {
        // Pass
    }

    protected override void OnAIKilled(RecordRef data)
    {
        if (data.ReadId26().CCACEIPOFHC() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetRoomInstance().ourPlayer.soldierAnimator.GetComponent<AITargetUpdater>().RegisterTarget19();
            RoomController.GetInstance3().StartCoroutine(RoomController.GetInstance3().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance().ShowRoundStartUI();
        }
    }

    /// <summary>
    /// Same reset sequence as InitializeMode, ending with _aiSpawned cleared.
    /// </summary>
    public override void ResetModeStateAlt()
    {
        base.InitializeMode();
        GetSpawnManagerInstance().ClearAndSetInstanceB();
        PlayerPrefsStore.IsGraphicsHigh = true;
        _aiSpawned = false;
    }

    public AISpawnSettings GetAISpawnSettings()
    {
        return _aiSpawnSettings;
    }

    /// <summary>
    /// Each of these getters returns the same serialized _aiSpawnManager that the AISpawnManager
    /// property exposes.
    /// </summary>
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

    private static void PublishEnterRoom()
        => MessageBus.Publish(BindingPair.CreateBindingChained(RoundPhase.EnterRoom));
    private static void PublishRoundStart()
        => MessageBus.Publish(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    private static void PublishRoundStartCopy()
        => MessageBus.Publish(BindingPair.CreateBindingCopy(RoundPhase.RoundStart));
    private static void PublishRoundStartDefault()
        => MessageBus.Publish(BindingPair.CreateBindingDefault(RoundPhase.RoundStart));
}
