using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Instances are created as assets from the editor's Create menu. The delayedAction field is
/// static, so it is shared across every such asset.
/// </summary>
[CreateAssetMenu(menuName = "Game Mode/Basic Game Mode")]
public class BasicGameMode : GameModeBase
{
    /// <summary>
    /// Shared by every instance and by all four scheduling methods, and assigned only while null.
    /// Nothing here sets it back to null. So whichever scheduler runs first fixes the publisher for
    /// all later calls. For example, after ResetRound has run, ScheduleDelayedRoundStart still
    /// publishes through PublishRoundStart, and the reverse also holds.
    /// </summary>
    private static System.Action delayedAction;

    public override void OnModeSetup(TeamSide side)
    {

    }

    public override bool CanSpawnTeamSix()
    {
        // && binds tighter than ||, so a respawn time of -1 returns true by itself, whatever the
        // team counts are. Otherwise the local player must already be on team 6, or team A must
        // not outnumber team B. When the local team is 0 and the counts are equal, the kill-count
        // winner must also be 4. Example: A=3, B=3, local team 0 and respawn time 5 give true only
        // if the winner is 4.
        return (GameNetworkManager.Instance.LocalPlayerTeam == 6 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 4) || RoomController.GetRoomInstance().currentRespawnTime == -1;
    }

