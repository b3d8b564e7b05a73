/*
 * A Unity ScriptableObject game mode that turns player, round and buy-phase events into
 * RoomController HUD, camera and respawn calls. Winners and team scores are read from
 * PlayerStatManager. The kill or round limit is kept in PlayerPrefsStore, with one counter for
 * FreeForAll and another for every other mode. Round-start and enter-room messages are published
 * on MessageBus either at once or, through the two static delegate caches, after
 * DelayBetweenRounds on InGameController. The end-of-round methods follow one order: report the
 * end, show the winner, count the game, destroy the local networked player, then set the welcome
 * camera.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds a "Game Mode/Basic Game Mode" entry to the Unity editor's Create menu so instances exist as
/// assets; the class is not a MonoBehaviour and is not attached to GameObjects.
/// </summary>
[CreateAssetMenu(menuName = "Game Mode/Basic Game Mode")]
public class BasicGameMode : GameModeBase
{
    /// <summary>
    /// Shared by every instance and by the scheduling methods that publish the deferred round
    /// start, and assigned only while null.
    /// </summary>
    private static System.Action delayedAction;

    /// <summary>
    /// The same cache for ResetRound and ScheduleRoundStartNow, which publish through
    /// PublishRoundStart, so neither variant takes the other's publisher.
    /// </summary>
    private static System.Action roundStartAction;

    /// <summary>
    /// Takes no action and ignores the TeamSide argument; the other parameterless and TeamSide
    /// hooks with empty bodies behave the same way.
    /// </summary>
    public void OnModeSetup(TeamSide side)
    {

    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, currentRespawnTime == -1 alone makes this true.
    /// Otherwise two things must hold. First, the local team is 6 or TeamACount &lt;= TeamBCount.
    /// Second, the local team is not 0, or the counts differ, or the kill-count winner is team 4.
    /// Example: local team 3, A=2, B=3, respawn time 5 gives true, then true (team is not 0), so
    /// the result is true.
    /// </summary>
    public bool CanSpawnTeamSix()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 6 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 4) || RoomController.GetRoomInstance().currentRespawnTime == -1;
    }

    /// <summary>
    /// Handles the local player only when the payload's EndIndex equals LocalActorId. The score
    /// panel at the end updates for every record, using the totals of teams 1 and 8.
    /// </summary>
    protected void HandleLocalPlayerKilled(ContentRecord record)
    {
        if (record.QueryPayload().EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance2().RoomHud.ActivateButtons(10, true);
            // When StartIndex equals EndIndex the welcome camera is turned off. Any other
            // StartIndex is passed to EnableWelcomeCamera.
            if (record.GetPayload().StartIndex == record.Payload.EndIndex)
            {
                RoomController.GetRoomInstance().SetWelcomeCameraActive(false);
            }
            else
            {
                RoomController.GetRoomInstance().EnableWelcomeCamera(record.GetPayload().StartIndex);
            }

            // Room coroutines are reset after the camera choice, so the camera state is set before
            // those coroutines stop.
            RoomController.GetInstance2().ResetRoomCoroutines();
        }

        RoomController.GetInstance2().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(8));
    }

    /// <summary>
    /// Only in AK47, KNIFE and AWP modes are both the buy panel and its button hidden. Every other
    /// mode does nothing here. The node argument is not read.
    /// </summary>
    protected override void OnPlayerDeath(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AWP)
        {
            RoomController.Instance.RoomHud.ChangeBuyPanelActivation(false);
            RoomController.Instance.RoomHud.buyMenuButton.SetActive(false);
        }
    }

    public void OnMatchPrepared()
    {

    }

    /// <summary>
    /// Calls the base class DeinitializeMode directly and skips this class's override. The override
    /// only forwards to base, so the result is the same today, but code added to the override would
    /// not run from here.
    /// </summary>
    public void ForwardRoundReset()
    {
        base.DeinitializeMode();
    }

    public void ShowRoundEndSummary()
    {
        // The tag passed to ReportRoundEnd is non-empty only in FreeForAll. The winner branch
        // below tests TeamDeathmatch instead, so a FreeForAll match takes the team-winner path
        // here.
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll ? "_End" : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            // TeamDeathmatch shows a single winning player name. Every other mode plays the win
            // sound and shows the win screen for the team with the most kills.
            string tempWinnerPlayer = PlayerStatManager.Instance.GetWinnerPlayerByKillCount();
            RoomController.GetInstance3().RoomHud.DeclareFFAWinner(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
            SoundManager.Instance.PlayWinSound(winnerTeam);
            RoomController.GetRoomInstance().RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        // Counts the game through SetGamesPlayedPlusOne; sibling summaries use
        // IncreaseTotalGamePlayed or SyncGamesPlayed.
        PlayerProfile.Instance.SetGamesPlayedPlusOne();
        // The UnityEngine.Object bool conversion is false both for null and for a destroyed
        // object. Without this check a second summary call could try to network-destroy an object
        // that is already gone.
        if (RoomController.GetInstance().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.Instance.ourPlayer.gameObject);
        }
        // Runs after the local player is destroyed. It turns the welcome camera off, where
        // EndRound instead calls ResetWelcomeCamera(true).
        RoomController.GetInstance3().SetWelcomeCameraActive(false);
    }

    /// <summary>
    /// Writes the same counter that GameModeCount, SetRoundLimit and GetKillTarget use. In
    /// FreeForAll the value goes to FfaGameModeCount and in any other mode to TdmGameModeCount. The
    /// value is stored without a range check, so zero or negative values are kept as given.
    /// </summary>
    public void SetKillTarget(int value)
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

    /// <summary>
    /// Runs only when the joining actor is the local one. The HUD buttons are skipped during the
    /// tutorial, but PrepareRespawn runs in both cases.
    /// </summary>
    protected override void OnPlayerJoin(PayloadNode node)
    {
        if (node.CurrentPayload.Id == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsTutorialActive)
            {
                RoomController.Instance.RoomHud.ActivateButtons(10, true);
            }

            RoomController.Instance.PrepareRespawn();
        }
    }

    public void OnRoundCleanup()
    {

    }

    /// <summary>
    /// Unlike the team-six check, the respawn test here sits inside the second group, so every
    /// condition must hold. That means local team 0, equal team counts, a kill-count winner other
    /// than 0, and currentRespawnTime == -1. The first group is then always met because it accepts
    /// local team 0.
    /// </summary>
    public bool CanSpawnTeamZero()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 0 || TeamBCount <= TeamACount) && (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 0 && RoomController.GetInstance().currentRespawnTime == -1);
    }

    /// <summary>
    /// Same shape as the team-six check, with team 7 and winner 7. A respawn time of -1 returns
    /// true whatever the team counts are.
    /// </summary>
    public bool CanSpawnTeamSeven()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 7 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 7) || RoomController.GetInstance3().currentRespawnTime == -1;
    }

    public void ForwardRoundEnd()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// Kept static so it can be cached in roundStartAction without holding an instance. It builds
    /// the message with CreateBindingIndexed, the same builder BeginRound and SendRoundStartEvent
    /// use.
    /// </summary>
    private static void PublishRoundStart()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    public void OnModeUpdate(TeamSide side)
    {

    }

    public void OnMatchStarted()
    {

    }

    public void ForwardMatchStart()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// The delegate is created once and then reused, because converting a method group creates a
    /// new Action on each use. The publish happens DelayBetweenRounds later on InGameController,
    /// not during this call.
    /// </summary>
    public override void ResetRound()
    {
        InGameController inGameController = InGameController.Instance;
        if (roundStartAction == null)
        {
            roundStartAction = PublishRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, roundStartAction, DelayBetweenRounds);
    }

    /// <summary>
    /// Here the tag test and the winner branch both key on FreeForAll: that mode declares a winning
    /// player and other modes show the winning team. It finishes with ResetWelcomeCamera(true)
    /// after the local player is destroyed.
    /// </summary>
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

    /// <summary>
    /// Shares the delayedAction cache with ScheduleRoundStartWithDelay and
    /// ScheduleRoundStartAfterDelay, so all three publish the deferred-built RoundStart message
    /// after DelayBetweenRounds. Each call schedules another publish; repeated calls are not
    /// merged.
    /// </summary>
    public void ScheduleDelayedRoundStart()
    {
        InGameController inGameController = InGameController.Instance;
        if (delayedAction == null)
        {
            delayedAction = PublishDeferredRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, delayedAction, DelayBetweenRounds);
    }

    /// <summary>
    /// Clears every player stat before the HUD update. Local teams 1 and 4 go back to the spawn
    /// screen. The score panel is then set to 1 and 1, not the zeros used by ResetRoundScores.
    /// </summary>
    public void ResetRoundState()
    {
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.GetCurrentInstance().ourTeam == 1 || RoomController.GetInstance().ourTeam == 4)
        {
            RoomController.GetRoomInstance().EnterSpawnScreen(false);
        }

        RoomController.GetInstance3().RoomHud.UpdateRoundScorePanel(1, 1);
    }

    public void OnRoundFinalize()
    {

    }

    public void OnMatchEnded()
    {

    }

    /// <summary>
    /// Matches the local player through PayloadCopy().Id; any other actor's event is ignored.
    /// </summary>
    protected void OnPlayerDefeated(PayloadNode node)
    {
        if (node.PayloadCopy().Id == GameNetworkManager.Instance.LocalActorId)
        {
            // The HUD buttons are touched only outside the tutorial.
            if (!PlayerPrefsStore.IsTutorialActive)
            {
                RoomController.GetRoomInstance().RoomHud.ActivateButtons(10, true);
            }

            // Runs for the local actor in the tutorial or not.
            RoomController.Instance.CollectGarbageAndLogStats();
        }
    }

    protected void OnTeamEliminated(TokenNode token)
    {

    }

    /// <summary>
    /// Team-three variant: local team 3 or TeamACount &lt;= TeamBCount, then not team 0, unequal
    /// counts or winner 1. currentRespawnTime == -1 alone returns true.
    /// </summary>
    public bool CanSpawnTeamThree()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 3 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 1) || RoomController.Instance.currentRespawnTime == -1;
    }

    /// <summary>
    /// In TUTORIAL, AiPractice and DEFUSE modes the buy panel is opened but its toggle button is
    /// hidden. This leaves the panel open with no button to reopen it once closed.
    /// </summary>
    protected void ShowBuyMenuForTutorialModes(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AiPractice || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE)
        {
            RoomController.GetCurrentInstance().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetRoomInstance().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    public void ForwardMatchEnd()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// Publishes at once with CreateBindingLinked; the other round-start publishers use the
    /// indexed, deferred or from-value builders.
    /// </summary>
    public void RaiseRoundStartEvent()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingLinked(RoundPhase.RoundStart));
    }

    /// <summary>
    /// Adds nothing to the base implementation. The Forward methods call base directly, so changes
    /// here reach only callers of this override.
    /// </summary>
    public override void DeinitializeMode()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// Calls the base InitializeMode without going through this class's override.
    /// </summary>
    public void ForwardSetup()
    {
        base.InitializeMode();
    }

    protected void OnTeamScoreChanged(TokenNode token)
    {

    }

    /// <summary>
    /// The tag and the winner branch both test TeamDeathmatch, so TeamDeathmatch names a winning
    /// player. The games-played count goes through SyncGamesPlayed and the camera ends with
    /// ResetWelcomeCamera(true).
    /// </summary>
    public void ShowMatchResults()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch ? ". Check if the server is available." : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetWinnerPlayerByKillCount();
            RoomController.GetInstance3().RoomHud.DeclareFFAWinner(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
            SoundManager.Instance.PlayWinSound(winnerTeam);
            RoomController.GetInstance2().RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        PlayerProfile.Instance.SyncGamesPlayed();
        if (RoomController.GetRoomInstance().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetInstance2().ourPlayer.gameObject);
        }
        RoomController.GetInstance().ResetWelcomeCamera(true);
    }

    /// <summary>
    /// Same order as EndRound with FreeForAll tests, but it finishes with
    /// ResetWelcomeCamera(false).
    /// </summary>
    public void ShowFinalResults()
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
            SoundManager.Instance.PlayWinSound(winnerTeam);
            RoomController.GetInstance2().RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();
        if (RoomController.GetInstance2().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetInstance().ourPlayer.gameObject);
        }
        RoomController.GetRoomInstance().ResetWelcomeCamera(false);
    }

    /// <summary>
    /// Clears stats, then enters the spawn screen only when either ourTeam read is 0. The score
    /// panel is set to 1 and 1.
    /// </summary>
    public void ResetFinalStats()
    {
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetInstance2().ourTeam == 0)
        {
            RoomController.GetInstance3().EnterSpawnScreen(false);
        }

        RoomController.GetCurrentInstance().RoomHud.UpdateRoundScorePanel(1, 1);
    }

    /// <summary>
    /// Publishes the RoundStart message built by CreateBindingFromValue at once, with no delay.
    /// </summary>
    public void RaiseRoundStartSignal()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingFromValue(RoundPhase.RoundStart));
    }

    /// <summary>
    /// Reads the local actor from ObtainPayload and the ids from LoadPayload and PeekPayload. Equal
    /// start and end ids turn the welcome camera on, not off as in HandleLocalPlayerKilled. The
    /// local player is then readied to respawn, and the score panel shows teams 0 and 8 for every
    /// record.
    /// </summary>
    protected void OnPlayerKilledByOther(ContentRecord record)
    {
        if (record.ObtainPayload().EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            if (record.LoadPayload().StartIndex == record.PeekPayload().EndIndex)
            {
                RoomController.GetInstance2().SetWelcomeCameraActive(true);
            }
            else
            {
                RoomController.Instance.EnableWelcomeCamera(record.LoadPayload().StartIndex);
            }

            RoomController.GetInstance().PrepareRespawn();
        }

        RoomController.GetRoomInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(8));
    }

    public void ForwardPhaseStart()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// Ignores the request; no state or HUD changes.
    /// </summary>
    protected override void OnGameStateRequest(BindingPair pair)
    {

    }

    public void ForwardPhaseEnd()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// For the local actor, starts HideBuyButton as a coroutine on RoomController, so it runs on
    /// that MonoBehaviour and stops if that object is disabled or destroyed. ShowRoundStartUI then
    /// runs at once, before the coroutine's timed part.
    /// </summary>
    protected void OnBuyPhaseEnded(RecordRef record)
    {
        if (record.ReadId14().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance().StartCoroutine(RoomController.GetCurrentInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetRoomInstance().ShowRoundStartUI();
        }
    }

    /// <summary>
    /// The tag tests TeamDeathmatch but the winner branch tests FreeForAll, so the two choices can
    /// differ for the same mode. It ends with SetWelcomeCameraActive(false).
    /// </summary>
    public void ShowDefeatResults()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch ? "Waylay Dave" : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetWinnerPlayerByKillCount();
            RoomController.GetInstance2().RoomHud.DeclareFFAWinner(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
            SoundManager.Instance.PlayWinSound(winnerTeam);
            RoomController.GetInstance2().RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();
        if (RoomController.GetInstance3().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetRoomInstance().ourPlayer.gameObject);
        }
        RoomController.GetCurrentInstance().SetWelcomeCameraActive(false);
    }

    /// <summary>
    /// Reads the counter that SetKillTarget writes. Example: in FreeForAll, SetKillTarget(30)
    /// followed by GetKillTarget() returns 30.
    /// </summary>
    public int GetKillTarget()
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            return PlayerPrefsStore.FfaGameModeCount;
        }
        else
        {
            return PlayerPrefsStore.TdmGameModeCount;
        }
    }

    public override void StartGame()
    {

    }

    /// <summary>
    /// Local actor only. The HUD buttons are skipped in the tutorial, but
    /// CollectGarbageAndRestartScreenSize runs in both cases.
    /// </summary>
    protected void OnPlayerRevived(PayloadNode node)
    {
        if (node.CurrentPayload.Id == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsTutorialActive)
            {
                RoomController.GetRoomInstance().RoomHud.ActivateButtons(10, true);
            }

            RoomController.GetInstance2().CollectGarbageAndRestartScreenSize();
        }
    }

    public override void InitializeMode()
    {
        base.InitializeMode();
    }

    protected void OnRoundLoaded(BindingPair pair)
    {

    }

    /// <summary>
    /// The target of the delayedAction cache. It uses CreateBindingDeferred, the same builder
    /// SendRoundStartSignal uses immediately.
    /// </summary>
    private static void PublishDeferredRoundStart()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingDeferred(RoundPhase.RoundStart));
    }

    public void ForwardRestart()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// Identical to ScheduleDelayedRoundStart: it fills the shared delayedAction cache if empty and
    /// schedules it after DelayBetweenRounds.
    /// </summary>
    public void ScheduleRoundStartWithDelay()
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

    /// <summary>
    /// Refreshes the score panel with the team 0 and team 5 totals. The provider argument is not
    /// read.
    /// </summary>
    protected void OnScoreUpdated(ObjectProvider provider)
    {
        RoomController.GetInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(5));
    }

    public void ForwardCompletion()
    {
        base.DeinitializeMode();
    }

    /// <summary>
    /// Every path requires currentRespawnTime == -1. Under that, it is true when the local team is
    /// not 4 and A outnumbers B, or when the local team is 0 with equal counts and a winner other
    /// than 6. Example: team 1, A=3, B=2 with respawn -1 gives true; with respawn 5 it gives false.
    /// </summary>
    public bool CanSpawnTeamFour()
    {
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 4 && TeamACount > TeamBCount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 6)) && RoomController.Instance.currentRespawnTime == -1;
    }

    public void OnModeEnter(TeamSide side)
    {

    }

    public void OnRoundAbort()
    {

    }

    /// <summary>
    /// Matches the local actor through ReadId11. It hides the buy button after BuyButtonTime and
    /// activates the HUD at once.
    /// </summary>
    protected void OnBuyPhaseStarted(RecordRef record)
    {
        if (record.ReadId11().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.StartCoroutine(RoomController.GetInstance2().HideBuyButton(BuyButtonTime));
            RoomController.GetInstance().ActivateHUD();
        }
    }

    public void OnModeExit()
    {

    }

    /// <summary>
    /// Writes the same PlayerPrefsStore counters as SetKillTarget and the GameModeCount setter,
    /// chosen by whether the mode is FreeForAll.
    /// </summary>
    public void SetRoundLimit(int value)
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

    /// <summary>
    /// Calls base InitializeMode, not DeinitializeMode.
    /// </summary>
    public void ForwardShutdown()
    {
        base.InitializeMode();
    }

    /// <summary>
    /// Publishes the indexed RoundStart message immediately. ResetRound sends the same message only
    /// after DelayBetweenRounds.
    /// </summary>
    public override void BeginRound()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    /// <summary>
    /// Matches the local actor through PayloadCache().Id. The HUD buttons are skipped in the
    /// tutorial, while CollectGarbageAndRestartScreenSize runs in both cases.
    /// </summary>
    protected void OnPlayerLeft(PayloadNode node)
    {
        if (node.PayloadCache().Id == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsTutorialActive)
            {
                RoomController.GetInstance2().RoomHud.ActivateButtons(10, true);
            }

            RoomController.GetRoomInstance().CollectGarbageAndRestartScreenSize();
        }
    }

    protected void OnPhaseTransition(BindingPair pair)
    {

    }

    public void OnModeDeactivated(TeamSide side)
    {

    }

    /// <summary>
    /// The payload's EndIndex identifies the affected actor. Only the local player gets the button,
    /// camera and respawn steps, but the score panel for teams 1 and 2 is refreshed on every call.
    /// </summary>
    protected override void OnDamage(ContentRecord record)
    {
        if (record.Payload.EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.RoomHud.ActivateButtons(10, true);
            // Equal ids reset the welcome camera; otherwise the camera follows the actor in
            // StartIndex.
            if (record.Payload.StartIndex == record.Payload.EndIndex)
            {
                RoomController.Instance.ResetWelcomeCamera(true);
            }
            else
            {
                RoomController.Instance.FollowPlayer(record.Payload.StartIndex);
            }

            // Runs after the camera choice in both branches, so the respawn begins with the camera
            // already reset or following.
            RoomController.Instance.PrepareRespawn();
        }

        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    /// <summary>
    /// Shows the team 1 and team 2 totals, the same pair as OnDamage. The provider argument is
    /// ignored.
    /// </summary>
    protected override void OnRoundEvent(ObjectProvider provider)
    {
        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(2));
    }

    public void OnModeFrame(TeamSide side)
    {

    }

    /// <summary>
    /// Every path requires currentRespawnTime == -1. Under that, it is true when the local team is
    /// not 1 and B outnumbers A, or when the local team is 0 with equal counts and a winner other
    /// than 1. Example: team 2, A=1, B=3, respawn -1 gives true.
    /// </summary>
    public override bool IsRoundOver()
    {
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 1 && TeamBCount > TeamACount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 1)) && RoomController.Instance.currentRespawnTime == -1;
    }

    public void OnModeLateUpdate(TeamSide side)
    {

    }

    /// <summary>
    /// Publishes the indexed EnterRoom message at once; NotifyEnterRoom sends the same message.
    /// </summary>
    public void BroadcastEnterRoom()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.EnterRoom));
    }

    public override void SetPlayerTeam(TeamSide side)
    {

    }

    protected void OnPhaseEnded(BindingPair pair)
    {

    }

    public void NotifyEnterRoom()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.EnterRoom));
    }

    /// <summary>
    /// Mirrors IsRoundOver with team 2, A outnumbering B, and winner not 2, again gated on respawn
    /// time -1. Example: team 0, A=B=4, winner 1, respawn -1 gives true.
    /// </summary>
    public override bool IsRoundStarted()
    {
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 2 && TeamACount > TeamBCount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 2)) && RoomController.Instance.currentRespawnTime == -1;
    }

    /// <summary>
    /// Shows the team 0 and team 6 totals; the provider argument is not used.
    /// </summary>
    protected void OnKillScoreUpdated(ObjectProvider provider)
    {
        RoomController.GetInstance2().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(6));
    }

    protected void OnTeamRoundEnded(TokenNode token)
    {

    }

    /// <summary>
    /// Gated on respawn time -1. It is true when the local team is not 8 and A outnumbers B, or
    /// when the local team is 0 with equal counts and a winner other than 3.
    /// </summary>
    public bool CanSpawnTeamEight()
    {
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 8 && TeamACount > TeamBCount) || (GameNetworkManager.Instance.LocalPlayerTeam == 0 && TeamBCount == TeamACount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 3)) && RoomController.GetInstance3().currentRespawnTime == -1;
    }

    public void OnModeFixedUpdate(TeamSide side)
    {

    }

    /// <summary>
    /// Backed by PlayerPrefsStore, not by a field, so the value lives in that store and is shared
    /// with the kill-target and round-limit accessors. Changing the current mode between a set and
    /// a get reads the other counter.
    /// </summary>
    public override int GameModeCount
    {
        get
        {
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

    /// <summary>
    /// Follows EndRound's order with FreeForAll tests, but ends with ResetWelcomeCamera(false).
    /// </summary>
    public void ShowMatchSummary()
    {
        string modeTag = PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll ? "_ExposureCompensation" : string.Empty;
        ReportRoundEnd(modeTag);

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            string tempWinnerPlayer = PlayerStatManager.Instance.GetWinnerPlayerByKillCount();
            RoomController.GetRoomInstance().RoomHud.DeclareFFAWinner(tempWinnerPlayer);
        }
        else
        {
            int winnerTeam = PlayerStatManager.Instance.GetWinnerTeamByKillCount();
            SoundManager.Instance.PlayWinSound(winnerTeam);
            RoomController.GetCurrentInstance().RoomHud.UpdateImage_WinScreen(winnerTeam);
        }

        PlayerProfile.Instance.IncreaseTotalGamePlayed();
        if (RoomController.GetInstance().ourPlayer)
        {
            GameNetworkManager.Instance.DestroyInNetwork(RoomController.GetRoomInstance().ourPlayer.gameObject);
        }
        RoomController.GetInstance3().ResetWelcomeCamera(false);
    }

    /// <summary>
    /// Team-eight variant of the team-six shape with winner 1. currentRespawnTime == -1 alone
    /// returns true.
    /// </summary>
    public bool CanRespawnTeamEight()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 8 || TeamACount <= TeamBCount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 1) || RoomController.GetInstance().currentRespawnTime == -1;
    }

    public void ForwardRefresh()
    {
        base.InitializeMode();
    }

    protected override void OnPlayerSpawn(TokenNode token)
    {

    }

    /// <summary>
    /// Waits DelayBetweenRounds before publishing, like ResetRound, and shares the roundStartAction
    /// cache with it.
    /// </summary>
    public void ScheduleRoundStartNow()
    {
        InGameController inGameController = InGameController.Instance;
        if (roundStartAction == null)
        {
            roundStartAction = PublishRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, roundStartAction, DelayBetweenRounds);
    }

    /// <summary>
    /// In TeamDeathmatch, AWP and AK47 the buy panel is opened and its toggle button hidden.
    /// </summary>
    protected void ShowBuyMenuForRifleModes(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AWP || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47)
        {
            RoomController.GetRoomInstance().RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    public void OnRoundPaused()
    {

    }

    /// <summary>
    /// Same steps as OnBuyPhaseEnded, with the actor read through ReadId20.
    /// </summary>
    protected void OnBuyPhaseClosed(RecordRef record)
    {
        if (record.ReadId20().Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.StartCoroutine(RoomController.GetCurrentInstance().HideBuyButton(BuyButtonTime));
            RoomController.GetRoomInstance().ShowRoundStartUI();
        }
    }

    protected void OnPhaseStarted(BindingPair pair)
    {

    }

    /// <summary>
    /// Local actor only. The HUD buttons are skipped in the tutorial, while
    /// CollectGarbageAndLogStats runs in both cases.
    /// </summary>
    protected void OnPlayerRespawnRequested(PayloadNode node)
    {
        if (node.PayloadCache().Id == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsTutorialActive)
            {
                RoomController.GetInstance().RoomHud.ActivateButtons(10, true);
            }

            RoomController.GetInstance().CollectGarbageAndLogStats();
        }
    }

    /// <summary>
    /// In AK47, TUTORIAL and KNIFE the buy panel and its button are both shown.
    /// </summary>
    protected void ShowBuyMenuForWeaponModes(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.AK47 || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE)
        {
            RoomController.Instance.RoomHud.ChangeBuyPanelActivation(true);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(true);
        }
    }

    /// <summary>
    /// The respawn test sits inside the second group, so it cannot override the first. Example:
    /// team 2, B=3, A=2, respawn -1 makes the first group false, so the result is false.
    /// </summary>
    public bool CanRespawnTeamOne()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 1 || TeamBCount <= TeamACount) && (GameNetworkManager.Instance.LocalPlayerTeam != 0 || TeamBCount != TeamACount || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 1 || RoomController.GetInstance2().currentRespawnTime == -1);
    }

    /// <summary>
    /// A third scheduler identical to ScheduleDelayedRoundStart; it uses the same shared
    /// delayedAction cache.
    /// </summary>
    public void ScheduleRoundStartAfterDelay()
    {
        InGameController inGameController = InGameController.Instance;
        if (delayedAction == null)
        {
            delayedAction = PublishDeferredRoundStart;
        }

        DelayedActionRunner.MakeDelay(inGameController, delayedAction, DelayBetweenRounds);
    }

    /// <summary>
    /// Passes -20 and false to ActivateButtons. Equal ids call ResetWelcomeCamera(false), and other
    /// ids enable the welcome camera on StartIndex. The score panel shows teams 0 and 5 for every
    /// record.
    /// </summary>
    protected void OnPlayerSpectated(ContentRecord record)
    {
        if (record.LoadPayload().EndIndex == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.GetInstance3().RoomHud.ActivateButtons(-20, false);
            if (record.Payload.StartIndex == record.LoadPayload().EndIndex)
            {
                RoomController.GetCurrentInstance().ResetWelcomeCamera(false);
            }
            else
            {
                RoomController.GetInstance2().EnableWelcomeCamera(record.TakePayload().StartIndex);
            }

            RoomController.GetCurrentInstance().CollectGarbageAndLogStats();
        }

        RoomController.Instance.RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(0), PlayerStatManager.Instance.GetTeamTotalKillScore(5));
    }

    /// <summary>
    /// Sends the deferred-built RoundStart message at once, without the DelayBetweenRounds wait
    /// used by the schedulers.
    /// </summary>
    public void SendRoundStartSignal()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingDeferred(RoundPhase.RoundStart));
    }

    /// <summary>
    /// Reads the same counter as GetKillTarget and GameModeCount.
    /// </summary>
    public int GetRoundLimit()
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll)
        {
            return PlayerPrefsStore.FfaGameModeCount;
        }
        else
        {
            return PlayerPrefsStore.TdmGameModeCount;
        }
    }

    /// <summary>
    /// Keys on TeamDeathmatch, not FreeForAll. In TeamDeathmatch it reads FfaGameModeCount and in
    /// every other mode TdmGameModeCount. Example: in FreeForAll it returns TdmGameModeCount.
    /// </summary>
    public int GetRoundTimeLimit()
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            return PlayerPrefsStore.FfaGameModeCount;
        }
        else
        {
            return PlayerPrefsStore.TdmGameModeCount;
        }
    }

    /// <summary>
    /// Clears stats. Local teams 1 and 8 enter the spawn screen, and the score panel returns to 0
    /// and 0.
    /// </summary>
    public void ResetRoundScores()
    {
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.Instance.ourTeam == 1 || RoomController.GetInstance2().ourTeam == 8)
        {
            RoomController.Instance.EnterSpawnScreen(false);
        }

        RoomController.GetInstance3().RoomHud.UpdateRoundScorePanel(0, 0);
    }

    /// <summary>
    /// Calls base InitializeMode.
    /// </summary>
    public void ForwardEnd()
    {
        base.InitializeMode();
    }

    /// <summary>
    /// Local actor only. It starts the timed HideBuyButton coroutine on RoomController and
    /// activates the HUD at once.
    /// </summary>
    protected override void OnTeamChange(RecordRef record)
    {
        if (record.Id.Value == GameNetworkManager.Instance.LocalActorId)
        {
            RoomController.Instance.StartCoroutine(RoomController.Instance.HideBuyButton(BuyButtonTime));
            RoomController.Instance.ActivateHUD();
        }
    }

    /// <summary>
    /// Same TeamDeathmatch keying as GetRoundTimeLimit, so a value set here is read back there in
    /// the same mode.
    /// </summary>
    public void SetRoundTimeLimit(int value)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            PlayerPrefsStore.FfaGameModeCount = value;
        }
        else
        {
            PlayerPrefsStore.TdmGameModeCount = value;
        }
    }

    public void OnMatchReset()
    {

    }

    public void OnModeSuspended(TeamSide side)
    {

    }

    /// <summary>
    /// Passes -71 to ActivateButtons outside the tutorial. CollectGarbageAndLogStats runs for the
    /// local actor either way.
    /// </summary>
    protected void OnPlayerReconnected(PayloadNode node)
    {
        if (node.CurrentPayload.Id == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsTutorialActive)
            {
                RoomController.GetRoomInstance().RoomHud.ActivateButtons(-71, true);
            }

            RoomController.GetRoomInstance().CollectGarbageAndLogStats();
        }
    }

    /// <summary>
    /// In DEFUSE, KNIFE and TeamDeathmatch the buy panel is closed but its button is shown.
    /// </summary>
    protected void ShowBuyMenuForDefuseModes(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.DEFUSE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch)
        {
            RoomController.GetInstance().RoomHud.ChangeBuyPanelActivation(false);
            RoomController.GetInstance3().RoomHud.buyMenuButton.SetActive(true);
        }
    }

    protected void OnPhaseChanged(BindingPair pair)
    {

    }

    /// <summary>
    /// Publishes the indexed RoundStart message immediately, the same as BeginRound.
    /// </summary>
    public void SendRoundStartEvent()
    {
        MessageBus.Publish<BindingPair>(BindingPair.CreateBindingIndexed(RoundPhase.RoundStart));
    }

    /// <summary>
    /// Passes the team 1 total first and the team 0 total second.
    /// </summary>
    protected void OnRoundScoreChanged(ObjectProvider provider)
    {
        RoomController.GetRoomInstance().RoomHud.UpdateRoundScorePanel(PlayerStatManager.Instance.GetTeamTotalKillScore(1), PlayerStatManager.Instance.GetTeamTotalKillScore(0));
    }

    /// <summary>
    /// In TeamDeathmatch and TUTORIAL both the buy panel and its button are hidden.
    /// </summary>
    protected void HideBuyMenuForTutorial(PositionNode node)
    {
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TUTORIAL)
        {
            RoomController.GetInstance2().RoomHud.ChangeBuyPanelActivation(false);
            RoomController.GetCurrentInstance().RoomHud.buyMenuButton.SetActive(false);
        }
    }

    /// <summary>
    /// Outside the tutorial, calls ActivateButtons(2, false) for the local actor.
    /// CollectGarbageAndLogStats runs in both cases.
    /// </summary>
    protected void OnPlayerSpawnRequested(PayloadNode node)
    {
        if (node.PayloadCache().Id == GameNetworkManager.Instance.LocalActorId)
        {
            if (!PlayerPrefsStore.IsTutorialActive)
            {
                RoomController.GetInstance().RoomHud.ActivateButtons(2, false);
            }

            RoomController.GetRoomInstance().CollectGarbageAndLogStats();
        }
    }

    public void OnModeDestroyed()
    {

    }

    /// <summary>
    /// Clears stats, calls DoSpawn(false) only for local teams 1 or 2, and zeroes the score panel.
    /// </summary>
    public override void DisableRoomSpawning()
    {
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.Instance.ourTeam == 1 || RoomController.Instance.ourTeam == 2)
        {
            RoomController.Instance.DoSpawn(false);
        }

        RoomController.Instance.RoomHud.UpdateRoundScorePanel(0, 0);
    }

    /// <summary>
    /// Clears stats and calls DoSpawn(false) when either ourTeam read is 0 or 7. The score panel is
    /// then set to 0 and 0.
    /// </summary>
    public void ResetAndSpawnTeamZero()
    {
        PlayerStatManager.Instance.ResetAll();
        if (RoomController.GetInstance3().ourTeam == 0 || RoomController.GetRoomInstance().ourTeam == 7)
        {
            RoomController.Instance.DoSpawn(false);
        }

        RoomController.GetInstance2().RoomHud.UpdateRoundScorePanel(0, 0);
    }
}
