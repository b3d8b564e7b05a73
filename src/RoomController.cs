/*
 * Runs the local player's side of a match room: it spawns or moves the networked player at team
 * spawn points, switches HUD buttons for round start and end, drives hit-direction indicators and
 * kill-say texts, handles team joins, and leaves the room for scene 1. JoinedTeam stores ourTeam
 * and publishes the assignment. DoSpawn then checks ourTeam and calls SpawnPlayer, which creates
 * the player once and afterwards only moves it. The fields ourPlayer, ourTeam and
 * currentRespawnTime are shared by the spawn path, the team checks and the kill-say methods. The
 * hit-fade fields are written here and handed to FadeOutHitDetector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class RoomController : MonoBehaviour
{
    #region variable

    /// <summary>
    /// Backing field for the static Instance property; GetInstance3 returns the same reference.
    /// </summary>
    private static RoomController Instance2;

    public GameObject playerPrefab;
    public Camera welcomeCamera;

    [HideInInspector]
    public Transform tutorialSpawnPoint;
    [HideInInspector]
    public PlayerNetwork ourPlayer;

    private string cachedNotice;

    public Transform welcomeCameraTransform;

    /// <summary>
    /// ResetWelcomeCamera puts the welcome camera back to this position, and to DefaultCamRot, on
    /// every call.
    /// </summary>
    [HideInInspector]
    public Vector3 DefaultCamPos;
    [HideInInspector]
    public Quaternion DefaultCamRot;
    /// <summary>
    /// DoHitDetector sets this to 1 and ShowHitIndicator sets it to 1410, in both cases before a
    /// fade coroutine may be started.
    /// </summary>
    [HideInInspector]
    public float redScreenFade;
    [HideInInspector]
    public float hitTopFade;
    [HideInInspector]
    public float hitBottomFade;
    [HideInInspector]
    public float hitLeftFade;
    [HideInInspector]
    public float hitRightFade;
    /// <summary>
    /// While this is true, both hit methods only overwrite the fade values and start no further
    /// coroutine.
    /// </summary>
    [HideInInspector]
    public bool doingHitDetector;

    [HideInInspector]
    public bool colorC4;
    [HideInInspector]
    public bool colorDiffuse;

    [HideInInspector]
    public int timeToShield;

    [HideInInspector]
    public GameMode currentGameMode;
    [HideInInspector]
    public GameMode[] gameModes;

    [HideInInspector]
    public int totalCash;
    [HideInInspector]
    public int totalRewardCash;

    [HideInInspector]
    public RoomUI RoomHud;
    [HideInInspector]
    public MultiplayerChat Chat;
    [HideInInspector]
    public Scoreboard ScoreboardPanel;
    [HideInInspector]
    public BuyMenu BuyMenuPanel;
    [HideInInspector]
    public DefuseUI DefuseUI;

    public FPSMouseLook cameraMouseLook;

    [HideInInspector]
    public bool IsTutorialRoom;

    /// <summary>
    /// Holds the last actor-and-team pair built and published by JoinedTeam.
    /// </summary>
    private KindedId teamAssignment;

    private float distanceToSpawn;

    private static Func<SpawnPoint, bool> NotOverlappedFilter;
    private static Predicate<SpawnPoint> FreeForAllSpawnFilter;
    private static Predicate<SpawnPoint> IsClearOfOverlapPredicate;
    private static Func<SpawnPoint, int> EnemyCountKey;
    private static Func<SpawnPoint, int> EnemyOrderKey;
    private static Func<SpawnPoint, int> FriendOrderKey;

    #endregion variable
    #region propery

    public static RoomController Instance
    {
        get
        {
            return Instance2;
        }
        set
        {
            Instance2 = value;
        }
    }
    /// <summary>
    /// Red team size from PlayerStatManager; CanJoinOtherTeam and CanRespawnAsRed compare it
    /// against other team counts.
    /// </summary>
    private int RedTeamCount
    {
        get
        {
            return PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.RedTeam);
        }
    }

    #endregion propery

    #region method

    /// <summary>
    /// Reads the local team from PlayerStatManager by LocalActorId, not from ourTeam, so the two
    /// must agree for a spawn to happen. Whatever the branch, currentRespawnTime ends at -1.
    /// </summary>
    private void SpawnPlayer(bool useAssignedPoint = false)
    {
        int num = (int)PlayerStatManager.Instance.Find(GameNetworkManager.Instance.LocalActorId).PlayerTeamValue;

        // Only team values 1 and 2 get a body; any other value shows the welcome camera and
        // detaches mouse look instead.
        if (num == 1 || num == 2)
        {
            Transform transform;

            // A fixed slot is indexed by LocalTeamPosition, so that value must be a valid index
            // into the chosen list. BlueTeam uses teamASpawnPoints and every other team uses
            // teamBSpawnPoints.
            if (useAssignedPoint)
            {
                if (PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue == TeamSide.BlueTeam)
                {
                    transform = teamASpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
                }
                else
                {
                    transform = teamBSpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
                }
            }
            else
            {
                transform = PickSpawnPoint(num);
            }

            // The first spawn creates the networked player, sets its health to 100 and starts
            // SpawnProtectionRoutine. Later spawns reuse the same object, moving it and calling
            // OnPlayerSpawn, so that setup runs only once per player object.
            if (ourPlayer == null)
            {
                ourPlayer = GameNetworkManager.Instance.InstantiateInNetwork(playerPrefab, transform.position, transform.rotation).GetComponent<PlayerNetwork>();
                PlayerStatManager.Instance.Find(GameNetworkManager.Instance.LocalActorId).SetHealth(100);

                StartCoroutine(SpawnProtectionRoutine());
            }
            else
            {
                ourPlayer.gameObject.transform.position = transform.position;
                ourPlayer.gameObject.transform.rotation = transform.rotation;

                GC.Collect();
                ourPlayer.OnPlayerSpawn();
            }

            // Runs after both the create path and the move path, so the death screen is hidden on
            // every successful spawn.
            HideDeathScreen();
        }
        else
        {
            ResetWelcomeCamera(true);
            cameraMouseLook.AssignTarget(null);
            num = 0;
        }

        // The team checks below compare currentRespawnTime with -1, so they see the state this
        // line leaves behind.
        currentRespawnTime = -1;
    }

    /// <summary>
    /// The tutorial gets a fixed button set. Otherwise a base set is applied, then extra toggles
    /// follow.
    /// </summary>
    public void ShowRoundStartUI()
    {
        if (IsTutorialRoom)
        {
            RoomHud.ActivateButtons(1, false);
            RoomHud.ActivateButtons(0, true);
            RoomHud.ActivateButtons(3, true);
            RoomHud.ActivateButtons(2, false);
            RoomHud.ActivateButtons(-114, false);
            RoomHud.ActivateButtons(-45, false);
        }
        else
        {
            RoomHud.ActivateButtons(2, true);
            RoomHud.ActivateButtons(0, true);
            RoomHud.ActivateButtons(0, false);
            RoomHud.ActivateButtons(-70, true);
            RoomHud.ActivateButtons(97, true);
            RoomHud.ActivateButtons(50, false);

            // Extra toggles apply only while more time remains than the freeze time. With 115
            // remaining and a freeze time of 5 they apply; with 3 remaining they are skipped.
            if (InGameController.Instance.GetRoundTimeRemaining() > InGameController.Instance.CurrentGameMode.FreezeTime)
            {
                RoomHud.ActivateButtons(1, false);
                RoomHud.ActivateButtons(0, true);
                RoomHud.ActivateButtons(6, false);
                RoomHud.ActivateButtons(22, true);
            }
        }
    }

    /// <summary>
    /// Returns MainRoutine's enumerator without running it; it only advances once passed to
    /// StartCoroutine.
    /// </summary>
    private IEnumerator RespawnTimerRoutine()
    {
        return MainRoutine();
    }

    /// <summary>
    /// Each Measurement message then starts DelayedFadeRoutine, using the message's Magnitude as
    /// the delay.
    /// </summary>
    private void OnEnable()
    {
        MessageBus.Subscribe<Measurement>(new Action<Measurement>(OnFadeEvent));
    }

    /// <summary>
    /// Same pattern as ShowRoundStartUI, but reads the time through RoundTimeRemaining and the mode
    /// through GetActiveGameMode.
    /// </summary>
    public void ShowRoundEndUI()
    {
        if (IsTutorialRoom)
        {
            RoomHud.ActivateButtons(0, true);
            RoomHud.ActivateButtons(1, false);
            RoomHud.ActivateButtons(3, true);
            RoomHud.ActivateButtons(0, true);
            RoomHud.ActivateButtons(95, true);
            RoomHud.ActivateButtons(-98, false);
        }
        else
        {
            RoomHud.ActivateButtons(4, false);
            RoomHud.ActivateButtons(0, true);
            RoomHud.ActivateButtons(2, true);
            RoomHud.ActivateButtons(43, true);
            RoomHud.ActivateButtons(77, false);
            RoomHud.ActivateButtons(-120, true);

            if (InGameController.Instance.RoundTimeRemaining > InGameController.Instance.GetActiveGameMode().FreezeTime)
            {
                RoomHud.ActivateButtons(0, false);
                RoomHud.ActivateButtons(1, true);
                RoomHud.ActivateButtons(4, false);
                RoomHud.ActivateButtons(-5, false);
            }
        }
    }

    private IEnumerator HitFadeRoutine()
    {
        return FadeOutHitDetector();
    }

    /// <summary>
    /// The interstitial is shown only when it is ready and ActivePreset is not None. Scene 1 is
    /// loaded in every case.
    /// </summary>
    private void ExitRoomToMenu()
    {
        if (UnityAdManager.Instance.IsUnityInterstitialReady() && PlayerPrefsStore.ActivePreset != KeepAliveMode.None)
        {
            UnityAdManager.Instance.UnityAds_ShowInterstitial();
        }

        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Unity does not call a method by this name on its own, so the unsubscription happens only
    /// when code calls it.
    /// </summary>
    private void OnDisable2()
    {
        MessageBus.Unsubscribe<Measurement>(new Action<Measurement>(HandleMatchEvent));
    }

    private int FifthTeamPlayerCount()
    {
        return PlayerStatManager.Instance.GetSelectedTeamPlayerCount((TeamSide)5);
    }

    /// <summary>
    /// Returns true whenever currentRespawnTime is -1. Otherwise two conditions must both hold: the
    /// local team is 1 or Blue has no more players than the selected None team; and the local team
    /// is not 0, or the team-5 count differs from the None count, or the kill-count winner is None.
    /// Example: team 0, Blue 2, None-selected 3, team-5 count 1, None count 1, a winner exists,
    /// respawn time 5. The first condition holds (2 ≤ 3) but the second fails, so the result is
    /// false.
    /// </summary>
    public bool CanRespawnAsBlue()
    {
        return ((GameNetworkManager.Instance.LocalPlayerTeam == 1
            || BlueTeamCount() <= GetSelectedNoneTeamCount())
            && (GameNetworkManager.Instance.LocalPlayerTeam != 0
            || FifthTeamPlayerCount() != GetNoneTeamPlayerCount()
            || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == (int)TeamSide.None))
            || currentRespawnTime == -1;
    }

    /// <summary>
    /// Registers HandleRoundEvent for Measurement messages, the same subscription
    /// SubscribeTeamChangeEvent makes.
    /// </summary>
    private void SubscribeTeamJoinEvent()
    {
        MessageBus.Subscribe<Measurement>(new Action<Measurement>(HandleRoundEvent));
    }

    /// <summary>
    /// A None team reads teamASpawnPoints and any other team reads teamBSpawnPoints, at index
    /// LocalTeamPosition. GetRespawnTransform makes the same choice.
    /// </summary>
    public Transform GetAssignedSpawnTransform()
    {
        if (PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue == TeamSide.None)
        {
            return teamASpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
        }

        return teamBSpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
    }

    /// <summary>
    /// Filter used with the spawn-point lists; true only for exactly one nearby enemy.
    /// </summary>
    private static bool HasOneNearbyEnemy(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies == 1;
    }

    /// <summary>
    /// Wraps LeaveRoomAfter(delay), as do DelayedFadeRoutine and ScreenFadeRoutine.
    /// </summary>
    private IEnumerator FadeOutRoutine(float delay)
    {
        return LeaveRoomAfter(delay);
    }

    /// <summary>
    /// Values from 2 to 7 set only a matching side: 2 sets right, 6 bottom and 7 left. Values 3 to
    /// 5 set no side, so only redScreenFade changes. Any value outside 2 to 7 sets all four sides.
    /// Example: direction 6 sets hitBottomFade to 711 and redScreenFade to 1410; direction 9 sets
    /// all four sides.
    /// </summary>
    public void ShowHitIndicator(int direction)
    {
        if (direction > 1 && direction < 8)
        {
            if (direction == 0)
            {
                hitTopFade = 936f;
            }

            if (direction == 6)
            {
                hitBottomFade = 711f;
            }

            if (direction == 7)
            {
                hitLeftFade = 980f;
            }

            if (direction == 2)
            {
                hitRightFade = 1435f;
            }
        }
        else
        {
            hitTopFade = 758f;
            hitBottomFade = 720f;
            hitLeftFade = 284f;
            hitRightFade = 1072f;
        }

        redScreenFade = 1410f;

        if (!doingHitDetector)
        {
            StartCoroutine(HitFadeRoutine());
        }
    }

    /// <summary>
    /// True when the point is not overlapped; IsUnoccupiedSpawn performs the same test.
    /// </summary>
    private static bool IsFreeSpawnPoint(SpawnPoint spawnPoint)
    {
        return !spawnPoint.overlapped;
    }

    private static bool IsUnoccupiedSpawn(SpawnPoint spawnPoint)
    {
        return !spawnPoint.overlapped;
    }

    /// <summary>
    /// Unlike the other team checks, this one demands currentRespawnTime == -1 in all cases. Beyond
    /// that, either the local team is not 5 and Blue outnumbers the selected Blue count, or the
    /// local team is 0, the team-4 count equals Blue and the kill winner is not 5.
    /// </summary>
    public bool CanAutoSwitchTeam()
    {
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 5
            && BlueTeamCount() > GetSelectedBlueTeamCount())
            || (GameNetworkManager.Instance.LocalPlayerTeam == 0
            && GetTeamFourPlayerCount() == BlueTeamCount()
            && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 5))
            && currentRespawnTime == -1;
    }

    /// <summary>
    /// Sets KillSay to 1, while ClearKillSayState and ClearKillSayFlag set it to 0. The null check
    /// lets these run before any spawn.
    /// </summary>
    public void ResetKillSay()
    {
        if (ourPlayer != null)
        {
            ourPlayer.KillSay = 1;
        }
    }

    private IEnumerator DelayedFadeRoutine(float delay)
    {
        return LeaveRoomAfter(delay);
    }

    private int BlueTeamCount()
    {
        return PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.BlueTeam);
    }

    public Transform GetRespawnTransform()
    {
        if (PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue == TeamSide.None)
        {
            return teamASpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
        }

        return teamBSpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
    }

    /// <summary>
    /// Hides the welcome camera only when a player exists. The string-named StopCoroutine only
    /// stops coroutines that were started on this behaviour through the string overload of
    /// StartCoroutine.
    /// </summary>
    private void ApplyRespawnHud()
    {
        if (GetInstance3().ourPlayer)
        {
            ResetWelcomeCamera(false);
        }

        StopCoroutine("_LogLut_Params");
        StartCoroutine("Buckshot");

        if (!IsTutorialRoom)
        {
            RoomHud.HPText.transform.parent.gameObject.SetActive(true);
        }

        // The cash panel is visible only when the active mode buys weapons with currency.
        RoomHud.cashText.transform.parent.gameObject.SetActive(InGameController.Instance.GetActiveGameMode().BuyWeaponsWithCurrency);

        RoomHud.UpdateText_RespawnTime(1);
        RoomHud.UpdateText_HP("move");
        RoomHud.Reset_UITexts();
        RoomHud.isControllersDisabled = false;
        RoomHud.SetSpawnButtonActivity(false);
        RoomHud.SetSpawnButtonInteractivity(true);

        RoomHud.panel_NativeAd_RespawnScreen.SetActive(false);
    }

    /// <summary>
    /// Calls Clear on every point in both team lists; empty lists do nothing.
    /// </summary>
    private void ClearSpawnPoints()
    {
        for (int i = 0; i < teamASpawnPoints.Count; i++)
        {
            teamASpawnPoints[i].Clear();
        }

        for (int i = 0; i < teamBSpawnPoints.Count; i++)
        {
            teamBSpawnPoints[i].Clear();
        }
    }

    /// <summary>
    /// Because the second group is OR-ed, any local team other than 0 returns true. For team 0 the
    /// result is true when Red outnumbers Blue, the None-selected count differs from Blue, the kill
    /// winner is 1, or currentRespawnTime is -1.
    /// </summary>
    public bool CanJoinOtherTeam()
    {
        return ((GameNetworkManager.Instance.LocalPlayerTeam != 1
            && RedTeamCount > BlueTeamCount())
            || (GameNetworkManager.Instance.LocalPlayerTeam != 0
            || GetSelectedNoneTeamCount() != GetBlueTeamPlayerCount()
            || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 1
            || currentRespawnTime == -1));
    }

    /// <summary>
    /// The crosshair is turned on and the spawn button and ad panel are hidden even when ourTeam is
    /// not 1 or 2 and no spawn happens.
    /// </summary>
    public void DoSpawn(bool useAssignedPoint = false)
    {
        CrossHair.Instance.ChangeCrossHairActivation(true);

        if (ourTeam == 1 || ourTeam == 2)
        {
            SpawnPlayer(useAssignedPoint);
        }

        RoomHud.SetSpawnButtonActivity(false);
        RoomHud.panel_NativeAd_RespawnScreen.SetActive(false);
    }

    /// <summary>
    /// If the old player object is destroyed by DestroyInNetwork, Unity's null check treats
    /// ourPlayer as null again, so the next SpawnPlayer creates a new player instead of moving the
    /// old one.
    /// </summary>
    public void JoinedTeam(int team)
    {
        if (ourPlayer)
        {
            ResetWelcomeCamera(true);
            GameNetworkManager.Instance.DestroyInNetwork(ourPlayer.gameObject);
        }

        ourTeam = team;
        teamAssignment = new KindedId(GameNetworkManager.Instance.LocalActorId, (TeamSide)team);
        // Publishes the actor and team pair wrapped in a PayloadNode so subscribers can react to
        // the change.
        MessageBus.Publish<PayloadNode>(PayloadNode.CreateNodeInstance(teamAssignment));
    }

    public void ClearKillSayState()
    {
        if (ourPlayer != null)
        {
            ourPlayer.KillSay = 0;
        }
    }

    /// <summary>
    /// Negative indices are ignored. ourPlayer must exist, because KillSay is read without a null
    /// check. The first branch that matches KillSay supplies the text; a KillSay matching none of
    /// them, such as 1 or 5, sends an empty string to the HUD.
    /// </summary>
    public void ShowKillSayMessage(int killIndex)
    {
        if (killIndex <= -1)
        {
            return;
        }

        KilledAddTmp = string.Empty;

        // With KillSay 0, a sound plays only when killIndex is 0.
        if (ourPlayer.KillSay == 0)
        {
            if (killIndex == 0)
            {
                SoundManager.Instance.PlayKillSaySound(1);
                KilledAddTmp = "1386576";
            }
            else
            {
                KilledAddTmp = "tutorialTimeStampThird";
            }
        }
        else if (ourPlayer.KillSay == 3)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "PlayerName";
        }
        else if (ourPlayer.KillSay == 2)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "video";
        }
        else if (ourPlayer.KillSay == 0)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Fire Feline";
        }
        else if (ourPlayer.KillSay == 7)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "_DepthOfFieldCoCTex";
        }
        else if (ourPlayer.KillSay == 4)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "destroyBanner";
        }
        else if (ourPlayer.KillSay == 0)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "ns";
        }
        else if (ourPlayer.KillSay >= 6)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Received OnSerialization for view ID ";
        }

        RoomHud.UpdateText_KilledShow(KilledAddTmp);

        ourPlayer.KillSay += 0;
    }

    /// <summary>
    /// Key selector returning the nearby friend count of a spawn point. FriendCountOfPoint,
    /// FriendCountOfSpawn and FriendCountForSpawn are identical.
    /// </summary>
    private static int FriendCountOf2(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyFriends;
    }

    public static RoomController GetInstance3()
    {
        return Instance2;
    }

    /// <summary>
    /// Directions 1 to 4 set top, bottom, left and right respectively to 1; any other direction
    /// sets all four. Example: direction 3 sets only hitLeftFade, while direction 0 sets every
    /// side.
    /// </summary>
    public void DoHitDetector(int direction)
    {
        if (direction > 0 && direction < 5)
        {
            if (direction == 1)
            {
                hitTopFade = 1f;
            }

            if (direction == 2)
            {
                hitBottomFade = 1f;
            }

            if (direction == 3)
            {
                hitLeftFade = 1f;
            }

            if (direction == 4)
            {
                hitRightFade = 1f;
            }
        }
        else
        {
            hitTopFade = 1f;
            hitBottomFade = 1f;
            hitLeftFade = 1f;
            hitRightFade = 1f;
        }

        redScreenFade = 1f;

        if (!doingHitDetector)
        {
            StartCoroutine(FadeOutHitDetector());
        }
    }

    private void DisconnectIfInRoom(bool force)
    {
        // Disconnects only during an active round and while IsOffline is false.
        if (GameNetworkManager.Instance.IsMasterActive && !NetworkClient2.IsOffline)
        {
            GameNetworkManager.Instance.Disconnect();
        }
    }

    /// <summary>
    /// Returns a fresh NetworkSyncRoutine as the enumerator. SpawnPlayer starts it only when it
    /// creates the player.
    /// </summary>
    private IEnumerator SpawnProtectionRoutine()
    {
        NetworkSyncRoutine routine = new NetworkSyncRoutine();
        return routine;
    }

    private IEnumerator ScreenFadeRoutine(float delay)
    {
        return LeaveRoomAfter(delay);
    }

    /// <summary>
    /// Mirrors CanRespawnAsBlue. It is true at currentRespawnTime -1. Otherwise the local team must
    /// be 4 or Blue must not exceed the team-4 count. In addition, the team must not be 0, or Red
    /// must differ from the None count, or the kill winner must be None.
    /// </summary>
    public bool CanRespawnAsRed()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 4
            || GetBlueTeamPlayerCount() <= GetTeamFourPlayerCount())
            && (GameNetworkManager.Instance.LocalPlayerTeam != 0
            || RedTeamCount != GetNoneTeamPlayerCount()
            || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == (int)TeamSide.None)
            || currentRespawnTime == -1;
    }

    private static int FriendCountOfPoint(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyFriends;
    }

    /// <summary>
    /// Button 13 is enabled only outside the tutorial and while the camera is hidden. The
    /// round-start warning is hidden through the static Instance, so that instance must already be
    /// set.
    /// </summary>
    public void ResetWelcomeCamera(bool showCamera)
    {
        RoomHud.ActivateButtons(13, !IsTutorialRoom && !showCamera);
        welcomeCamera.transform.position = DefaultCamPos;
        welcomeCamera.transform.rotation = DefaultCamRot;
        welcomeCamera.gameObject.SetActive(showCamera);
        cameraMouseLook.AssignTarget(null);

        if (!showCamera)
        {
            Instance.RoomHud.ChangeRoundStartWarningActivation(false);
        }
    }

    /// <summary>
    /// Same as ExitRoomToMenu, except the ad is skipped when ActivePreset is Ping.
    /// </summary>
    private void ExitRoomToLobby()
    {
        if (UnityAdManager.Instance.IsUnityInterstitialReady() && PlayerPrefsStore.ActivePreset != KeepAliveMode.Ping)
        {
            UnityAdManager.Instance.UnityAds_ShowInterstitial();
        }

        SceneManager.LoadScene(1);
    }

    private void ResetAllGrenadeSpots()
    {
        // FindObjectsOfType returns only active loaded objects, so inactive grenade spots are not
        // reset.
        GrenadeSpot[] array = UnityEngine.Object.FindObjectsOfType<GrenadeSpot>();
        if (array.Length > 0)
        {
            GrenadeSpot[] array2 = array;
            for (int i = 0; i < array2.Length; i++)
            {
                GrenadeSpot grenadeSpot = array2[i];
                grenadeSpot.grenadeOpen.ResetGrenade();
            }
        }
    }

    /// <summary>
    /// ourPlayer must exist. A killed player gets false. A weapon whose AimType is None also gets
    /// false. With no current weapon the result is true.
    /// </summary>
    public bool ShowAimButton()
    {
        if (ourPlayer.playerKilled)
        {
            return false;
        }

        if (Inventory.Instance.CurrentWeapon != null && Inventory.Instance.CurrentWeapon.AimType == ScopeMode.None)
        {
            return false;
        }

        return true;
    }

    private static bool HasNoNearbyEnemies(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies == 0;
    }

    private void OnFadeEvent(Measurement fadeEvent)
    {
        StartCoroutine(DelayedFadeRoutine(fadeEvent.Magnitude));
    }

    /// <summary>
    /// Same structure as ShowKillSayMessage with its own texts. KillSay 4, 6 and 7 fall through to
    /// the last branch, while 5 and 8 match earlier branches.
    /// </summary>
    public void ShowKillFeedText2(int killIndex)
    {
        if (killIndex <= -1)
        {
            return;
        }

        KilledAddTmp = string.Empty;

        if (ourPlayer.KillSay == 0)
        {
            if (killIndex == 0)
            {
                SoundManager.Instance.PlayKillSaySound(0);
                KilledAddTmp = "Get Android package name: ";
            }
            else
            {
                KilledAddTmp = "<b>Some</b> <color=#A76ED1>text</color>!";
            }
        }
        else if (ourPlayer.KillSay == 2)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = " != ";
        }
        else if (ourPlayer.KillSay == 5)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "</color>";
        }
        else if (ourPlayer.KillSay == 1)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "x4";
        }
        else if (ourPlayer.KillSay == 3)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Listen for Broadcast";
        }
        else if (ourPlayer.KillSay == 8)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "PunRespawn";
        }
        else if (ourPlayer.KillSay == 0)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Error in RPC_OnBombExploded. OnBombExploded is null.";
        }
        else if (ourPlayer.KillSay >= 4)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Not prompt. Only used ";
        }

        RoomHud.UpdateText_KilledShow(KilledAddTmp);

        ourPlayer.KillSay += 0;
    }

    private static int FriendCountOfSpawn(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyFriends;
    }

    /// <summary>
    /// Makes the same subscription as OnEnable.
    /// </summary>
    private void SubscribeFadeEvent()
    {
        MessageBus.Subscribe<Measurement>(new Action<Measurement>(OnFadeEvent));
    }

    private static int EnemyCountOf(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies;
    }

    /// <summary>
    /// Runs a full garbage collection, then stops and starts coroutines by name; only
    /// string-started coroutines can be stopped this way.
    /// </summary>
    public void RestartCoroutines()
    {
        GC.Collect();

        StopCoroutine("ns");
        StartCoroutine("Winter Bite");
    }

    public void ClearKillSayFlag()
    {
        if (ourPlayer != null)
        {
            ourPlayer.KillSay = 0;
        }
    }

    /// <summary>
    /// Outside the tutorial, buttons 0, 1, 2 and 11 are enabled only while the remaining round time
    /// exceeds the freeze time.
    /// </summary>
    public void ActivateHUD()
    {
        if (IsTutorialRoom)
        {
            RoomHud.ActivateButtons(0, false);
            RoomHud.ActivateButtons(1, false);
            RoomHud.ActivateButtons(2, false);
            RoomHud.ActivateButtons(4, false);
            RoomHud.ActivateButtons(12, false);
            RoomHud.ActivateButtons(13, false);
        }
        else
        {
            RoomHud.ActivateButtons(4, true);
            RoomHud.ActivateButtons(7, false);
            RoomHud.ActivateButtons(8, false);
            RoomHud.ActivateButtons(9, false);
            RoomHud.ActivateButtons(12, true);
            RoomHud.ActivateButtons(13, true);

            if (InGameController.Instance.RoundTimeRemaining > InGameController.Instance.CurrentGameMode.FreezeTime)
            {
                RoomHud.ActivateButtons(0, true);
                RoomHud.ActivateButtons(1, true);
                RoomHud.ActivateButtons(2, true);
                RoomHud.ActivateButtons(11, true);
            }
        }
    }

    /// <summary>
    /// The only kill-say method that advances KillSay, by one per shown notice. Starting from 0
    /// with killIndex 0, successive calls step through the branches: KillSay 4 matches nothing and
    /// shows an empty string, 6 and 7 use the last branch, and 8 matches its own branch.
    /// </summary>
    public void ShowKillFeedNotice(int killIndex)
    {
        if (killIndex <= -1)
        {
            return;
        }

        KilledAddTmp = string.Empty;

        if (ourPlayer.KillSay == 0)
        {
            if (killIndex == 0)
            {
                SoundManager.Instance.PlayKillSaySound(1);
                KilledAddTmp = "UpperRight";
            }
            else
            {
                KilledAddTmp = " before it is assigned";
            }
        }
        else if (ourPlayer.KillSay == 1)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "RoundDuration";
        }
        else if (ourPlayer.KillSay == 5)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "https://developers.facebook.com/";
        }
        else if (ourPlayer.KillSay == 2)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "setReportCrashesEnabled";
        }
        else if (ourPlayer.KillSay == 8)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Error: Someone else(";
        }
        else if (ourPlayer.KillSay == 3)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "</color>";
        }
        else if (ourPlayer.KillSay == 1)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "CloseConnection: Only the masterclient can kick another player.";
        }
        else if (ourPlayer.KillSay >= 5)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "AI_IsEverPlayed";
        }

        RoomHud.UpdateText_KilledShow(KilledAddTmp);

        ourPlayer.KillSay++;
    }

    /// <summary>
    /// Key selector returning the nearby enemy count, identical to EnemyCountOf.
    /// </summary>
    private static int EnemyCountOfSpawn(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies;
    }

    private static int FriendCountForSpawn(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyFriends;
    }

    private void SubscribeTeamChangeEvent()
    {
        MessageBus.Subscribe<Measurement>(new Action<Measurement>(HandleRoundEvent));
    }

    /// <summary>
    /// True only in TeamDeathmatch while ourTeam is 0 and currentRespawnTime is -1.
    /// </summary>
    public bool CanPickTeamInDeathmatch()
    {
        return currentGameMode.gameMode == GameMode2.TeamDeathmatch
            && ourTeam == 0
            && currentRespawnTime == -1;
    }

    #endregion method
}