    protected override void HandleLocalPlayerKilled(ContentRecord record)
    {
        // Only events whose id matches the local actor change this client's HUD, camera and
        // coroutines.
        if (record.QueryPayload().EFJFNCEKOAA() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance2().RoomHud.DIPDGAOCIDO(78, true);
            // When these two payload values are equal the welcome camera is switched off;
            // otherwise it is enabled with a value from the payload.
            if (record.GetPayload().GCDEHFPKIHD() == record.Payload.NPAEPIKNAFK())
            {
                RoomController.GetRoomInstance().SetWelcomeCameraActive(false);
            }
            else
            {
                RoomController.GetRoomInstance().EnableWelcomeCamera(record.GetPayload().PEJMJJFGLDC());
            }

            // Runs after the camera has been set, for the local actor only.
            RoomController.GetInstance2().ResetRoomCoroutines();
        }

        // Runs for every event, not only the local actor's, so this client's panel follows kills
        // made by others.
        RoomController.GetInstance2().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(8));
    }

    protected override void OnPlayerDeath(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AWP)
        {
            // In these three weapon modes both the buy panel and its button are hidden on death.
            RoomController.Instance.RoomHud.ChangeBuyPanelActivation(false);
            RoomController.Instance.RoomHud.buyMenuButton.SetActive(false);
        }
    }

    public override void OnMatchPrepared()
    {

    }

    public override void ForwardRoundReset()
    {
        // Calls the base version directly, so an override of DeinitializeMode in this class is
        // bypassed.
        base.DeinitializeMode();
    }

    public override void ShowRoundEndSummary()
    {
        // Only free-for-all gets a tag; every other mode reports an empty string. The report is
        // sent before any winner is shown.
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll ? "_End" : string.Empty;
        ReportRoundEnd(modeTag);

        // Team deathmatch names a single player; every other mode announces a team and plays that
        // team's sound.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetFirstScoringPlayerName();
            RoomController.GetInstance3().RoomHud.DeclareFFAWinner(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetLeadingTeamByKills();
            SoundManager.Instance.SetWinVolumeTrack(winnerTeam);
            RoomController.GetRoomInstance().RoomHud.FIJEJFGLCIM(winnerTeam);
        }

        // The game is counted before the player object is removed, so it is counted even when no
        // player object exists.
        PlayerProfile.Instance.SetGamesPlayedPlusOne();
        // UnityEngine.Object converts to false for null and for a destroyed object alike. A player
        // object that is already gone is therefore skipped, not destroyed again over the network.
        if (RoomController.GetInstance().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.Instance.ourPlayer.gameObject);
        }
        // The camera is switched off last, after the player object has been removed.
        RoomController.GetInstance3().SetWelcomeCameraActive(false);
    }

    public override void SetKillTarget(int value)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            PlayerPrefsStore.SaveIntPref05(value);
        }
        else
        {
            PlayerPrefsStore.SaveFilterValue(value);
        }
    }

    protected override void OnPlayerJoin(PayloadNode node)
    {
        if (node.CurrentPayload.GPMEJLPFPML == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsRoomReady)
            {
                RoomController.Instance.RoomHud.ActivateButtons(10, true);
            }

            RoomController.Instance.PrepareRespawn();
        }
    }

    public override void OnRoundCleanup()
    {

    }

    public override bool CanSpawnTeamZero()
    {
        // Here the respawn test sits inside the second group, so -1 is required but not
        // sufficient. That group also requires local team 0, equal counts and a leading team other
        // than 0. The result is false for every other local team.
        return (GameNetworkManager.Instance.LocalPlayerTeam == 0 || TeamBCount <= TeamACount) && (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetLeadingTeamByKills() != 0 && RoomController.GetInstance().currentRespawnTime == -1);
    }

    public override bool CanSpawnTeamSeven()
    {
        // Same shape as CanSpawnTeamSix, checking team 7. A respawn time of -1 alone is enough to
        // return true.
        return (GameNetworkManager.Instance.LocalPlayerTeam == 7 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 7) || RoomController.GetInstance3().currentRespawnTime == -1;
    }

    public override void ForwardRoundEnd()
    {
        base.DeinitializeMode();
    }

    private static void PublishRoundStart()
    {
        // Published straight away; the scheduling methods wrap this in the between-rounds delay.
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    public override void OnModeUpdate(TeamSide side)
    {

    }

    public override void OnMatchStarted()
    {

    }

    public override void ForwardMatchStart()
    {
        base.DeinitializeMode();
    }

    public override void ResetRound()
    {
        InGameController inGameController = InGameController.Instance;
        // Cached so that repeated rounds reuse one delegate.
        if (delayedAction == null)
        {
            delayedAction = PublishRoundStart;
        }

        // The round-start message goes out only after DelayBetweenRounds has passed. The delay is
        // run against the current InGameController.
        DelayedActionRunner.MakeDelay(inGameController, delayedAction, DelayBetweenRounds);
    }

    public override void EndRound()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll ? "FFA" : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetWinnerPlayerByKillCount();
            RoomController.Instance.RoomHud.DeclareFFAWinner(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
            SoundManager.Instance.PlayWinSound(winnerTeam);
            RoomController.Instance.RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();
        if (RoomController.Instance.ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.Instance.ourPlayer.gameObject);
        }
        RoomController.Instance.ResetWelcomeCamera(true);
    }

    public override void ScheduleDelayedRoundStart()
    {
        InGameController inGameController = InGameController.Instance;
        if (delayedAction == null)
        {
            delayedAction = PublishDeferredRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, delayedAction, DelayBetweenRounds);
    }

    public override void ResetRoundState()
    {
        // Stats are cleared first, so the spawn screen and panel below start from reset totals.
        PlayerStatManager.Instance.ResetAll();
        // Only players on team 1 or 4 are sent to the spawn screen; others keep their current
        // view.
        if (RoomController.GetCurrentInstance().ourTeam == 1 || RoomController.GetInstance().ourTeam == 4)
        {
            RoomController.GetRoomInstance().EnterSpawnScreen(false);
        }

        // The panel is set to fixed values, not to the totals just cleared.
        RoomController.GetInstance3().RoomHud.UpdateRoundScorePanel(1, 1);
    }

    public override void OnRoundFinalize()
    {

    }

    public override void OnMatchEnded()
    {

    }

    protected override void OnPlayerDefeated(PayloadNode node)
    {
        if (node.PayloadCopy().NGKINHNODIN() == GameNetworkManager.Instance.LocalActorId)
        {
            // The HUD buttons are touched only while the room is not yet ready.
            if (!PlayerPrefsStore.IsRoomReady)
            {
                RoomController.GetRoomInstance().RoomHud.CNBMDKIAKML(33, true);
            }

            // Runs for the local actor whether or not the room is ready.
            RoomController.Instance.CollectGarbageAndLogStats();
        }
    }

    protected override void OnTeamEliminated(TokenNode token)
    {

    }

    public override bool CanSpawnTeamThree()
    {
        // Same shape as CanSpawnTeamSix, checking team 3, but the tie is broken by the score
        // winner rather than the kill-count winner. A respawn time of -1 alone is enough.
        return (GameNetworkManager.Instance.LocalPlayerTeam == 3 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByScore() == 1) || RoomController.Instance.currentRespawnTime == -1;
    }

    protected override void ShowBuyMenuForTutorialModes(PositionNode node)
    {
        // In these modes the buy panel opens but the separate buy button stays hidden.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AiPractice || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE)
        {
            RoomController.GetCurrentInstance().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetRoomInstance().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    public override void ForwardMatchEnd()
    {
        base.DeinitializeMode();
    }

    public override void RaiseRoundStartEvent()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingLinked(RoundPhase.RoundStart));
    }

    public override void DeinitializeMode()
    {
        base.DeinitializeMode();
    }

    public override void ForwardSetup()
    {
        // Calls the base InitializeMode directly, skipping this class's override.
        base.InitializeMode();
    }

    protected override void OnTeamScoreChanged(TokenNode token)
    {

    }

    public override void ShowMatchResults()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch ? ". Check if the server is available." : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetFirstScoringPlayerName();
            RoomController.GetInstance3().RoomHud.AOAFIAMPKHA(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByScore();
            SoundManager.GetInstance().PlayWinSound(winnerTeam);
            RoomController.GetInstance2().RoomHud.FIJEJFGLCIM(winnerTeam);
        }

        PlayerProfile.Instance.SyncGamesPlayed();
        if (RoomController.GetRoomInstance().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetInstance2().ourPlayer.gameObject);
        }
        RoomController.GetInstance().ResetWelcomeCamera(true);
    }

    public override void ShowFinalResults()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll ? "_History3ChromaTex" : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetWinnerPlayerByKillCount();
            RoomController.GetInstance3().RoomHud.DeclareFFAWinner(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
            SoundManager.GetInstanceCue().PlayWinSound(winnerTeam);
            RoomController.GetInstance2().RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();
        if (RoomController.GetInstance2().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetInstance().ourPlayer.gameObject);
        }
        RoomController.GetRoomInstance().ResetWelcomeCamera(false);
    }

    public override void ResetFinalStats()
    {
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetInstance2().ourTeam == 0)
        {
            RoomController.GetInstance3().EnterSpawnScreen(false);
        }

        RoomController.GetCurrentInstance().RoomHud.UpdateRoundScorePanel(1, 1);
    }

    public override void RaiseRoundStartSignal()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingFromValue(RoundPhase.RoundStart));
    }

    protected override void OnPlayerKilledByOther(ContentRecord record)
    {
        if (record.ObtainPayload().LOFDOGLHFME() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.DIPDGAOCIDO(22, true);
            if (record.LoadPayload().LGOGPJPAMPJ() == record.PeekPayload().EFJFNCEKOAA())
            {
                RoomController.GetInstance2().SetWelcomeCameraActive(true);
            }
            else
            {
                RoomController.Instance.EnableWelcomeCamera(record.LoadPayload().FNCEFFJNGNF());
            }

            RoomController.GetInstance().PrepareRespawn();
        }

        RoomController.GetRoomInstance().RoomHud.DBAPLENPKCP(PlayerStatManager.Instance.ReadTeamKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(8));
    }

    public override void ForwardPhaseStart()
    {
        base.DeinitializeMode();
    }

    protected override void OnGameStateRequest(BindingPair pair)
    {

    }

    public override void ForwardPhaseEnd()
    {
        base.DeinitializeMode();
    }

    protected override void OnBuyPhaseEnded(RecordRef record)
    {
        if (record.ReadId14().MNMGAJFKCNB() == GameNetworkManager.Instance.LocalActorId)
        {
            // The coroutine is hosted on RoomController. It stops early if that component's object
            // is disabled or destroyed before BuyButtonTime elapses.
            RoomController.GetInstance().StartCoroutine(RoomController.GetCurrentInstance().HideBuyButton(BuyButtonTime));
            // Starts in the same frame as the coroutine, so the round-start UI appears before the
            // buy button hides.
            RoomController.GetRoomInstance().ShowRoundStartUI();
        }
    }

    public override void ShowDefeatResults()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch ? "Waylay Dave" : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetFirstScoringPlayerName();
            RoomController.GetInstance2().RoomHud.IGAPHLGJNHD(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
            SoundManager.GetInstance().SetWinVolumeAlt(winnerTeam);
            RoomController.GetInstance2().RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();
        if (RoomController.GetInstance3().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetRoomInstance().ourPlayer.gameObject);
        }
        RoomController.GetCurrentInstance().SetWelcomeCameraActive(false);
    }

    public override int GetKillTarget()
    {
        // Free-for-all and other modes read the kill target from separate preferences.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            return PlayerPrefsStore.LoadAnalyticsValue();
        }
        else
        {
            return PlayerPrefsStore.LoadRoundEndValue();
        }
    }

    public override void StartGame()
    {

    }

    protected override void OnPlayerRevived(PayloadNode node)
    {
        if (node.CurrentPayload.GLEAOMEBGDP() == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsRoomReady)
            {
                RoomController.GetRoomInstance().RoomHud.CNBMDKIAKML(113, true);
            }

            RoomController.GetInstance2().CollectGarbageAndRestartScreenSize();
        }
    }

    public override void InitializeMode()
    {
        base.InitializeMode();
    }

    protected override void OnRoundLoaded(BindingPair pair)
    {

    }

    private static void PublishDeferredRoundStart()
    {
        // The deferred variant of the round-start message, used by three of the scheduling
        // methods.
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingDeferred(RoundPhase.RoundStart));
    }

    public override void ForwardRestart()
    {
        base.DeinitializeMode();
    }

    public override void ScheduleRoundStartWithDelay()
    {
        InGameController inGameController = InGameController.Instance;
        if (delayedAction == null)
        {
            delayedAction = PublishDeferredRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, delayedAction, DelayBetweenRounds);
    }

    public override void OnRoundStarted()
    {

    }

    protected override void OnScoreUpdated(ObjectProvider provider)
    {
        RoomController.GetInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.ReadTeamKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(5));
    }

    public override void ForwardCompletion()
    {
        base.DeinitializeMode();
    }

    public override bool CanSpawnTeamFour()
    {
        // The outer parentheses make a respawn time of -1 required in every case. Example: local
        // team 2, A=4, B=3 gives true at -1 and false at 0.
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 4 && TeamACount > TeamBCount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 6)) && RoomController.Instance.currentRespawnTime == -1;
    }

    public override void OnModeEnter(TeamSide side)
    {

    }

    public override void OnRoundAbort()
    {

    }

    protected override void OnBuyPhaseStarted(RecordRef record)
    {
        if (record.ReadId11().KGKKJOIIJLK() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.StartCoroutine(RoomController.GetInstance2().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance().ActivateHUD();
        }
    }

    public override void OnModeExit()
    {

    }

    public override void SetRoundLimit(int value)
    {
        // In free-for-all the round limit is stored in FfaGameModeCount, the same key
        // GameModeCount uses. Setting one changes the other.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            PlayerPrefsStore.FfaGameModeCount = value;
        }
        else
        {
            PlayerPrefsStore.SaveSlicerValue(value);
        }
    }

    public override void ForwardShutdown()
    {
        base.InitializeMode();
    }

    public override void BeginRound()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    protected override void OnPlayerLeft(PayloadNode node)
    {
        if (node.PayloadCache().KEEPCOFNNFP() == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsRoomReady)
            {
                RoomController.GetInstance2().RoomHud.CNBMDKIAKML(-7, false);
            }

            RoomController.GetRoomInstance().CollectGarbageAndRestartScreenSize();
        }
    }

    protected override void OnPhaseTransition(BindingPair pair)
    {

    }

    public override void OnModeDeactivated(TeamSide side)
    {

    }

    protected override void OnDamage(ContentRecord record)
    {
        if (record.Payload.KHHHNMEBEMB == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            // Equal ids reset the welcome camera; otherwise the camera follows the actor in
            // OKOFGDBBMEE.
            if (record.Payload.OKOFGDBBMEE == record.Payload.KHHHNMEBEMB)
            {
                RoomController.Instance.ResetWelcomeCamera(true);
            }
            else
            {
                RoomController.Instance.FollowPlayer(record.Payload.OKOFGDBBMEE);
            }

            // Respawn is prepared after the camera choice, for the local actor only.
            RoomController.Instance.PrepareRespawn();
        }

        // Refreshed for every damage event, using the totals of teams 1 and 2.
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    protected override void OnRoundEvent(ObjectProvider provider)
    {
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    public override void OnModeFrame(TeamSide side)
    {

    }

    public override bool IsRoundOver()
    {
        // As in CanSpawnTeamFour, a respawn time of -1 is always required. Here the count test is
        // B > A and the excluded tie winner is team 1.
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 1 && TeamBCount > TeamACount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 1)) && RoomController.Instance.currentRespawnTime == -1;
    }

    public override void OnModeLateUpdate(TeamSide side)
    {

    }

    public override void BroadcastEnterRoom()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.EnterRoom));
    }

    public override void SetPlayerTeam(TeamSide side)
    {

    }

    protected override void OnPhaseEnded(BindingPair pair)
    {

    }

    public override void NotifyEnterRoom()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.EnterRoom));
    }

    public override bool IsRoundStarted()
    {
        // Respawn time -1 is always required. Other local teams pass when A outnumbers B. On a
        // tie, local team 0 passes unless team 2 leads on kills.
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 2 && TeamACount > TeamBCount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 2)) && RoomController.Instance.currentRespawnTime == -1;
    }

    protected override void OnKillScoreUpdated(ObjectProvider provider)
    {
        RoomController.GetInstance2().RoomHud.DBAPLENPKCP(PlayerStatManager.Instance.ReadTeamKillScore(0), PlayerStatManager.Instance.ReadTeamKillScore(6));
    }

    protected override void OnTeamRoundEnded(TokenNode token)
    {

    }

    public override bool CanSpawnTeamEight()
    {
        // Respawn time -1 is always required. The tie case excludes a kill-count winner of 3.
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 8 && TeamACount > TeamBCount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 3)) && RoomController.GetInstance3().currentRespawnTime == -1;
    }

    public override void OnModeFixedUpdate(TeamSide side)
    {

    }

    public override int GameModeCount
    {
        get
        {
            // Free-for-all and other modes keep separate counts. If the mode changes between a
            // read and a write, they touch different keys.
            if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
            {
                return PlayerPrefsStore.FfaGameModeCount;
            }
            else
            {
                return PlayerPrefsStore.TdmGameModeCount;
            }
        }
        set
        {
            if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
            {
                PlayerPrefsStore.FfaGameModeCount = value;
            }
            else
            {
                PlayerPrefsStore.TdmGameModeCount = value;
            }
        }
    }

    public override void ShowMatchSummary()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll ? "_ExposureCompensation" : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetFirstScoringPlayerName();
            RoomController.GetRoomInstance().RoomHud.HCEDJIMCCIK(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByScore();
            SoundManager.Instance.SetWinVolumeClip(winnerTeam);
            RoomController.GetCurrentInstance().RoomHud.FIJEJFGLCIM(winnerTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();
        if (RoomController.GetInstance().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetRoomInstance().ourPlayer.gameObject);
        }
        RoomController.GetInstance3().ResetWelcomeCamera(false);
    }

    public override bool CanRespawnTeamEight()
    {
        // Same shape as CanSpawnTeamSix, checking team 8. A respawn time of -1 alone is enough.
        return (GameNetworkManager.Instance.LocalPlayerTeam == 8 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 1) || RoomController.GetInstance().currentRespawnTime == -1;
    }

    public override void ForwardRefresh()
    {
        base.InitializeMode();
    }

    protected override void OnPlayerSpawn(TokenNode token)
    {

    }

    public override void ScheduleRoundStartNow()
    {
        InGameController inGameController = InGameController.Instance;
        if (delayedAction == null)
        {
            delayedAction = PublishRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, delayedAction, DelayBetweenRounds);
    }

    protected override void ShowBuyMenuForRifleModes(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AWP || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47)
        {
            RoomController.GetRoomInstance().RoomHud.FPHBMGADPCK(true);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    public override void OnRoundPaused()
    {

    }

    protected override void OnBuyPhaseClosed(RecordRef record)
    {
        if (record.ReadId20().IAEGDCJJNAD() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.StartCoroutine(RoomController.GetCurrentInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetRoomInstance().ShowRoundStartUI();
        }
    }

    protected override void OnPhaseStarted(BindingPair pair)
    {

    }

    protected override void OnPlayerRespawnRequested(PayloadNode node)
    {
        if (node.PayloadCache().POAFGOGLBEF() == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsRoomReady)
            {
                RoomController.GetInstance().RoomHud.DIPDGAOCIDO(16, false);
            }

            RoomController.GetInstance().CollectGarbageAndLogStats();
        }
    }

    protected override void ShowBuyMenuForWeaponModes(PositionNode node)
    {
        // In these modes both the buy panel and the buy button are shown.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE)
        {
            RoomController.Instance.RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(true);
        }
    }

    public override bool CanRespawnTeamOne()
    {
        // The respawn test is inside the second group, so -1 only satisfies that group. The local
        // team must still be 1, or B must not outnumber A.
        return (GameNetworkManager.Instance.LocalPlayerTeam == 1 || TeamBCount <= TeamACount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetLeadingTeamByKills() == 1 || RoomController.GetInstance2().currentRespawnTime == -1);
    }

    public override void ScheduleRoundStartAfterDelay()
    {
        InGameController inGameController = InGameController.Instance;
        if (delayedAction == null)
        {
            delayedAction = PublishDeferredRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, delayedAction, DelayBetweenRounds);
    }

    protected override void OnPlayerSpectated(ContentRecord record)
    {
        if (record.LoadPayload().OEGNGOEBEEH() == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().RoomHud.ActivateButtons(-20, false);
            if (record.Payload.KPJOPLAJMCO() == record.LoadPayload().NPAEPIKNAFK())
            {
                RoomController.GetCurrentInstance().ResetWelcomeCamera(false);
            }
            else
            {
                RoomController.GetInstance2().EnableWelcomeCamera(record.TakePayload().CJAELPMEILI());
            }

            RoomController.GetCurrentInstance().CollectGarbageAndLogStats();
        }

        RoomController.Instance.RoomHud.DBAPLENPKCP(PlayerStatManager.Instance.ReadTeamKillScore(0), PlayerStatManager.Instance.ReadTeamKillScore(5));
    }

    public override void SendRoundStartSignal()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingDeferred(RoundPhase.RoundStart));
    }

    public override int GetRoundLimit()
    {
        // In free-for-all this returns the same stored value as GameModeCount.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            return PlayerPrefsStore.FfaGameModeCount;
        }
        else
        {
            return PlayerPrefsStore.LoadTextureValue();
        }
    }

    public override int GetRoundTimeLimit()
    {
        // Team deathmatch and other modes read the time limit from separate preferences.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            return PlayerPrefsStore.LoadRewardName();
        }
        else
        {
            return PlayerPrefsStore.LoadIntPref01();
        }
    }

    public override void ResetRoundScores()
    {
        // Stats are cleared before any spawn-screen change or HUD update reads them.
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.Instance.ourTeam == 1 || RoomController.GetInstance2().ourTeam == 8)
        {
            RoomController.Instance.EnterSpawnScreen(false);
        }

        RoomController.GetInstance3().RoomHud.AEFHLKDJKPO(0, 0);
    }

    public override void ForwardEnd()
    {
        base.InitializeMode();
    }

    protected override void OnTeamChange(RecordRef record)
    {
        if (record.Id.GPMEJLPFPML == GameNetworkManager.Instance.LocalActorId)
        {
            // The hide timer starts before the HUD is activated. Both steps apply to the local
            // actor only.
            RoomController.Instance.StartCoroutine(RoomController.Instance.HideBuyButton(BuyButtonTime));
            RoomController.Instance.ActivateHUD();
        }
    }

    public override void SetRoundTimeLimit(int value)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            PlayerPrefsStore.FfaGameModeCount = value;
        }
        else
        {
            PlayerPrefsStore.SaveIntPref04(value);
        }
    }

    public override void OnMatchReset()
    {

    }

    public override void OnModeSuspended(TeamSide side)
    {

    }

    protected override void OnPlayerReconnected(PayloadNode node)
    {
        if (node.CurrentPayload.HOIFKMAONAC() == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsRoomReady)
            {
                RoomController.GetRoomInstance().RoomHud.ActivateButtons(-71, true);
            }

            RoomController.GetRoomInstance().CollectGarbageAndLogStats();
        }
    }

    protected override void ShowBuyMenuForDefuseModes(PositionNode node)
    {
        // In these modes the buy panel closes while the buy button stays visible.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            RoomController.GetInstance().RoomHud.ChangeBuyPanelActivation(false);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(true);
        }
    }

    protected override void OnPhaseChanged(BindingPair pair)
    {

    }

    public override void SendRoundStartEvent()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    protected override void OnRoundScoreChanged(ObjectProvider provider)
    {
        RoomController.GetRoomInstance().RoomHud.GGGFADJLICA(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.ReadTeamKillScore(0));
    }

    protected override void HideBuyMenuForTutorial(PositionNode node)
    {
        // In these modes both the panel and the button are hidden.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL)
        {
            RoomController.GetInstance2().RoomHud.ChangeBuyPanelActivation(false);
            RoomController.GetCurrentInstance().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    protected override void OnPlayerSpawnRequested(PayloadNode node)
    {
        if (node.PayloadCache().GPMEJLPFPML == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsRoomReady)
            {
                RoomController.GetInstance().RoomHud.ActivateButtons(2, false);
            }

            RoomController.GetRoomInstance().CollectGarbageAndLogStats();
        }
    }

    public override void OnModeDestroyed()
    {

    }

    public override void DisableRoomSpawning()
    {
        PlayerStatManager.Instance.ResetAll();
        // Only teams 1 and 2 call DoSpawn(false); other teams are left as they are.
        if (RoomController.Instance.ourTeam == 1 || RoomController.Instance.ourTeam == 2)
        {
            RoomController.Instance.DoSpawn(false);
        }

        // Zeroed after ResetAll, so the panel matches the cleared stats.
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(0, 0);
    }

    public override void ResetAndSpawnTeamZero()
    {
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetRoomInstance().ourTeam == 7)
        {
            RoomController.Instance.DoSpawn(false);
        }

        RoomController.GetInstance2().RoomHud.DBAPLENPKCP(0, 0);
    }
}
