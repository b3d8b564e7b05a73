/*
 * Runs the round lifecycle of a match: at Awake it picks one of the serialized game mode
 * components from the stored mode, then answers round-phase messages on the MessageBus by updating
 * the HUD and calling into that mode. With IsMasterActive the client writes the ReferenceTime and
 * GameState sync values, and other clients read them back at Start to rejoin the current phase.
 * Each fixed step the mode's StartGame runs and a countdown measured from ReferenceTime is
 * redrawn, ending the round through GameNetworkManager when it runs out. A coroutine counts down
 * the freeze period at round start, and the RoundWasStarting flag covers a freeze that ends before
 * the phase reaches RoundStart. At round end the master also moves players to even out team sizes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class InGameController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake to the controller that woke most recently, and not cleared in OnDestroy.
	/// </summary>
	static public InGameController Instance;

    /// <summary>
    /// Only the component matching the stored mode is used, and a mode with no case in Awake falls
    /// back to BasicGameMode.
    /// </summary>
    [SerializeField]
    public GameModeBase BasicGameMode, DefuseGameMode, AK47GameMode, AWPGameMode, KnifeGameMode, AIGameMode, TutorialGameMode;
    private GameModeBase mCurrrentGameModeBase;
    /// <summary>
    /// Seconds left in the round, recomputed only while Playing and not stopped; otherwise it keeps
    /// its last value.
    /// </summary>
    private float mRoundTimeRemaining;
    /// <summary>
    /// Set by StopRoundTimer and cleared only in SetRoundStart.
    /// </summary>
    private bool mRoundTimerStopped;
    private string mTimeText;
    private float mSeconds;
    private float mMinutes;
    private float mFreezeStartTime;
    private ExitGames.Client.Photon.Hashtable customPlayerProperties = new ExitGames.Client.Photon.Hashtable();

	/// <summary>
	/// mLastTime holds the last minutes value drawn and mSec the last seconds value. Both start at
	/// positive infinity, so the first computed time is always smaller and gets drawn; SetRoundEnd
	/// puts them back to infinity.
	/// </summary>
	private float mLastTime = float.PositiveInfinity;
    private float mSec = float.PositiveInfinity;

    /// <summary>
    /// Freezes the countdown until the next SetRoundStart, leaving the HUD on its last text, or on
    /// a red ∞ when showInfinity is true.
    /// </summary>
    public void StopRoundTimer(bool showInfinity = false)
    {
        mRoundTimerStopped = true;
        if (showInfinity)
        {
            RoomController.Instance.RoomHud.UpdateText_RoundTime("∞", Color.red);
        }
    }

    /// <summary>
    /// The payload is ignored, so any ObjectProvider message opens the team selection panel.
    /// </summary>
    private void OnRoomGUIState(ObjectProvider info)
    {
        RoomController.Instance.RoomHud.ChangeTeamSelectionPanelActivation(true);
    }


    private void Awake()
    {
        Instance = this;

		switch (PlayerPrefsStore.CurrentGameMode.gameMode)
		{
			case GameMode2.DEFUSE:
				mCurrrentGameModeBase = DefuseGameMode;
				break;
            case GameMode2.AK47:
                mCurrrentGameModeBase = AK47GameMode;
                break;
            case GameMode2.AWP:
                mCurrrentGameModeBase = AWPGameMode;
                break;
            case GameMode2.KNIFE:
                mCurrrentGameModeBase = KnifeGameMode;
                break;
            case GameMode2.AiPractice:
				mCurrrentGameModeBase = AIGameMode;
				break;
			case GameMode2.TUTORIAL:
				mCurrrentGameModeBase = TutorialGameMode;
				break;
			default:
				mCurrrentGameModeBase = BasicGameMode;
				break;
		}

		// The mode chosen here stays the same object until OnDestroy deinitializes it.
		CurrentGameMode.InitializeMode();


        MessageBus.Subscribe<ObjectProvider>(OnRoomGUIState);
        MessageBus.Subscribe<BindingPair>(OnGameStateChange);
	}

    private void OnDestroy()
    {
        CurrentGameMode.DeinitializeMode();

        MessageBus.Unsubscribe<ObjectProvider>(OnRoomGUIState);
        MessageBus.Unsubscribe<BindingPair>(OnGameStateChange);

        // Resetting to NULL means a later Awake with no new selection hits the default case and
        // uses BasicGameMode.
        PlayerPrefsStore.CurrentGameMode.gameMode = GameMode2.NULL;
    }

	void Start()
    {
        // With IsMasterActive, this client writes the shared ReferenceTime and GameState. Otherwise
        // it reads them back and replays the stored phase.
        if (GameNetworkManager.Instance.IsMasterActive)
        {
            // Enter this gamestate
            ReferenceTime = (float)GameNetworkManager.Instance.ServerTime;
            PlayerPrefsStore.CurrentRoundPhase = RoundPhase.EnterRoom;
            GameNetworkManager.Instance.ClearSync();
            GameNetworkManager.Instance.SetSyncValue("ReferenceTime", (float)GameNetworkManager.Instance.ServerTime);
            GameNetworkManager.Instance.SetSyncValue("GameState", 0f);
            GameNetworkManager.Instance.StartSync();
            MessageBus.Publish(BindingPair.CreateBindingIndexed(RoundPhase.EnterRoom));
        }
        else
        {
            // Non-master clients adopt the master's ReferenceTime and replay its phase, casting
            // the stored float GameState back to a RoundPhase.
            ReferenceTime = GameNetworkManager.Instance.GetSyncValue("ReferenceTime");
            MessageBus.Publish(BindingPair.CreateBindingIndexed((RoundPhase)(int)GameNetworkManager.Instance.GetSyncValue("GameState")));
        }
    }

    private void FixedUpdate()
    {
        // Called on every fixed step, so any run-once behaviour has to be guarded inside the mode.
        CurrentGameMode.StartGame();
        UpdateRoundTimer();
    }

    void UpdateRoundTimer()
    {
        // The round clock is not updated at all during the tutorial.
        if (PlayerPrefsStore.IsTutorialActive)
        {
            return;
        }

        if (PlayerPrefsStore.CurrentRoundPhase == RoundPhase.Playing && !mRoundTimerStopped)
        {
            // Elapsed server time is rounded to tenths of a second. With RoundDuration 120 and
            // 5.04 s elapsed, 120 − 5.0 = 115, and the ceiling of 115 gives 55 seconds and 1
            // minute.
            mRoundTimeRemaining = CurrentGameMode.RoundDuration - Mathf.Round(((float)GameNetworkManager.Instance.ServerTime - ReferenceTime) * 10.0f) / 10.0f;
            mSeconds = Mathf.FloorToInt(Mathf.CeilToInt(mRoundTimeRemaining) % 60);
            mMinutes = Mathf.FloorToInt(Mathf.CeilToInt(mRoundTimeRemaining) / 60 % 60);

            // The HUD is redrawn only when the seconds or minutes fall below the values last
            // drawn, or when the last minute was 0 and the seconds rose by more than 2. At a
            // minute rollover such as 1:00 to 0:59 the drop in minutes triggers the redraw.
            if (mSeconds < mSec || mMinutes < mLastTime || mLastTime == 0f && mSeconds - 2f > mSec)
            {
                mSec = mSeconds;
                mLastTime = mMinutes;

                // Seconds from 0 to 9 get a leading zero, so 65 s remaining shows as 1:05.
                if (mSec <= 9f)
                {
                    mTimeText = mLastTime + ":0" + mSec;
                }
                else
                {
                    mTimeText = mLastTime + ":" + mSec;
                }

                RoomController.Instance.RoomHud.UpdateText_RoundTime(mTimeText, Color.white);
            }

            // The server-time and ReferenceTime checks keep the round from ending before a time
            // base has been set.
            if (mRoundTimeRemaining < 1f && GameNetworkManager.Instance.ServerTime > 0d && ReferenceTime > 0f)
            {
                GameNetworkManager.Instance.EndRound(TeamSide.None);
            }
        }
    }

    void OnGameStateChange(BindingPair info)
    {
        if (GameNetworkManager.Instance.IsMasterActive)
        {
            GameNetworkManager.Instance.ClearSync();
            // The master publishes the stored CurrentRoundPhase, not info.Second, so that value
            // must already be up to date when this handler runs.
            GameNetworkManager.Instance.SetSyncValue("GameState", (int)PlayerPrefsStore.CurrentRoundPhase);
            GameNetworkManager.Instance.StartSync();
        }

		switch (info.Second)
		{
			case RoundPhase.EnterRoom:
                SetEnterRoom();
				break;

			case RoundPhase.RoundStart:
				SetRoundStart();
				break;

			case RoundPhase.RoundEnd:
                SetRoundEnd();
				break;

			case RoundPhase.GameEnd:
                SetGameEnd();
				break;

			case RoundPhase.Playing:
				// Restarting ReferenceTime here makes the round countdown measure from the start
				// of Playing, not from room entry.
				if (GameNetworkManager.Instance.IsMasterActive)
				{
					GameNetworkManager.Instance.ClearSync();
					ReferenceTime = (float)GameNetworkManager.Instance.ServerTime;
					GameNetworkManager.Instance.SetSyncValue("ReferenceTime", ReferenceTime);
					GameNetworkManager.Instance.StartSync();
				}
				break;
		}
    }

    private void SetEnterRoom()
    {
        RoomController.Instance.RoomHud.UpdateText_RoundTime(" ∆ ", Color.green);
		CurrentGameMode.BeginRound();
    }

    private void SetRoundStart()
    {
        mRoundTimerStopped = false;

        if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TUTORIAL)
        {
            // Restore Screen Objects
            RoomController.Instance.RoomHud.UpdateImage_WinScreen(0);
        }

        CurrentGameMode.DisableRoomSpawning();

        // With a freeze period, input buttons 0, 1, 2 and 11 stay off until the freeze ends.
        // Without one, the phase moves straight on to Playing.
        if (CurrentGameMode.FreezeTime > 0)
        {
            RoomController.Instance.RoomHud.UpdateText_RoundTime(" ∆ ", Color.green);

            RoomController.Instance.RoomHud.ActivateButtons(0, false);
            RoomController.Instance.RoomHud.ActivateButtons(1, false);
            RoomController.Instance.RoomHud.ActivateButtons(2, false);
            RoomController.Instance.RoomHud.ActivateButtons(11, false);

            GameNetworkManager.Instance.FreezeStart((float)GameNetworkManager.Instance.ServerTime);

            if (GameNetworkManager.Instance.IsMasterActive)
            {
                customPlayerProperties.Clear();
                GameNetworkManager.Instance.ClearSync();
                GameNetworkManager.Instance.SetSyncValue("GameState", 2f);
                GameNetworkManager.Instance.StartSync();
			}
			else if (RoundWasStarting)
			{
                if (Inventory.Instance.CurrentWeapon != null && Inventory.Instance.CurrentWeapon.SlotType != WeaponSlot.Special) RoomController.Instance.RoomHud.ActivateButtons(0, true);
				RoomController.Instance.RoomHud.ActivateButtons(1, true);
				RoomController.Instance.RoomHud.ActivateButtons(2, true);

				RoomController.Instance.RoomHud.ActivateButtons(11, true);

				RoomController.Instance.RoomHud.ChangeFreezeTimerActivation(false);

				// Change to PLAYING phase, with is equal to ROUND START Part II
				MessageBus.Publish(BindingPair.CreateBindingIndexed(RoundPhase.Playing));

				RoundWasStarting = false;
			}
        }
		else
		{
			MessageBus.Publish(BindingPair.CreateBindingIndexed(RoundPhase.Playing));
		}
    }

    /// <summary>
    /// Records the freeze start in server time, which ServerClientTimeDeltaSeconds measures
    /// against, and starts the visible countdown.
    /// </summary>
    public void FreezeStart(float startTimeExpressedInServerTime)
    {
        mFreezeStartTime = startTimeExpressedInServerTime;
        RoomController.Instance.RoomHud.ChangeFreezeTimerActivation(true);
        StartCoroutine(TimeCountDownCoroutine());
    }
    IEnumerator TimeCountDownCoroutine()
    {
        // Ticks once per second. With FreezeTime 5 and 1.2 s elapsed it shows 5 − 1 = 4, and it
        // exits once the elapsed time reaches FreezeTime.
        while (ServerClientTimeDeltaSeconds < CurrentGameMode.FreezeTime)
        {
            RoomController.Instance.RoomHud.UpdateFreezeTimerText((CurrentGameMode.FreezeTime - Mathf.RoundToInt(ServerClientTimeDeltaSeconds)).ToString());
            yield return new WaitForSeconds(1.0f);
        }

        OnFreezeEnded();
    }

    /// <summary>
    /// Button 0 is enabled only when a weapon is held and it is not in the Special slot. If the
    /// phase is not yet RoundStart, the work is deferred through RoundWasStarting.
    /// </summary>
    private void OnFreezeEnded()
    {
        if (PlayerPrefsStore.CurrentRoundPhase == RoundPhase.RoundStart)
        {
            if (Inventory.Instance.CurrentWeapon != null && Inventory.Instance.CurrentWeapon.SlotType != WeaponSlot.Special) RoomController.Instance.RoomHud.ActivateButtons(0, true);
            RoomController.Instance.RoomHud.ActivateButtons(1, true);
            RoomController.Instance.RoomHud.ActivateButtons(2, true);
            RoomController.Instance.RoomHud.ActivateButtons(11, true);

            RoomController.Instance.RoomHud.ChangeFreezeTimerActivation(false);

            MessageBus.Publish(BindingPair.CreateBindingIndexed(RoundPhase.Playing));
        }
        else
        {
            RoundWasStarting = true;
        }
    }

    void SetRoundEnd()
    {
        // Back to infinity so the first tick of the next round always redraws the clock.
        mSec = float.PositiveInfinity;
        mLastTime = float.PositiveInfinity;

        RoomController.Instance.RoomHud.SetSpawnButtonActivity(false);
        RoomController.Instance.RoomHud.pausePanel.SetActive(false);
        RoomController.Instance.RoomHud.ChangeBuyPanelActivation(false);
        CrossHair.Instance.ChangeCrossHairActivation(false);
        RoomController.Instance.ResetKillSay();

        CurrentGameMode.EndRound();

        // Disables buttons 0 through 12 inclusive, 13 in all.
        for (int i = 0; i <= 12; i++)
        {
            RoomController.Instance.RoomHud.ActivateButtons(i, false);
        }

        // Teams are rebalanced after the mode's EndRound and before ResetRound.
        BalanceTeams();

        CurrentGameMode.ResetRound();
    }

    /// <summary>
    /// On GameEnd the mode's OnRoundStarted is called, not a dedicated end-of-game method.
    /// </summary>
    void SetGameEnd()
	{
		CurrentGameMode.OnRoundStarted();
	}

    /// <summary>
    /// Master only, and skipped in FreeForAll and the tutorial. Half the size gap, rounded down, is
    /// moved: blue 6 and red 2 gives a gap of 4, so 2 blue players move; a gap of 1 moves no one.
    /// </summary>
    void BalanceTeams()
    {
        if (GameNetworkManager.Instance.IsMasterActive && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.FreeForAll && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TUTORIAL)
        {
            List<PlayerStats> players;
            int blueCount = PlayerStatManager.Instance.GetTeamPlayers(TeamSide.BlueTeam).Count;
            int redCount = PlayerStatManager.Instance.GetTeamPlayers(TeamSide.RedTeam).Count;
            int difference = Mathf.Abs(blueCount - redCount);

            if (difference >= 2)
            {
                int playersToMove = difference / 2;

                if (blueCount > redCount)
                {
                    players = PlayerStatManager.Instance.GetOrderedTeamPlayers(TeamSide.BlueTeam);
                    for (int i = 1; i <= playersToMove; i++)
                    {
                        // Takes players from the end of the ordered list, so with playersToMove 2
                        // the last two entries switch teams.
                        GameNetworkManager.Instance.ForceTeamChange(players[players.Count - i].ActorId, TeamSide.RedTeam);
                    }
                }
                else
                {
                    players = PlayerStatManager.Instance.GetOrderedTeamPlayers(TeamSide.RedTeam);
                    for (int i = 1; i <= playersToMove; i++)
                    {
                        GameNetworkManager.Instance.ForceTeamChange(players[players.Count - i].ActorId, TeamSide.BlueTeam);
                    }
                }
            }
        }
    }

	#region Properties
	/// <summary>
	/// Set by OnFreezeEnded when the freeze ends outside RoundStart, and consumed and cleared by
	/// SetRoundStart.
	/// </summary>
	private bool RoundWasStarting = false;

    public float RoundTimeRemaining { get { return mRoundTimeRemaining; } }

    public float GetRoundTimeRemaining()
    {
        return mRoundTimeRemaining;
    }

    public float ReferenceTime { get; set; }

    /// <summary>
    /// Seconds since the freeze start, rounded to tenths, so 3.46 s reads as 3.5.
    /// </summary>
    float ServerClientTimeDeltaSeconds { get { return Mathf.Round(((float)GameNetworkManager.Instance.ServerTime - mFreezeStartTime) * 10.0f) / 10.0f; } }

    /// <summary>
    /// Runs the action after the delay, as a coroutine on this controller.
    /// </summary>
    public void Invoke2(System.Action action, float delay)
    {
        DelayedActionRunner.DelayAction(this, action, delay);
    }

    /// <summary>
    /// Returns the same value as CurrentGameMode.
    /// </summary>
    public GameModeBase GetActiveGameMode()
    {
        return mCurrrentGameModeBase;
    }

	public GameModeBase CurrentGameMode { get { return mCurrrentGameModeBase; } }
	#endregion
}
