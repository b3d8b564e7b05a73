/*
 * Finds which players stand near each spawn point, uses that to pick a spawn transform, then
 * places or creates the local player and switches the death/respawn HUD and cameras.
 * RefreshSpawnProximity first calls ClearSpawnPoints and then writes nearbyFriends, nearbyEnemies
 * and overlapped onto the shared teamA/teamB spawn lists. PickSpawnTransform reads those fields,
 * so it calls RefreshSpawnProximity before it filters or sorts. SpawnOwnPlayerOtherMode feeds the
 * chosen transform into either network instantiation or a move of the existing player, then resets
 * currentRespawnTime to -1. The rest are team-selection checks, kill-streak labels, and static
 * accessors and predicates around the shared Instance2 field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class RoomController : MonoBehaviour
{
    /// <summary>
    /// Team A points are the Blue side: GetSpawnLocation indexes this list for Blue players, and
    /// RefreshSpawnProximity counts Blue players as friends here and Red players as enemies.
    /// </summary>
    [HideInInspector] public List<SpawnPoint> teamASpawnPoints = new List<SpawnPoint>();
    /// <summary>
    /// Team B points mirror team A: Red players count as friends and Blue players as enemies, and
    /// non-Blue players in GetSpawnLocation index this list.
    /// </summary>
    [HideInInspector] public List<SpawnPoint> teamBSpawnPoints = new List<SpawnPoint>();
    [HideInInspector] public List<NetworkPlayerRef> BlueTeamPlayers = new List<NetworkPlayerRef>();
    [HideInInspector] public List<NetworkPlayerRef> RedTeamPlayers = new List<NetworkPlayerRef>();
    [HideInInspector] public List<PlayerNetwork> otherPlayers = new List<PlayerNetwork>();
    /// <summary>
    /// IsFFAJoinGameInteractible only returns true while this is 0, so the default of 1 keeps the
    /// free-for-all join disabled until the value changes.
    /// </summary>
    [HideInInspector] public int ourTeam = 1;
    /// <summary>
    /// Both spawn methods set this back to -1 at their end, and the team and join checks below
    /// compare against -1.
    /// </summary>
    [HideInInspector] public int currentRespawnTime = -1;
    /// <summary>
    /// Holds the streak label from the last PlayKillSay call. It is an empty string when no streak
    /// branch matched.
    /// </summary>
    [HideInInspector] public string KilledAddTmp = string.Empty;

    /// <summary>
    /// Scratch lists that PickSpawnTransform clears or reassigns on each call. CandidateSpawns may
    /// point at teamASpawnPoints or teamBSpawnPoints themselves rather than at a copy.
    /// </summary>
    List<SpawnPoint> FilteredSpawns = new List<SpawnPoint>();
    List<SpawnPoint> SortedSpawns = new List<SpawnPoint>();
    private List<SpawnPoint> CandidateSpawns = new List<SpawnPoint>();
    private List<SpawnPoint> OverlapFreeSpawns = new List<SpawnPoint>();

    public Dictionary<int, Transform> AllPlayers = new Dictionary<int, Transform>();

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so ModeSwitchRoutine is stepped by the
    /// engine from the first frame.
    /// </summary>
    IEnumerator Start()
    {
        return ModeSwitchRoutine();
    }

    /// <summary>
    /// StopCoroutine with a string only stops coroutines that were started with that same string.
    /// StartCoroutine(string) looks up a method of that name on this component.
    /// </summary>
    public void CollectGarbageAndLogStats()
    {
        System.GC.Collect();
        StopCoroutine("Bullet_Trace_Parent");
        StartCoroutine("LogStats");
    }

    public void CollectGarbageAndRestartScene()
    {
        System.GC.Collect();
        StopCoroutine("CoB@lt");
        StartCoroutine("curScn");
    }

    public void CollectGarbageAndRestartScreenSize()
    {
        System.GC.Collect();
        StopCoroutine("_ScreenSize");
        StartCoroutine("Share - Link Photo");
    }

    IEnumerator RunMainRoutine()
    {
        return MainRoutine();
    }

    /// <summary>
    /// Each call returns a fresh NetworkSyncRoutine, so every StartCoroutine runs its own
    /// enumerator state.
    /// </summary>
    IEnumerator RunPlayerRespawnTimer()
    {
        return new NetworkSyncRoutine();
    }

    IEnumerator RunPlayerSpawnWait()
    {
        return new NetworkSyncRoutine();
    }

    IEnumerator RunDeathDelay()
    {
        return LoadCash();
    }

    IEnumerator RunDeathRoutine()
    {
        return LoadCash();
    }

    IEnumerator RunRespawnCountdown()
    {
        // Hands the countdown routine a reference to this controller through Owner.
        return new RespawnCountdownRoutine { Owner = this };
    }

    /// <summary>
    /// Directions 1 to 4 each set one edge fade and leave the other three unchanged; any other
    /// value sets all four. For example, direction 3 sets only hitLeftFade to 1099, while 0 or 7
    /// sets all four to the else-branch values. redScreenFade is set in every case.
    /// </summary>
    public void SetHitFadeValues(int direction)
    {
        if (direction > 0 && direction < 5)
        {
            if (direction == 1)
                hitTopFade = 1741f;
            if (direction == 2)
                hitBottomFade = 1556f;
            if (direction == 3)
                hitLeftFade = 1099f;
            if (direction == 4)
                hitRightFade = 1585f;
        }
        else
        {
            hitTopFade = 366f;
            hitBottomFade = 1867f;
            hitLeftFade = 370f;
            hitRightFade = 1580f;
        }

        redScreenFade = 1797f;

        // The routine starts only while doingHitDetector is false.
        if (!doingHitDetector)
            StartCoroutine(PlayerRespawnRoutine());
    }

    /// <summary>
    /// Fills the per-point counters from every tracked player's distance. In FreeForAll, every
    /// player inside a point's outer radius adds one enemy, and overlapped is never set. In team
    /// modes, team decides friend or enemy, and being inside innerRadius marks the point
    /// overlapped. Players whose team is neither Blue nor Red still count toward overlap but add to
    /// neither counter.
    /// </summary>
    void RefreshSpawnProximity()
    {
        ClearSpawnPoints();
        for (int i = 0; i < GameNetworkManager.Instance.AllTransformList.Count; i++)
        {
            // The key is the actor id that PlayerStatManager.Find uses for the team lookup. The
            // value is the player's Transform.
            var CurrentPlayerKey = GameNetworkManager.Instance.AllTransformList.ElementAt(i).Key;
            var CurrentPlayerValue = GameNetworkManager.Instance.AllTransformList.ElementAt(i).Value;

            // Entries whose Transform is null add to no spawn point.
            if (CurrentPlayerValue == null)
                continue;

            //Team A
            for (int teamAIndexer = 0; teamAIndexer < teamASpawnPoints.Count; teamAIndexer++)
            {
                // distanceToSpawn is a shared field that is overwritten for each player and point
                // pair.
                distanceToSpawn = Vector3.Distance(CurrentPlayerValue.transform.position,
                    teamASpawnPoints[teamAIndexer].PointTransform.position);

                // Players beyond outerRadius leave the point untouched, so the inner-radius check
                // below only runs for players inside the outer radius.
                if (distanceToSpawn <= teamASpawnPoints[teamAIndexer].outerRadius)
                {

                    if (currentGameMode.gameMode == GameMode2.FreeForAll)
                    {
                        teamASpawnPoints[teamAIndexer].nearbyEnemies += 1;
                    }

                    else
                    {
                        // Team is looked up once per spawn point, so each player adds at most one
                        // to friends or enemies per point.
                        if(PlayerStatManager.Instance.Find(CurrentPlayerKey).PlayerTeamValue == TeamSide.BlueTeam)
                                teamASpawnPoints[teamAIndexer].nearbyFriends ++;
                        else if(PlayerStatManager.Instance.Find(CurrentPlayerKey).PlayerTeamValue == TeamSide.RedTeam)
                            teamASpawnPoints[teamAIndexer].nearbyEnemies +=1;

                        // This only ever sets overlapped to true; clearing it is left to
                        // ClearSpawnPoints at the start of the refresh.
                        if (distanceToSpawn <= teamASpawnPoints[teamAIndexer].innerRadius)
                            teamASpawnPoints[teamAIndexer].overlapped = true;
                    }
                }
            }

            //Team B
            for (int teamBIndexer = 0; teamBIndexer < teamBSpawnPoints.Count; teamBIndexer++)
            {
                distanceToSpawn = Vector3.Distance(CurrentPlayerValue.transform.position,
                    teamBSpawnPoints[teamBIndexer].PointTransform.position);

                if (distanceToSpawn <= teamBSpawnPoints[teamBIndexer].outerRadius)
                {
                    if (currentGameMode.gameMode == GameMode2.FreeForAll)
                        teamBSpawnPoints[teamBIndexer].nearbyEnemies += 1;
                    else
                    {
                        // Mirror of the team A rules: Blue players are enemies at team B points
                        // and Red players are friends.
                        if(PlayerStatManager.Instance.Find(CurrentPlayerKey).PlayerTeamValue == TeamSide.BlueTeam)
                            teamBSpawnPoints[teamBIndexer].nearbyEnemies +=1;
                        else if(PlayerStatManager.Instance.Find(CurrentPlayerKey).PlayerTeamValue == TeamSide.RedTeam)
                                teamBSpawnPoints[teamBIndexer].nearbyFriends ++;

                        if (distanceToSpawn <= teamBSpawnPoints[teamBIndexer].innerRadius)
                            teamBSpawnPoints[teamBIndexer].overlapped = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Blue players take team A's point at LocalTeamPosition, and all other teams take team B's.
    /// The index must be within the chosen list's count.
    /// </summary>
    public Transform GetSpawnLocation()
    {
        if (PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue == TeamSide.BlueTeam)
            return teamASpawnPoints[PlayerStatManager.Instance.LocalTeamPosition]
                .PointTransform;
        else
            return teamBSpawnPoints[PlayerStatManager.Instance.LocalTeamPosition]
                .PointTransform;
    }

    /// <summary>
    /// Splits on TeamSide.None rather than Blue: None uses team A and every other team, Blue
    /// included, uses team B.
    /// </summary>
    public Transform GetSpawnLocationFallback()
    {
        if (PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue == TeamSide.None)
            return teamASpawnPoints[PlayerStatManager.Instance.LocalTeamPosition]
                .PointTransform;
        else
            return teamBSpawnPoints[PlayerStatManager.Instance.LocalTeamPosition]
                .PointTransform;
    }

    /// <summary>
    /// Returns the fixed tutorial point in the tutorial room. Otherwise it refreshes the proximity
    /// counters and picks from candidates. TeamDeathmatch and KNIFE use both lists together; other
    /// modes use one list chosen by spawnTeam.
    /// </summary>
    public Transform PickSpawnTransform(int spawnTeam)
    {
        if (IsTutorialRoom)
        {
            return tutorialSpawnPoint;
        }

        RefreshSpawnProximity();
        FilteredSpawns.Clear();
        SortedSpawns.Clear();
        //Getting the safest spawn.

        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.TeamDeathmatch || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE)
            CandidateSpawns = teamASpawnPoints.Concat(teamBSpawnPoints).ToList();

        else
        {
            // spawnTeam 1 selects team A and 0 selects team B. Any other value leaves
            // CandidateSpawns as the previous call set it.
            if (spawnTeam == 1)
                CandidateSpawns = teamASpawnPoints;
            else if (spawnTeam == 0)
                CandidateSpawns = teamBSpawnPoints;
        }

        // The delegate is built once and cached in the field, so later calls reuse the same
        // instance.
        if (NotOverlappedFilter == null)
            NotOverlappedFilter = IsNotOverlapped;
        // LINQ Where with ToList produces a new list, so the spawn lists themselves are not
        // changed.
        OverlapFreeSpawns = CandidateSpawns.Where(NotOverlappedFilter).ToList();

        // If every candidate fails the filter, the unfiltered candidates are kept so a spawn is
        // still chosen.
        if (OverlapFreeSpawns.Count != 0)
            CandidateSpawns = OverlapFreeSpawns;

        // FreeForAll and KNIFE choose at random among points with zero nearby enemies, or among
        // all candidates if none qualify. The int overload of Random.Range excludes its maximum,
        // so with 3 qualifying points the index is 0, 1 or 2. An empty candidate list makes the
        // index lookup throw.
        if (PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.FreeForAll || PlayerPrefsStore.CurrentGameMode.gameMode == GameMode2.KNIFE)
        {
            if (FreeForAllSpawnFilter == null)
                FreeForAllSpawnFilter = IsFreeForAllSpawn;
            FilteredSpawns = CandidateSpawns.FindAll(FreeForAllSpawnFilter);
            if (FilteredSpawns.Count == 0)
                FilteredSpawns = CandidateSpawns.ToList();
            return FilteredSpawns[UnityEngine.Random.Range(0, FilteredSpawns.Count)].PointTransform;
        }
        else
        {
            // Team modes prefer points that pass HasNoNearbyEnemies and take the one with the
            // largest GetNearbyFriends key.
            if (IsClearOfOverlapPredicate == null)
                IsClearOfOverlapPredicate = HasNoNearbyEnemies;
            FilteredSpawns = CandidateSpawns.FindAll(IsClearOfOverlapPredicate);

            if (FilteredSpawns.Count > 0)
            {
                if (EnemyCountKey == null)
                    EnemyCountKey = GetNearbyFriends;
                SortedSpawns = FilteredSpawns.OrderByDescending(EnemyCountKey).ToList();
                return SortedSpawns[0].PointTransform;
            }

            else
            {
                // Fallback when no point passes: lowest EnemyCountOfSpawn key first, with ties
                // broken by highest FriendCountOfPoint key. For example, key pairs (2,1), (1,0)
                // and (1,3) sort to (1,3) first. LINQ ordering is stable, so equal pairs keep list
                // order.
                if (EnemyOrderKey == null)
                    EnemyOrderKey = EnemyCountOfSpawn;
                if (FriendOrderKey == null)
                    FriendOrderKey = FriendCountOfPoint;
                SortedSpawns = CandidateSpawns.OrderBy(EnemyOrderKey).ThenByDescending(FriendOrderKey).ToList();
                return SortedSpawns[0].PointTransform;
            }
        }
    }

    /// <summary>
    /// Proceeds only for team values 0 and 3, and takes the point from PickTeamSpawnPoint unless
    /// useTeamPosition forces the LocalTeamPosition index. Other team values get the welcome camera
    /// with no target instead. currentRespawnTime returns to -1 on both paths.
    /// </summary>
    void SpawnOwnPlayer(bool useTeamPosition = false)
    {
        int TeamDecidedForSpawn = (int)PlayerStatManager.Instance.Find(GameNetworkManager.Instance.LocalActorId).PlayerTeamValue;
        if (TeamDecidedForSpawn == 0 || TeamDecidedForSpawn == 3)
        {
            Transform CurrentSpawnPoint;
            {
                if (useTeamPosition)
                {
                    if (PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue == TeamSide.BlueTeam)
                        CurrentSpawnPoint = teamASpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
                    else
                        CurrentSpawnPoint = teamBSpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
                }
                else
                {
                    CurrentSpawnPoint = PickTeamSpawnPoint(TeamDecidedForSpawn);
                }

            }

            // The first spawn creates the networked player object and starts the spawn-wait
            // routine. Later spawns reuse ourPlayer and only move it, then call OnPlayerSpawn.
            if (ourPlayer == null)
            {

                ourPlayer = GameNetworkManager.Instance.InstantiateNetworkObject(playerPrefab, CurrentSpawnPoint.position, CurrentSpawnPoint.rotation)
                    .GetComponent<PlayerNetwork>();

                PlayerStatManager.Instance.Find(GameNetworkManager.Instance.LocalActorId).
                    SetHealth(21);

                StartCoroutine(RunPlayerSpawnWait());
            }
            else
            {
                ourPlayer.gameObject.transform.position = CurrentSpawnPoint.position;
                ourPlayer.gameObject.transform.rotation = CurrentSpawnPoint.rotation;

                System.GC.Collect();
                ourPlayer.OnPlayerSpawn();
            }

            ShowRespawnScreen();
        }
        else
        {
            ResetWelcomeCamera(true);
            cameraMouseLook.AssignTarget(null);
        }

        currentRespawnTime = -1;
    }

    /// <summary>
    /// Same structure as SpawnOwnPlayer, except that it accepts team values 1 and 5 and picks from
    /// PickSpawnTransform. A first spawn starts SpawnProtectionRoutine, and every spawn on this
    /// path ends by calling HideDeathScreen.
    /// </summary>
    void SpawnOwnPlayerOtherMode(bool useTeamPosition = false)
    {
        int TeamDecidedForSpawn = (int)PlayerStatManager.Instance.Find(GameNetworkManager.Instance.LocalActorId).PlayerTeamValue;
        if (TeamDecidedForSpawn == 1 || TeamDecidedForSpawn == 5)
        {
            Transform CurrentSpawnPoint;
            if (useTeamPosition)
            {
                if (PlayerStatManager.Instance.LocalPlayer.PlayerTeamValue == TeamSide.BlueTeam)
                    CurrentSpawnPoint = teamASpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
                else
                    CurrentSpawnPoint = teamBSpawnPoints[PlayerStatManager.Instance.LocalTeamPosition].PointTransform;
            }
            else
            {
                CurrentSpawnPoint = PickSpawnTransform(TeamDecidedForSpawn);
            }

            if (ourPlayer == null)
            {
                ourPlayer = GameNetworkManager.Instance.InstantiateNetworkObject(playerPrefab, CurrentSpawnPoint.position, CurrentSpawnPoint.rotation)
                    .GetComponent<PlayerNetwork>();

                PlayerStatManager.Instance.Find(GameNetworkManager.Instance.LocalActorId).
                    SetHealth(-96);

                StartCoroutine(SpawnProtectionRoutine());
            }
            else
            {
                ourPlayer.gameObject.transform.position = CurrentSpawnPoint.position;
                ourPlayer.gameObject.transform.rotation = CurrentSpawnPoint.rotation;

                System.GC.Collect();
                ourPlayer.OnPlayerSpawn();
            }

            HideDeathScreen();
        }
        else
        {
            ResetWelcomeCamera(true);
            cameraMouseLook.AssignTarget(null);
        }

        currentRespawnTime = -1;
    }

    /// <summary>
    /// Deactivates the welcome camera object but still moves it onto the target and points the
    /// mouse-look at it. If the actor id is not in AllTransformList, it falls back to
    /// ResetWelcomeCamera(true).
    /// </summary>
    public void FollowPlayerCamera(int targetActor)
    {
        welcomeCamera.gameObject.SetActive(false);
        RoomHud.ActivateButtons(92, false);

        if (GameNetworkManager.Instance.AllTransformList.ContainsKey(targetActor))
        {
            var CurrentTarget = GameNetworkManager.Instance.AllTransformList[targetActor];
            welcomeCamera.transform.position = CurrentTarget.position;
            welcomeCamera.transform.rotation = CurrentTarget.rotation;

            cameraMouseLook.AssignTarget(CurrentTarget);
        }
        else
            ResetWelcomeCamera(true);
    }

    /// <summary>
    /// Shows the welcome camera and aligns it with the actor's transform when that actor is
    /// tracked. Otherwise it calls SetWelcomeCameraActive(true).
    /// </summary>
    public void EnableWelcomeCamera(int targetActor)
    {
        welcomeCamera.gameObject.SetActive(true);
        RoomHud.ActivateButtons(97, false);
        if (GameNetworkManager.Instance.AllTransformList.ContainsKey(targetActor))
        {
            var CurrentTarget = GameNetworkManager.Instance.AllTransformList[targetActor];
            welcomeCamera.transform.position = CurrentTarget.position;
            welcomeCamera.transform.rotation = CurrentTarget.rotation;

            cameraMouseLook.AssignTarget(CurrentTarget);
        }
        else
            SetWelcomeCameraActive(true);
    }

    public void SetRewardCash(int earnedCash)
    {
    }

    /// <summary>
    /// Disconnects only when the master is active and the client is not offline.
    /// </summary>
    void DisconnectWhenInactive(bool force)
    {
        if (GameNetworkManager.Instance.IsMasterActive)
            if (!NetworkClient2.IsOffline)
                GameNetworkManager.Instance.Disconnect();
    }

    /// <summary>
    /// Same as DisconnectWhenInactive, but gated on IsHostActive().
    /// </summary>
    void DisconnectWhenNotReady(bool force)
    {
        if (GameNetworkManager.Instance.IsHostActive())
            if (!NetworkClient2.IsOffline)
                GameNetworkManager.Instance.Disconnect();
    }

    /// <summary>
    /// Only non-master clients read ReferenceTime from a synced value, so the master keeps its own.
    /// </summary>
    void SyncOptionalData()
    {
        if (!GameNetworkManager.Instance.IsMasterActive)
            InGameController.Instance.ReferenceTime = GameNetworkManager.Instance.GetSyncValue("Data (optional): ");
    }

    void SyncSceneValue()
    {
        if (!GameNetworkManager.Instance.IsMasterActive)
            InGameController.Instance.ReferenceTime = GameNetworkManager.Instance.GetSyncValue("curScn");
    }

    /// <summary>
    /// ReferenceTime is taken from room properties only on a client that is not the master, so the
    /// master keeps the clock it writes.
    /// </summary>
    void OnPhotonCustomRoomPropertiesChanged()
    {
        if (!GameNetworkManager.Instance.IsMasterActive)
            InGameController.Instance.ReferenceTime = GameNetworkManager.Instance.GetSyncValue("ReferenceTime");
    }

    /// <summary>
    /// Shows an interstitial when one is ready and the active preset is not Ping, then loads the
    /// scene at build index 0.
    /// </summary>
    void OnLeftRoom()
    {
        if (UnityAdManager.Instance.IsUnityInterstitialReady() && PlayerPrefsStore.ActivePreset != KeepAliveMode.Ping)
        {
            UnityAdManager.Instance.UnityAds_ShowInterstitial();
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Switches the HUD into the dead state: controls disabled, spawn button hidden but left
    /// interactable, and the respawn ad panel shown. The cash panel is visible only when the active
    /// mode buys weapons with currency.
    /// </summary>
    void ShowDeathScreen()
    {
        if (Instance.ourPlayer)
            SetWelcomeCameraActive(false);

        StopCoroutine("Alpha");
        StartCoroutine("Gadget");

        if (!IsTutorialRoom)
            RoomHud.HPText.transform.parent.gameObject.SetActive(true);

        RoomHud.cashText.transform.parent.gameObject.SetActive(InGameController.Instance.GetActiveGameMode().BuyWeaponsWithCurrency);
        RoomHud.UpdateText_RespawnTime(0);
        RoomHud.UpdateText_HP("SybeLia");
        RoomHud.Reset_UITexts();
        RoomHud.isControllersDisabled = true;
        RoomHud.SetSpawnButtonActivity(false);
        RoomHud.SetSpawnButtonInteractivity(true);

        RoomHud.panel_NativeAd_RespawnScreen.SetActive(true);
    }

    /// <summary>
    /// Reverse of ShowDeathScreen: controls enabled, spawn button hidden and non-interactable, and
    /// the ad panel hidden. Stopping RunRespawnCountdown by name before starting it means no
    /// earlier name-started copy keeps running.
    /// </summary>
    void HideDeathScreen()
    {
        if (Instance.ourPlayer)
            ResetWelcomeCamera(false);

        StopCoroutine("RunRespawnCountdown");
        StartCoroutine("RunRespawnCountdown");

        if (!IsTutorialRoom)
            RoomHud.HPText.transform.parent.gameObject.SetActive(true);

        RoomHud.cashText.transform.parent.gameObject.SetActive(InGameController.Instance.CurrentGameMode.BuyWeaponsWithCurrency);
        RoomHud.UpdateText_RespawnTime(0);
        RoomHud.UpdateText_HP("100");
        RoomHud.Reset_UITexts();
        RoomHud.isControllersDisabled = false;
        RoomHud.SetSpawnButtonActivity(false);
        RoomHud.SetSpawnButtonInteractivity(false);

        RoomHud.panel_NativeAd_RespawnScreen.SetActive(false);
    }

    void RegisterEventHandler()
    {
        MessageBus.Subscribe<Measurement>(HandleMatchEvent);
    }

    void RegisterSecondaryHandler()
    {
        MessageBus.Subscribe<Measurement>(HandleRoundEvent);
    }

    /// <summary>
    /// Removes the OnFadeEvent subscription when the component is disabled.
    /// </summary>
    private void OnDisable()
    {
        MessageBus.Unsubscribe<Measurement>(OnFadeEvent);
    }

    /// <summary>
    /// Enters the spawn screen only during RoundEnd and only while the spawn button is
    /// interactable.
    /// </summary>
    public void SpawnIfRoundEnded()
    {
        if (RoomHud.SpawnButton.interactable && PlayerPrefsStore.CurrentRoundPhase == RoundPhase.RoundEnd)
            EnterSpawnScreen(false);
    }

    public void ResetKillSayCounter()
    {
        if (ourPlayer != null)
            ourPlayer.KillSay = 0;
    }

    /// <summary>
    /// Picks a label from the streak counter read before the increment. At 1, killKind 0 plays
    /// sound 0 with "HeadShot", and any other kind gives "First Kill" with no sound. Values 2 to 7
    /// and 8 or more play the sound whose index equals the counter. At 0 no branch matches, so the
    /// HUD gets an empty string and the counter becomes 1. A negative killKind returns before any
    /// change.
    /// </summary>
    public void PlayKillSay(int killKind)
    {
        if (killKind <= -1)
            return;

        KilledAddTmp = string.Empty;

        if (ourPlayer.KillSay == 1)
        {
            if (killKind == 0)
            {
                SoundManager.Instance.PlayKillSaySound(0);
                KilledAddTmp = "HeadShot";
            }
            else
                KilledAddTmp = "First Kill";
        }
        else if (ourPlayer.KillSay == 2)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Double Kill";
        }
        else if (ourPlayer.KillSay == 3)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Hattrick";
        }
        else if (ourPlayer.KillSay == 4)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Unstoppable";
        }
        else if (ourPlayer.KillSay == 5)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Monster Kill";
        }
        else if (ourPlayer.KillSay == 6)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Mega Kill";
        }
        else if (ourPlayer.KillSay == 7)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "Ultra Kill";
        }
        else if (ourPlayer.KillSay >= 8)
        {
            SoundManager.Instance.PlayKillSaySound(ourPlayer.KillSay);
            KilledAddTmp = "God Like";
        }

        RoomHud.UpdateText_KilledShow(KilledAddTmp);
        ourPlayer.KillSay++;
    }

    public bool IsFFAJoinGameInteractible()
    {
        return currentGameMode.gameMode == GameMode2.FreeForAll && ourTeam == 0 && currentRespawnTime == -1;
    }

    /// <summary>
    /// True when the local team is not 1 and Red outnumbers Blue. It is also true when the local
    /// team is 0, the counts are equal, the kill-count winner is not team 1 and currentRespawnTime
    /// is -1.
    /// </summary>
    public bool IsCounterTeamSelectable()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam != 1 && RedTeamCount > BlueTeamPlayerCount) ||
            (GameNetworkManager.Instance.LocalPlayerTeam == 0 && RedTeamCount == BlueTeamPlayerCount && PlayerStatManager.Instance.GetWinnerTeamByKillCount() != 1 && currentRespawnTime == -1);
    }
    /// <summary>
    /// Requires the local team to be 1 or Red to have no more players than Blue. On top of that, at
    /// least one of these must hold: team not 0, counts unequal, winner is team 1, or
    /// currentRespawnTime is -1.
    /// </summary>
    public bool CanSelectDefaultTeam()
    {
        return (GameNetworkManager.Instance.LocalPlayerTeam == 1 || RedTeamCount <= BlueTeamPlayerCount) &&
            (GameNetworkManager.Instance.LocalPlayerTeam != 0 || RedTeamCount != GetBlueTeamPlayerCount() || PlayerStatManager.Instance.GetWinnerTeamByKillCount() == 1 || currentRespawnTime == -1);
    }
    /// <summary>
    /// A killed player gives false here, whereas CheckPlayerKilledOrAiming gives true. For a living
    /// player, both return true only when a current weapon exists with a non-zero AimType.
    /// </summary>
    public bool CheckPlayerKilledOrAimingAlt()
    {
        if (ourPlayer.playerKilled)
            return false;

        if (Inventory.Instance.CurrentWeapon != null)
        {
            if (Inventory.Instance.CurrentWeapon.AimType == 0)
                return false;
            else
                return true;
        }
        return false;
    }

    public bool CheckPlayerKilledOrAiming()
    {
        if (ourPlayer.playerKilled)
            return true;

        if (Inventory.Instance.CurrentWeapon != null)
        {
            if (Inventory.Instance.CurrentWeapon.AimType == 0)
                return false;
            else
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the static Instance2 and PlayerPrefsStore.CurrentRoom to this component. It then caches
    /// HUD, chat, scoreboard, buy-menu and defuse components from the same GameObject; GetComponent
    /// yields null for any that are absent.
    /// </summary>
    void RegisterComponents()
    {
        Instance2 = this;
        PlayerPrefsStore.CurrentRoom = this;

        RoomHud = GetComponent<RoomUI>();
        Chat = GetComponent<MultiplayerChat>();
        ScoreboardPanel = GetComponent<Scoreboard>();
        BuyMenuPanel = GetComponent<BuyMenu>();
        DefuseUI = GetComponent<DefuseUI>();
    }

    /// <summary>
    /// Performs the same assignments as RegisterComponents.
    /// </summary>
    void RegisterComponentsAlt()
    {
        Instance2 = this;
        PlayerPrefsStore.CurrentRoom = this;

        RoomHud = GetComponent<RoomUI>();
        Chat = GetComponent<MultiplayerChat>();
        ScoreboardPanel = GetComponent<Scoreboard>();
        BuyMenuPanel = GetComponent<BuyMenu>();
        DefuseUI = GetComponent<DefuseUI>();
    }

    /// <summary>
    /// Static predicates and key selectors that take a single SpawnPoint, in the shape LINQ filters
    /// and sorts expect.
    /// </summary>
    static bool IsOverlapped(SpawnPoint spawnPoint)
    {
        return spawnPoint.overlapped == true;
    }

    /// <summary>
    /// Every getter and setter from here to SetCurrentInstance reads or writes the same static
    /// Instance2 field.
    /// </summary>
    public static RoomController GetInstance2()
    {
        return Instance2;
    }

    public static RoomController GetCurrentInstance()
    {
        return Instance2;
    }

    public static RoomController GetRoomInstance()
    {
        return Instance2;
    }

    public static void SetInstance(RoomController room)
    {
        Instance2 = room;
    }

    public static void SetCurrentInstance(RoomController room)
    {
        Instance2 = room;
    }

    static bool IsEnemyFree(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies == 0;
    }

    static bool IsFreeForAllSpawn(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies == 0;
    }

    static bool IsEnemyFreeSpawn(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies == 0;
    }

    static int FriendCountForOrder(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyFriends;
    }

    static int FriendCountForSort(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyFriends;
    }

    static int FriendCountOf(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyFriends;
    }

    static int EnemyCountForSort(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies;
    }

    static int EnemyCountOf2(SpawnPoint spawnPoint)
    {
        return spawnPoint.nearbyEnemies;
    }

    /// <summary>
    /// Count helpers that delegate to GetSelectedTeamPlayerCount. CanSelectDefaultTeam calls
    /// GetBlueTeamPlayerCount.
    /// </summary>
    private int GetSelectedNoneTeamCount()
    {
        return PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.None);
    }

    private int GetBlueTeamPlayerCount()
    {
        return PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.BlueTeam);
    }

    private int GetSelectedBlueTeamCount()
    {
        return PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.BlueTeam);
    }

    private int GetTeamFourPlayerCount()
    {
        return PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.Spectator);
    }

    private int GetNoneTeamPlayerCount()
    {
        return PlayerStatManager.Instance.GetSelectedTeamPlayerCount(TeamSide.None);
    }
}
