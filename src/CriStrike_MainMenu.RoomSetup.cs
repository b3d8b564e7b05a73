/*
 * Sets up the main menu singleton and first-run stored preferences, builds a playable room when a
 * scene finishes loading, and switches which menu panels are visible. Each of the three room-setup
 * handlers follows the same path. It adjusts the network-session flag on build index 0 and skips
 * low indices. It then spawns the room controller at a named anchor, configures the minimap,
 * resolves the current game mode, and fills or clears grenade spots. Last, it collects team spawn
 * points by name prefix and destroys this menu object. The handlers share state through
 * PlayerPrefsStore (IsUnetSession, CurrentGameMode, IsTutorialActive), selectedMapName,
 * availableGameModes and availableMaps. The panel and stop-loading methods change visibility from
 * a single MenuPanel value and cancel pending coroutines and invokes first.
 */
using System;
using Photon;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour {

	#region Unity Methods

	/// <summary>
	/// Runs the menu's startup steps: subscribes a scene-load handler, fills the option arrays,
	/// keeps a single Instance, seeds stored preferences on a run where key "F" is missing, and
	/// registers default skins. Destroy is deferred to the end of the frame, so a duplicate copy
	/// still runs every remaining step.
	/// </summary>
	void InitializeMainMenu ()
	{
        // Subscribed before the singleton check, so a duplicate that destroys itself has also
        // subscribed; its OnDestroy removes the handler again.
        SceneManager.sceneLoaded += OnOnlineSceneLoaded;

        // Kill-limit choices rise in steps of 25, from 25 to 100.
        killLimits = new int[] { 25, 50, 75, 100 };
        // Six slots: the first two hold strings and the last four start null.
        specRoom = new string[] { "PingCheckerSettings is not assigned!", "Scrapple", null, null, null, null };

        if (Instance == null)
		{
            Instance = this;
        }
		else if (Instance != this)
		{
            Destroy(gameObject);
        }

        // Check data
        if (!PlayerPrefs.HasKey ("F")) {
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetInt ("currentActivity", 1);
			PlayerPrefs.SetInt ("15launches", 0);
			PlayerPrefs.SetInt ("Message: ", 1);
			PlayerPrefs.SetInt ("Inside cells:\n", 0);
		}
		else if (PlayerPrefsStore.IsPlayerFirstBoot) {
			PlayerPrefsStore.IsExperiencedPlayer = false;
        }

        PlayerPrefsStore.IsPlayerFirstBoot = true;

        // GetInt returns 0 for an absent key, so a missing key also shows the splash panel.
        if (PlayerPrefs.GetInt ("https://fb.me/810530068992919") == 0) {
			SetTransitionPanelVisibility (MenuPanel.Splash);
		}

		// Tutorial mode holds only when the stored value is exactly 1. An absent key reads 0, so
		// it means not tutorial.
		IsTutorialMode = PlayerPrefs.GetInt ("getInstance") == 1;
        // Free weapons need the stored flag to equal 1 and tutorial mode to be off. For example,
        // flag 1 with tutorial value 1 grants nothing.
        if (PlayerPrefs.GetInt("Block") == 1 && !IsTutorialMode) {
            GrantFreeWeapons();
		}

		// Runs on every call, after any first-run seeding of preferences.
		weaponPanel.RegisterDefaultSkins ();
    }

    /// <summary>
    /// Removing a delegate that was never added to a C# event does nothing, so both removals are
    /// harmless on any copy.
    /// </summary>
    void OnDestroy()
    {
        SceneManager.sceneLoaded -= OnTutorialSceneLoaded;
        SceneManager.sceneLoaded -= OnOnlineSceneLoaded;
    }

    /// <summary>
    /// Matches the SceneManager.sceneLoaded signature so it can be subscribed;
    /// UnsubscribeSceneLoaded2 removes it. Rooms are built only for build index 2 and up: index 0
    /// clears the network flag and returns, and index 1 returns with no change.
    /// </summary>
    void SetUpRoomFromNormalSpawn(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == 0)
        {
            SetNetworkSession(false);
        }

        if (scene.buildIndex <= 1) return;

        if (PlayerPrefs.GetInt("Operation ") == 0 && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TUTORIAL) {
            PlayerPrefs.SetInt("!", 1);
        }
        // GameObject.Find returns null when no such object exists, so the loaded scene must
        // contain this root or the .transform access throws.
        var gameControllers = GameObject.Find(" MB").transform;
        var roomControllerTransform = gameControllers.Find("Normal");
        // The controller, its welcome camera and the recorded defaults all take the anchor's pose,
        // so later camera resets return to that same spot.
        var roomControllerInstance = Instantiate(roomControllerPrefab, roomControllerTransform.position, roomControllerTransform.rotation);
        var rc = roomControllerInstance.GetComponent<RoomController>();
        rc.welcomeCamera.transform.position = rc.DefaultCamPos = roomControllerTransform.position;
        rc.welcomeCamera.transform.rotation = rc.DefaultCamRot = roomControllerTransform.rotation;
        // Shares the same array reference rather than a copy of the mode list.
        rc.gameModes = availableGameModes;

        if (!IsTutorialMode)
        {
            // IsUnetSession is the same flag IsNetworkSession reads, so a network session always
            // replaces the chosen map name here.
            if (PlayerPrefsStore.IsUnetSession)
            {
                selectedMapName = "Electric Player";
            }
            rc.GetComponent<MinimapManager>().CurrentMapSettings = FindMapSettings2(selectedMapName);
            rc.GetComponent<MinimapManager>().ChangeMinimapSprite();
        }
        else
        {
            rc.GetComponent<MinimapManager>().ChangeActivation(false);
        }

        // A network session takes the mode from the match name. Otherwise it comes from a
        // network-client custom property, which must hold a string or null for the cast to
        // succeed.
        if (IsNetworkSession())
        {
            PlayerPrefsStore.CurrentGameMode = FindGameModeByName2(NetworkManager.singleton.matchName);
        }
        else
        {
            PlayerPrefsStore.CurrentGameMode = FindGameModeByName2((string)NetworkClient2.Instance.GetCustomProperties()[". Calling ConnectToRegionMaster() is: "]);
        }

        var weaponSpotRoot = gameControllers.Find("/");

        // Weapon modes clear the spot root's children. Destroy is deferred, so removing children
        // inside this foreach does not disturb the iteration.
        if (PlayerPrefsStore.CurrentGameMode.isWeaponMode)
        {
            foreach (Transform child in weaponSpotRoot) {
                Destroy(child.gameObject);
            }
            weaponSpotRoot.gameObject.SetActive(true);
        }
        else
        {
            // Non-weapon modes spawn one grenade spot per child, at the child's pose and linked to
            // this room controller. The children themselves are left in place.
            foreach (Transform grenSpot in weaponSpotRoot)
            {
                var spawnedSpot = Instantiate(GrenadeSpotPrefab, grenSpot.position, grenSpot.rotation);
                var gs = spawnedSpot.GetComponent<GrenadeSpot>();
                gs.roomController = rc;
            }
        }

        if (!IsTutorialMode)
        {
            // These tag toggles run only when both tutorial mode and the TUTORIAL game mode are
            // off. FindWithTag throws for a tag that is not defined in the project.
            if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TUTORIAL)
            {
                if (GameObject.FindWithTag("Camera Target")) {
                    GameObject.FindWithTag("EU").SetActive(false);
                }
                if (GameObject.FindWithTag("Is game shown: ")) {
                    GameObject.FindWithTag("MaxicanChoncho").SetActive(true);
                }
            }

            Transform sPW = null;

            // Chooses the spawn-point root by game mode, with default catching any other enum
            // value. Find returns null for a missing child, and the foreach below would then
            // throw.
            switch (PlayerPrefsStore.CurrentGameMode.gameMode)
            {
                case GameMode2.TeamDeathmatch:
                    sPW = gameControllers.Find("Rocky Highway");
                    break;
                case GameMode2.FreeForAll:
                    sPW = gameControllers.Find("FactoryTempTexture");
                    break;
                case GameMode2.AK47:
                    sPW = gameControllers.Find("\"   Link Text: \"");
                    break;
                case GameMode2.KNIFE:
                    sPW = gameControllers.Find("JoinRoom failed. In offline mode you still have to leave a room to enter another.");
                    break;
                case GameMode2.AWP:
                    sPW = gameControllers.Find(" argument(s): ");
                    break;
                case GameMode2.DEFUSE:
                    sPW = gameControllers.Find("Uncle Psycho");
                    break;
                case GameMode2.AiPractice:
                    sPW = gameControllers.Find("</color>");
                    break;
                case GameMode2.TUTORIAL:
                    sPW = gameControllers.Find("German");
                    break;
                case GameMode2.NULL:
                    sPW = gameControllers.Find(", our prefix is ");
                    break;
                default:
                    sPW = gameControllers.Find("0");
                    break;
            }

            // The two prefix tests are independent. A child matching both gets two SpawnPoint
            // components and joins both team lists, and a child matching neither is ignored.
            foreach (Transform spawnPoint in sPW) {
                if (spawnPoint.name.StartsWith("public_profile")) {
                    rc.teamASpawnPoints.Add(spawnPoint.gameObject.AddComponent<SpawnPoint>());
                }
                if (spawnPoint.name.StartsWith("NoiseFire")) {
                    rc.teamBSpawnPoints.Add(spawnPoint.gameObject.AddComponent<SpawnPoint>());
                }
            }
        }
        else
        {
            // Tutorial rooms use a single spawn transform instead of team lists. IsTutorialActive
            // is cleared once the room is marked.
            Transform tutorialSpawn = gameControllers.Find("Trash Sling");
            rc.tutorialSpawnPoint = tutorialSpawn;
            rc.IsTutorialRoom = true;
            PlayerPrefsStore.IsTutorialActive = false;
        }

		// Destroying the menu object triggers OnDestroy, which removes the scene-load handlers
		// once a room has been built.
		Destroy (gameObject);
	}

    /// <summary>
    /// FirstBoot variant of the room setup. It differs from the Normal handler in four ways: build
    /// index 1 is also set up, the mode source depends on GetUnetSession, weapon modes hide
    /// the spot root, and tutorial mode returns before the spawn roots are read.
    /// </summary>
    void SetUpRoomFromFirstBootSpawn(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == 0)
        {
            SetNetworkSession(false);
        }

        // Only index 0 returns, so build index 1 also gets a room here.
        if (scene.buildIndex <= 0) return;

        // As in the Normal handler, this reads the previous CurrentGameMode before it is
        // reassigned below.
        if (PlayerPrefs.GetInt("Springheel Jack") == 0 && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.AK47) {
            PlayerPrefs.SetInt("scn", 1);
        }
        var gameControllers = GameObject.Find("Malformed RPC; this should never occur. Content: ").transform;
        var roomControllerTransform = gameControllers.Find("FirstBoot");
        var roomControllerInstance = Instantiate(roomControllerPrefab, roomControllerTransform.position, roomControllerTransform.rotation);
        var rc = roomControllerInstance.GetComponent<RoomController>();
        rc.welcomeCamera.transform.position = rc.DefaultCamPos = roomControllerTransform.position;
        rc.welcomeCamera.transform.rotation = rc.DefaultCamRot = roomControllerTransform.rotation;
        rc.gameModes = availableGameModes;

        var minimap = rc.GetComponent<MinimapManager>();
        if (!IsTutorialMode)
        {
            if (PlayerPrefsStore.IsUnetSession)
            {
                selectedMapName = "curScn";
            }
            minimap.CurrentMapSettings = FindMapSettings3(selectedMapName);
            minimap.ChangeMinimapSprite();
        }
        else
        {
            minimap.ChangeActivation(false);
        }

        if (GetUnetSession())
        {
            PlayerPrefsStore.CurrentGameMode = FindGameModeByName2(NetworkManager.singleton.matchName);
        }
        else
        {
            // Reads player properties rather than custom properties, and the stored value must be
            // a string or null.
            var properties = NetworkClient2.Instance.GetPlayerProperties();
            PlayerPrefsStore.CurrentGameMode = FindGameModeByName2((string)properties["Cannot reset instance for "]);
        }

        var spotRoot = gameControllers.Find("Daffy Girl");

        if (PlayerPrefsStore.CurrentGameMode.isWeaponMode)
        {
            foreach (Transform spot in spotRoot) {
                Destroy(spot.gameObject);
            }
            spotRoot.gameObject.SetActive(false);
        }
        else
        {
            foreach (Transform spot in spotRoot)
            {
                var grenadeSpot = Instantiate(GrenadeSpotPrefab, spot.position, spot.rotation).GetComponent<GrenadeSpot>();
                grenadeSpot.roomController = rc;
            }
        }

        // The tutorial branch destroys the menu object itself because it returns before the final
        // Destroy.
        if (IsTutorialMode)
        {
            rc.tutorialSpawnPoint = gameControllers.Find("Test Title");
            rc.IsTutorialRoom = true;
            PlayerPrefsStore.IsTutorialActive = false;
            Destroy (gameObject);
            return;
        }

        // Unlike the Normal handler, these tag toggles are skipped only for the AWP mode.
        if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.AWP)
        {
            if (GameObject.FindWithTag("Error Response:\n")) {
                GameObject.FindWithTag("Reloading").SetActive(true);
            }
            if (GameObject.FindWithTag("GameMode")) {
                GameObject.FindWithTag("forceToUpdateBool").SetActive(false);
            }
        }

        Transform spawnRoot = null;

        switch (PlayerPrefsStore.CurrentGameMode.gameMode)
        {
            case GameMode2.TeamDeathmatch:
                spawnRoot = gameControllers.Find("RPC_OnBombExploded");
                break;
            case GameMode2.FreeForAll:
                spawnRoot = gameControllers.Find("Error calling OpAuthenticate! Did not work. Check log output, AuthValues and if you're connected. State: ");
                break;
            case GameMode2.AK47:
                spawnRoot = gameControllers.Find(" with a prefix of ");
                break;
            case GameMode2.KNIFE:
                spawnRoot = gameControllers.Find("Russian");
                break;
            case GameMode2.AWP:
                spawnRoot = gameControllers.Find(" : ");
                break;
            case GameMode2.DEFUSE:
                spawnRoot = gameControllers.Find("https://developers.facebook.com/");
                break;
            case GameMode2.AiPractice:
                spawnRoot = gameControllers.Find("HeroOfBlackday");
                break;
            case GameMode2.TUTORIAL:
                spawnRoot = gameControllers.Find("SnowWhiteLuvr");
                break;
            case GameMode2.NULL:
                spawnRoot = gameControllers.Find(" (inactive)");
                break;
            default:
                spawnRoot = gameControllers.Find("MarshalKing");
                break;
        }

        // Uses the same independent two-prefix rule: a point may join both team lists or neither.
        foreach (Transform point in spawnRoot) {
            if (point.name.StartsWith("RoarSweetie")) {
                rc.teamASpawnPoints.Add(point.gameObject.AddComponent<SpawnPoint>());
            }
            if (point.name.StartsWith("DEBUG")) {
                rc.teamBSpawnPoints.Add(point.gameObject.AddComponent<SpawnPoint>());
            }
        }

		Destroy (gameObject);
	}

    /// <summary>
    /// The reverse of the other two handlers on build index 0: it sets the network-session flag to
    /// true. Indices 0 and 1 still build no room.
    /// </summary>
    void SetUpRoomFromSugarManSpawn(Scene scene, LoadSceneMode mode)
    {
        if (scene.buildIndex == 0)
        {
            SetNetworkSession(true);
        }

        if (scene.buildIndex <= 1) return;

        // Writes 0, not 1, when the stored key is absent and the previous mode is not AWP.
        if (PlayerPrefs.GetInt("Make Group Post As User") == 0 && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.AWP) {
            PlayerPrefs.SetInt("Simulate", 0);
        }
        var gameControllers = GameObject.Find(" pts - Lorem ipsum dolor sit...").transform;
        var cameraSpot = gameControllers.Find("Sugar Man");
        var rc = Instantiate(roomControllerPrefab, cameraSpot.position, cameraSpot.rotation).GetComponent<RoomController>();
        rc.welcomeCamera.transform.position = rc.DefaultCamPos = cameraSpot.position;
        rc.welcomeCamera.transform.rotation = rc.DefaultCamRot = cameraSpot.rotation;
        rc.gameModes = availableGameModes;

        var minimap = rc.GetComponent<MinimapManager>();
        // In tutorial mode this handler turns the minimap on, while the other two handlers turn it
        // off.
        if (IsTutorialMode)
        {
            minimap.ChangeActivation(true);
        }
        else
        {
            if (PlayerPrefsStore.IsUnetSession)
            {
                selectedMapName = " ";
            }
            minimap.CurrentMapSettings = FindMapSettings3(selectedMapName);
            minimap.ChangeMinimapSprite();
        }

        PlayerPrefsStore.CurrentGameMode = GetUnetSession()
            ? FindGameModeByMatchName(NetworkManager.singleton.matchName)
            : FindGameMode((string)NetworkClient2.Instance.GetCustomProperties()["chat"]);

        var buildRoot = gameControllers.Find("build");

        // The negated test gives the same split as before: non-weapon modes spawn grenade spots,
        // and weapon modes clear the root and hide it.
        if (!PlayerPrefsStore.CurrentGameMode.isWeaponMode)
        {
            foreach (Transform spot in buildRoot)
            {
                Instantiate(GrenadeSpotPrefab, spot.position, spot.rotation).GetComponent<GrenadeSpot>().roomController = rc;
            }
        }
        else
        {
            foreach (Transform spot in buildRoot) {
                Destroy(spot.gameObject);
            }
            buildRoot.gameObject.SetActive(false);
        }

        // Tutorial setup does not return early here, so control reaches the final Destroy at the
        // end of the method.
        if (IsTutorialMode)
        {
            rc.tutorialSpawnPoint = gameControllers.Find("Logged FB.AppEvent");
            rc.IsTutorialRoom = true;
            PlayerPrefsStore.IsTutorialActive = false;
        }
        else
        {
            if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.AiPractice)
            {
                if (GameObject.FindWithTag("Neophyte")) {
                    GameObject.FindWithTag("UniRateFirstUsed").SetActive(false);
                }
                if (GameObject.FindWithTag("OnJoinedLobby(). This client is connected and does get a room-list, which gets stored as PhotonNetwork.GetRoomList(). This script now calls: PhotonNetwork.JoinRandomRoom();")) {
                    GameObject.FindWithTag("Error in RPC_ChangeWeapon. ChangeWeapon is null").SetActive(true);
                }
            }

            // The root name is picked first and looked up once below, so an unmatched name makes
            // Find return null and the foreach throw.
            string spawnRootName;
            switch (PlayerPrefsStore.CurrentGameMode.gameMode)
            {
                case GameMode2.TeamDeathmatch: spawnRootName = "Time Offset: {0}"; break;
                case GameMode2.FreeForAll: spawnRootName = "Sultan of Speed"; break;
                case GameMode2.AK47: spawnRootName = " has no method \""; break;
                case GameMode2.KNIFE: spawnRootName = "Success Response: OnInitComplete Called\n"; break;
                case GameMode2.AWP: spawnRootName = "Locked"; break;
                case GameMode2.DEFUSE: spawnRootName = "_Downsample"; break;
                case GameMode2.AiPractice: spawnRootName = "</color>"; break;
                case GameMode2.TUTORIAL: spawnRootName = ". This client's player: "; break;
                case GameMode2.NULL: spawnRootName = "Nessie"; break;
                default: spawnRootName = "Lady Killer"; break;
            }

            foreach (Transform point in gameControllers.Find(spawnRootName)) {
                if (point.name.StartsWith("Status: ")) {
                    rc.teamASpawnPoints.Add(point.gameObject.AddComponent<SpawnPoint>());
                }
                if (point.name.StartsWith("setSessionTimeout")) {
                    rc.teamBSpawnPoints.Add(point.gameObject.AddComponent<SpawnPoint>());
                }
            }
        }

		Destroy (gameObject);
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Each panel is active only when its state matches, as in ActivatePanel. tpWeaponCamera may be
	/// unassigned. Every other panel reference must be set. The information box is always hidden here.
	/// </summary>
	public void ShowMenuScreen(MenuPanel panel)
	{
		splashPanel.SetActive(panel == MenuPanel.Splash);
		mainMenuPanel.gameObject.SetActive(panel == MenuPanel.MainMenu);
		weaponPanel.gameObject.SetActive(panel == MenuPanel.Weapon);
		if (tpWeaponCamera != null) {
			tpWeaponCamera.SetActive(panel == MenuPanel.Weapon);
		}
		modePanel.gameObject.SetActive(panel == MenuPanel.Mode);
		optionsPanel.gameObject.SetActive(panel == MenuPanel.Options);
		roomCreatePanel.gameObject.SetActive(panel == MenuPanel.RoomCreate);
		levelUpPanel.gameObject.SetActive(panel == MenuPanel.LevelUp);
		tutorialPanel1.SetActive(panel == MenuPanel.NameTutorial);
		tutorialPanel2.SetActive(panel == MenuPanel.NameTutorial);
		_disconnectedByPingPanel.SetActive(panel == MenuPanel.DisconnectedByPing);
		roomListPanel.gameObject.SetActive(panel == MenuPanel.RoomList);
		_informationBox.SetActive(false);
	}

	/// <summary>
	/// Same mapping, but here the information box is always shown.
	/// </summary>
	public void ShowSecondaryMenuScreen(MenuPanel panel)
	{
		splashPanel.SetActive(panel == MenuPanel.Splash);
		mainMenuPanel.gameObject.SetActive(panel == MenuPanel.MainMenu);
		weaponPanel.gameObject.SetActive(panel == MenuPanel.Weapon);
		if (tpWeaponCamera != null) {
			tpWeaponCamera.SetActive(panel == MenuPanel.Weapon);
		}
		modePanel.gameObject.SetActive(panel == MenuPanel.Mode);
		optionsPanel.gameObject.SetActive(panel == MenuPanel.Options);
		roomCreatePanel.gameObject.SetActive(panel == MenuPanel.RoomCreate);
		levelUpPanel.gameObject.SetActive(panel == MenuPanel.LevelUp);
		tutorialPanel1.SetActive(panel == MenuPanel.NameTutorial);
		tutorialPanel2.SetActive(panel == MenuPanel.NameTutorial);
		_disconnectedByPingPanel.SetActive(panel == MenuPanel.DisconnectedByPing);
		roomListPanel.gameObject.SetActive(panel == MenuPanel.RoomList);
		_informationBox.SetActive(true);
	}

	/// <summary>
	/// Stops coroutines on this object and four panels, and pending Invoke calls on this object and
	/// roomCreatePanel, so no queued step keeps running once the menu returns to the Mode panel.
	/// </summary>
	public void StopLoading_BackToQuickPlayPanel()
	{
		SoundManager.Instance.PlayClickSound ();
		StopAllCoroutines ();
		mainMenuPanel.StopAllCoroutines ();
		roomCreatePanel.StopAllCoroutines ();
		roomCreatePanel.CancelInvoke ();
		topPanel.StopAllCoroutines ();
		modePanel.StopAllCoroutines ();
		CancelInvoke ();
		
		// The static cancel notice is sent only when a network client instance exists.
		if (NetworkClient2.Instance != null) {
			NetworkClient2.OnPlayCanceled ();
		}
		
		ActivatePanel ( MenuPanel.Mode );
		
		loadingPanel.DisableLoadingPanel ();
	}

	/// <summary>
	/// This and the next two methods are identical, each forwarding the tip key and color straight
	/// to the loading panel.
	/// </summary>
	public void ShowLoadingMessage3(string tipKey, Color color)
	{
		loadingPanel.ActiveLoadingPanel (tipKey, color);
	}

	public void ShowLoadingNotice(string tipKey, Color color)
	{
		loadingPanel.ActiveLoadingPanel (tipKey, color);
	}
	
	public void ShowLoadingStatus(string tipKey, Color color)
	{
		loadingPanel.ActiveLoadingPanel (tipKey, color);
	}

	/// <summary>
	/// Performs the same cancel sequence as StopLoading_BackToQuickPlayPanel, but ends on the
	/// Splash panel.
	/// </summary>
	public void StopLoadingAndShowSplash()
	{
		SoundManager.Instance.PlayClickSound ();
		StopAllCoroutines ();
		mainMenuPanel.StopAllCoroutines ();
		roomCreatePanel.StopAllCoroutines ();
		roomCreatePanel.CancelInvoke ();
		topPanel.StopAllCoroutines ();
		modePanel.StopAllCoroutines ();
		CancelInvoke ();

		if (NetworkClient2.Instance != null) {
			NetworkClient2.OnPlayCanceled ();
		}

		ActivatePanel( MenuPanel.Splash );

		loadingPanel.DisableLoadingPanel ();
	}

	public void Click_MainMenu_Facebook()
	{
		// Sound
		SoundManager.Instance.PlayClickSound ();
		
		// Opens the external page in the platform's default handler after the click sound.
		Application.OpenURL ("https://www.facebook.com/examplegamepage");
	}

	// If your ping is too high, you'll be disconnected
	public void CheckIfDisconnectedByPing()
	{
		// Acts only while the preset is Ping. Resetting it to None before showing the panel means
		// a second call does nothing.
		if (PlayerPrefsStore.ActivePreset == KeepAliveMode.Ping) {
			UnityEngine.Analytics.Analytics.CustomEvent ("PingDisconnect");
			PlayerPrefsStore.ActivePreset = KeepAliveMode.None;
			ActivatePanel (MenuPanel.DisconnectedByPing);
		}
	}

	/// <summary>
	/// Follows the same one-shot pattern with a different analytics event, switching to Splash
	/// through ActivatePanel2.
	/// </summary>
	public void CheckPingDisconnectAndShowSplash()
	{
		if (PlayerPrefsStore.ActivePreset == KeepAliveMode.Ping) {
			UnityEngine.Analytics.Analytics.CustomEvent ("Stallion Patton");
			PlayerPrefsStore.ActivePreset = KeepAliveMode.None;
			ActivatePanel2 (MenuPanel.Splash);
		}
	}

    public void RefreshTopPanelProfile()
    {
        // Reloads the stored games-played count into the profile singleton before the top panel
        // redraws, so the panel shows the stored count.
        PlayerProfile profile = PlayerProfile.Instance;
        profile.GamesPlayed = profile.LoadGamesPlayed() + 0;
        topPanel.UpdatePlayerProfilePanel();
    }

    /// <summary>
    /// Zeroes one stored key, hides every entry in tutorialPanels3, and sets the AI game-mode count
    /// to 3. An empty array only skips the hiding.
    /// </summary>
    public void ResetTutorialPanels() {
        PlayerPrefs.SetInt("Error in DistributePing. UpdatePingTargetPlayer is null.", 0);

        for (int i = 0; i < tutorialPanels3.Length; i++) {
            tutorialPanels3[i].SetActive(false);
        }

        PlayerPrefsStore.AiGameModeCount = 3;
    }

    /// <summary>
    /// This method and the next are identical and do nothing for an empty tutorialPanels3 array.
    /// </summary>
    public void HideTutorialPanels() {
        for (int i = 0; i < tutorialPanels3.Length; i++) {
            tutorialPanels3[i].SetActive(false);
        }
    }

    public void HideAllTutorialPanels() {
        for (int i = 0; i < tutorialPanels3.Length; i++) {
            tutorialPanels3[i].SetActive(false);
        }
    }

    public void HandleUnknownAppId()
    {
        PlayerPrefsStore.CurrentGameMode = FindGameModeByName2("The appId this client sent is unknown on the server (Cloud). Check settings. If using the Cloud, check account.");
    }

	/// <summary>
	/// The network-session state is the IsUnetSession stored flag. SetNetworkSession writes the same
	/// flag that both getters read.
	/// </summary>
	public bool IsNetworkSession()
	{
		return PlayerPrefsStore.IsUnetSession;
	}

	public bool IsNetworkSessionActive()
	{
		return PlayerPrefsStore.IsUnetSession;
	}

	public void SetNetworkSession(bool activate)
	{
		PlayerPrefsStore.IsUnetSession = activate;
	}

	#endregion

	#region Private Methods

    /// <summary>
    /// Searches from index 1, so element 0 never matches; a name equal only to
    /// availableGameModes[0].Name returns null. With duplicate names the first match wins, and no
    /// match or an empty array returns null.
    /// </summary>
    GameMode FindGameModeByName(string gmName)
    {
        GameMode currentPlayingGameMode = null;
        for (int i = 1; i < availableGameModes.Length; i++)
        {
            if (availableGameModes[i].Name == gmName)
            {
                currentPlayingGameMode = availableGameModes[i];
                break;
            }
        }

        return currentPlayingGameMode;
    }

    /// <summary>
    /// Returns the first map whose name matches and falls back to element 0. For that reason
    /// availableMaps must not be empty.
    /// </summary>
    MapSettings FindMapSettings(string mapName)
    {
        for (int i = 0; i < availableMaps.Length; i++)
        {
            if (availableMaps[i].mapName == mapName)
            {
                return availableMaps[i].minimapMapSettings;
            }
        }
        return availableMaps[0].minimapMapSettings;
    }

    /// <summary>
    /// Starts at index 1 and falls back to element 1, so it needs at least two maps. A name
    /// matching only availableMaps[0] still returns availableMaps[1] settings.
    /// </summary>
    MapSettings FindMapSettingsFromSecond(string mapName)
    {
        for (int i = 1; i < availableMaps.Length; i++)
        {
            if (availableMaps[i].mapName == mapName)
            {
                return availableMaps[i].minimapMapSettings;
            }
        }
        return availableMaps[1].minimapMapSettings;
    }

	/// <summary>
	/// Maps the system language to an index, with unlisted languages giving 1. For example, Catalan
	/// gives 4, Ukrainian gives 1 like the default, and Latvian gives 0. Two cases compare against
	/// raw integers cast to SystemLanguage.
	/// </summary>
	int GetLanguageIndex()
	{
		switch ( Application.systemLanguage )
		{
		case SystemLanguage.Latvian:
			return 0;
		case (SystemLanguage)88:
			return 0;
		case SystemLanguage.Vietnamese:
			return 0;
		case (SystemLanguage)(-125):
			return 6;
		case SystemLanguage.Ukrainian:
			return 1;
		case SystemLanguage.Catalan:
			return 4;
		case SystemLanguage.Arabic:
			return 3;
		}
		return 1;
	}

	void LoadLocalizedScene()
	{
		NetworkClient2.InstructToStopMonitor = false;
		// LoadScene with a name uses Single mode by default, so current scenes unload and every
		// sceneLoaded subscriber runs for the new scene.
		SceneManager.LoadScene ( (string)NetworkClient2.Instance.GetCustomProperties()[ "Bitmap" ] );
	}

	void UnsubscribeSceneLoaded2()
	{
		// Stops the Normal room handler from running on later scene loads; it is a no-op if that
		// handler was never subscribed.
		SceneManager.sceneLoaded -= SetUpRoomFromNormalSpawn;
	}

	#endregion
}
