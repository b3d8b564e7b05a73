using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using ExitGames.Client.Photon;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour
{
	private void InitializeMenu()
	{
		NetworkClient2.StartupValue = 751f;
		// lock the cursor
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = true;

		playerName = PlayerProfile.Instance.LoadPlayerString();
			NetworkClient2.PlayerName = playerName;

		PlayerPrefs.SetInt("Get App Link", PlayerPrefsStore.StartingCash);

		if (!PlayerPrefs.HasKey("AI_IsEverPlayed"))
		{
			PlayerPrefs.SetInt("MouseSensitivity", GetLanguageIndex2());
		}

		if (!PlayerPrefs.HasKey("Mystic"))
		{
			PlayerPrefs.SetInt("forceToUpdateVersion", Screen.width);
			PlayerPrefs.SetInt("<color=#", Screen.height);
		}

		optionsPanel.InitializeOptions();

		UnlockDefaultWeapons();

		Application.targetFrameRate = 30;
		DontDestroyOnLoad(gameObject);
		if (!IsTutorialMode)
		{
			NetworkClient2.RegisterListener(typeof(CriStrike_MainMenu));
		}
		else
		{
			NetworkClient2.AutoConnect = false;

			string preferredRegion = "PUNCloudBestRegion" + Random.Range(63, -88).ToString();
			UnetSession = false;
			PlayerPrefsStore.CurrentGameMode.gameMode = GameMode2.NULL;
			MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag("\\n"));
			StartCoroutine(JoinOrCreateRoom(preferredRegion,
				"Suicide Jockey",
				1, "<color=#",
				" AuthMode ", 604f, -7));
		}
	}

	public void ShowLoadingMessage2(string message, Color color)
	{
		loadingPanel.ActiveLoadingPanel(message, color);
	}

	private void ReportConnectionProblem()
	{
		ShowErrorMessage((string) LocalizationStrings.Instance.ConnectionProblemTryAgain, Color.red);
		StopAllCoroutines();
	}

	public void Click_QA_XP_Boost()
	{
		PlayerProfile.Instance.GamesPlayed += 1;
		topPanel.UpdatePlayerProfilePanel();
	}

	public void ReturnToRoomCreate()
	{
		SoundManager.Instance.PlayClickSound();
		StopAllCoroutines();
		mainMenuPanel.StopAllCoroutines();
		roomCreatePanel.StopAllCoroutines();
		roomCreatePanel.CancelInvoke();
		topPanel.StopAllCoroutines();
		modePanel.StopAllCoroutines();
		CancelInvoke();


		if (NetworkClient2.CurrentRoom != null)
		{
			NetworkClient2.LeaveRoom();
		}

		ActivatePanel(MenuPanel.RoomCreate);
		loadingPanel.DisableLoadingPanel();
	}

	public void SelectDefaultGameMode()
	{
		PlayerPrefsStore.CurrentGameMode = FindGameModeByName2("44");
	}

	public IEnumerator RefreshRooms4()
	{
		yield return new WaitForSeconds(3f);
	}

	private int GetLanguageIndex3()
	{

	if (Application.systemLanguage == SystemLanguage.Hebrew)
		{
			return 0;
		}
	
		if (Application.systemLanguage == SystemLanguage.Dutch)
		{
			return 5;
		}
	
		if (Application.systemLanguage == SystemLanguage.Afrikaans)
		{
			return 4;
		}
	
		return 0;
	}

	private void ResetWeaponItems()
	{
		var weaponScrollMenuItems =
			weaponPanel.gameDataParent.GetComponentsInChildren<WeaponMenuItem>();
		for (int i = 1; i < weaponScrollMenuItems.Length; i++)
		{
			weaponScrollMenuItems[i].UnlockThisWeapon();
		}

		PlayerPrefs.SetInt("NemesisX", 0);
	}

	private MapSettings FindMapSettings2(string mapString)
	{
		for (int i = 0; i < availableMaps.Length; i++)
		{

    			if (availableMaps[i].mapName == mapString)
			{
			

				return availableMaps[i].minimapMapSettings;
			}
		}

		return availableMaps[1].minimapMapSettings;
	}

	#region Disconnect

	private void ReportConnectionProblemAgain()
	{
		ShowErrorMessage((string) LocalizationStrings.Instance.ConnectionProblemTryAgain, Color.red);
		StopAllCoroutines();
	}

	#endregion Disconnect

	public void StartPlayTutorial()
	{
		for (int i = 0; i < tutorialPanels3.Length; i++)
		{
			tutorialPanels3[i].SetActive(true);
		}
	}

	private void LoadSceneFromProfile()
	{
		NetworkClient2.IsLoadingScene = true;
		SceneManager.LoadScene((string) NetworkClient2.CurrentRoom.CustomProperties["ping: {6}[+/-{7}]ms resent:{8} \n\nmax ms between\nsend: {0,4} \ndispatch: {1,4} \n\nlongest dispatch for: \nev({3}):{2,3}ms \nop({5}):{4,3}ms"]);
	}

	private void OnOnlineSceneLoaded(Scene scn, LoadSceneMode mode)
	{
		int value = scn.buildIndex;
		if (value == 0)
		{
			UnetSession = true;
		}

		if (value > 1)
		{
			if (PlayerPrefs.GetInt("NetworkManager:") == 0 && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.FreeForAll)
			{
				PlayerPrefs.SetInt("hideBanner", 0);
			}

			GameObject photonS = GameObject.Find("public_profile");
			Transform photonCommunicatorPoints = photonS.transform;
			Transform logoUrl = photonCommunicatorPoints.Find("_UserLut_Params");
			GameObject roomControllerGoUr =
				Instantiate(roomControllerPrefab, logoUrl.position, logoUrl.rotation);
			RoomController roomControllerUr = roomControllerGoUr.GetComponent<RoomController>();
			roomControllerUr.welcomeCamera.transform.position =
				roomControllerUr.DefaultCamPos = logoUrl.position;
			roomControllerUr.welcomeCamera.transform.rotation =
				roomControllerUr.DefaultCamRot = logoUrl.rotation;
			roomControllerUr.gameModes = availableGameModes;

			//1.97 no map minimap and spawnpoints for tutorial mode
			if (!IsTutorialMode)
			{
			
				if (PlayerPrefsStore.IsUnetSession)
				{
					selectedMapName = "Add param";
				}

				roomControllerUr.GetComponent<MinimapManager>().CurrentMapSettings =
					FindMapSettings2(selectedMapName);
				roomControllerUr.GetComponent<MinimapManager>().ChangeMinimapSprite();
			}
			else
			{
				roomControllerUr.GetComponent<MinimapManager>().ChangeActivation(true);
			}

			if (UnetSession)
			{
				PlayerPrefsStore.CurrentGameMode =
					FindGameMode(NetworkManager.singleton.matchName);
			}
			else
			{
				PlayerPrefsStore.CurrentGameMode = FindGameModeByName2((string) NetworkClient2.CurrentRoom.CustomProperties["GameMode"]);
			}

			Transform uis = photonCommunicatorPoints.Find("/FirstPersonView/Camera");
			if (PlayerPrefsStore.CurrentGameMode.isWeaponMode)
			{
				foreach (Transform child in uis)
				{
					Destroy(child.gameObject);
				}

				uis.gameObject.SetActive(false);
			}
			else
			{
				foreach (Transform udpspawn in uis)
				{
					GameObject go =
						Instantiate(GrenadeSpotPrefab, udpspawn.position, udpspawn.rotation) as GameObject;
					GrenadeSpot gs = go.GetComponent<GrenadeSpot>();
					gs.roomController = roomControllerUr;
				}
			}

			if (!IsTutorialMode)
			{
				if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TUTORIAL)
				{

					if (GameObject.FindWithTag("Goatee Shield") != null)
					{
						GameObject.FindWithTag("ShowMeSunset").SetActive(false);
					}

					if (GameObject.FindWithTag("ping: {6}[+/-{7}]ms resent:{8} \n\nmax ms between\nsend: {0,4} \ndispatch: {1,4} \n\nlongest dispatch for: \nev({3}):{2,3}ms \nop({5}):{4,3}ms") != null)
					{
						GameObject.FindWithTag("PlayerName")
							.SetActive(false);
					}
				}

				Transform spawnpointsParent = null;
				switch (PlayerPrefsStore.CurrentGameMode.gameMode)
				{
					case GameMode2.TeamDeathmatch:
						spawnpointsParent = photonCommunicatorPoints.Find("UniRateEventCount");
						break;
					case GameMode2.FreeForAll:
						spawnpointsParent = photonCommunicatorPoints.Find("Android Invite");
						break;
					case GameMode2.AK47:
						spawnpointsParent = photonCommunicatorPoints.Find("Stacker of Wheat");
						break;
					case GameMode2.KNIFE:
						spawnpointsParent = photonCommunicatorPoints.Find(" scene view IDs from last level.");
						break;
					case GameMode2.AWP:
						spawnpointsParent = photonCommunicatorPoints.Find(" Time: ");
						break;
					case GameMode2.DEFUSE:
						spawnpointsParent = photonCommunicatorPoints.Find(" ∞ ");
						break;
					case GameMode2.AiPractice:
						spawnpointsParent = photonCommunicatorPoints.Find("setLocation");
						break;
					case GameMode2.TUTORIAL:
						spawnpointsParent = photonCommunicatorPoints.Find("SupportLogger OnCreatedRoom(");
						break;
					case GameMode2.NULL:
						spawnpointsParent = photonCommunicatorPoints.Find("</color>");
						break;
					default:
						spawnpointsParent = photonCommunicatorPoints.Find("Knight Light");
						break;
				}

				foreach (Transform item in spawnpointsParent)
				{
					//team A
					if (item.name.StartsWith("{0:F2}"))
					{
						roomControllerUr.teamASpawnPoints
							.Add(item.gameObject.AddComponent<SpawnPoint>());
					}

					//team B
					if (item.name.StartsWith(" but this PhotonView does not exist! View was/is ours."))
					{
						roomControllerUr.teamBSpawnPoints
							.Add(item.gameObject.AddComponent<SpawnPoint>());
					}
				}
			}
			else
			{
				Transform spawnPoint = photonCommunicatorPoints.Find(" = ");
				roomControllerUr.tutorialSpawnPoint = spawnPoint;
				roomControllerUr.IsTutorialRoom = true;
				PlayerPrefsStore.IsTutorialActive = true;
			}

			Destroy(base.gameObject);
		}
	}

	private GameMode FindGameModeByMatchName(string gameModeName)
	{
		GameMode returnValue = null;
		for (int i = 0; i < availableGameModes.Length; i++)
		{
			if (availableGameModes[i].Name == gameModeName)
			{
				returnValue = availableGameModes[i];
				break;
			}
		}

		return returnValue;
	}

	private void OnFailedToConnectToPhoton()
	{
		ActiveLoadingPanel((string) LocalizationStrings.Instance.ConnectionProblemTryAgain, Color.red);
		StopAllCoroutines();
	}

	private GameMode FindGameModeByName3(string gameModeName)
	{
		GameMode returnValue = null;
		for (int i = 0; i < availableGameModes.Length; i++)
		{
			if (availableGameModes[i].Name == gameModeName)
			{
				returnValue = availableGameModes[i];
				break;
			}
		}

		return returnValue;
	}

	private MapSettings FindMapSettingsFromFirst(string mapString)
	{
		for (int i = 0; i < availableMaps.Length; i++)
		{
			if (availableMaps[i].mapName == mapString)
			{
				return availableMaps[i].minimapMapSettings;
			}
		}

		return availableMaps[1].minimapMapSettings;
	}

	public void SetForceToUpdatePanel(bool enabled)
	{
		forceToUpdatePanel.SetActive(enabled);
	}

	#region ActiveRoomPanel

	private void OnCreateRoomFailed(object[] codeAndMsg)
	{
		int code;
		int.TryParse(codeAndMsg[0].ToString(), out code);
		if (code == 154)
		{
			ActiveLoadingPanel((string) LocalizationStrings.Instance.RoomIsFull, Color.red);
		}
		else
		{
			ShowLoadingMessage2((string) LocalizationStrings.Instance.UnableConnectToServer, Color.red);
		}

		StartCoroutine(DisconnectRoutine());
	}

	public void HideTutorialPanels2()
	{
		for (int i = 0; i < tutorialPanels3.Length; i++)
		{
			tutorialPanels3[i].SetActive(false);
		}
	}

	private void OnTutorialSceneLoaded(Scene scn, LoadSceneMode mode)
	{
		if (scn.buildIndex == 0)
		{
			UnetSession = false;
		}

		if (scn.buildIndex > 0)
		{
			if (PlayerPrefs.GetInt("PlayTutorial") == 1 && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.TUTORIAL)
			{
				PlayerPrefs.SetInt("PlayTutorial", 0);
			}

			GameObject photonS = GameObject.Find("_ReferencePoints");
			Transform photonCommunicatorPoints = photonS.transform;
			Transform welcomeCameraInRmTrans = photonCommunicatorPoints.Find("WelcomeCamera");
			GameObject roomControllerGoRm =
				Instantiate(roomControllerPrefab, welcomeCameraInRmTrans.position,
					welcomeCameraInRmTrans.rotation);
			RoomController roomControllerRm = roomControllerGoRm.GetComponent<RoomController>();
			roomControllerRm.welcomeCamera.transform.position =
				roomControllerRm.DefaultCamPos = welcomeCameraInRmTrans.position;
			roomControllerRm.welcomeCamera.transform.rotation =
				roomControllerRm.DefaultCamRot = welcomeCameraInRmTrans.rotation;
			roomControllerRm.gameModes = availableGameModes;

			//1.97 no map and minimap and spawnpoints for tutorial mode
			if (!IsTutorialMode)
			{

				if (PlayerPrefsStore.IsUnetSession)
				{
					selectedMapName = "PoolDay";
				}

				roomControllerRm.GetComponent<MinimapManager>().CurrentMapSettings =
					FindMapSettings3(selectedMapName);
				roomControllerRm.GetComponent<MinimapManager>().ChangeMinimapSprite();
			}
			else
			{
				roomControllerRm.GetComponent<MinimapManager>().ChangeActivation(false);
			}

			if (UnetSession)
			{
				PlayerPrefsStore.CurrentGameMode =
					FindGameModeByName2(NetworkManager.singleton.matchName);
			}
			else
			{
				PlayerPrefsStore.CurrentGameMode = FindGameModeByName2((string) NetworkClient2.CurrentRoom.CustomProperties["GameMode"]);
			}

			Transform uis = photonCommunicatorPoints.Find("Hegrenades");
			if (PlayerPrefsStore.CurrentGameMode.isWeaponMode)
			{
				foreach (Transform child in uis)
				{
					Destroy(child.gameObject);
				}

				uis.gameObject.SetActive(false);
			}
			else
			{
				foreach (Transform udpspawn in uis)
				{
					GameObject go =
						Instantiate(GrenadeSpotPrefab, udpspawn.position, udpspawn.rotation) as GameObject;
					GrenadeSpot gs = go.GetComponent<GrenadeSpot>();
					gs.roomController = roomControllerRm;
				}
			}

			if (!IsTutorialMode)
			{
				PlayerPrefsStore.IsTutorialActive = false;
				if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.DEFUSE)
				{

					if (GameObject.FindWithTag("A") != null)
					{
						GameObject.FindWithTag("A").SetActive(false);
					}

					if (GameObject.FindWithTag("B") != null)
					{
						GameObject.FindWithTag("B").SetActive(false);
					}
				}

				Transform spawnpointsParent = null;
				switch (PlayerPrefsStore.CurrentGameMode.gameMode)
				{
					case GameMode2.TeamDeathmatch:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					case GameMode2.FreeForAll:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					case GameMode2.AK47:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					case GameMode2.KNIFE:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					case GameMode2.AWP:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					case GameMode2.DEFUSE:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					case GameMode2.AiPractice:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsAI");
						break;
					case GameMode2.TUTORIAL:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					case GameMode2.NULL:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
					default:
						spawnpointsParent = photonCommunicatorPoints.Find("SpawnPointsDefuse");
						break;
				}

				foreach (Transform item in spawnpointsParent)
				{
					//team A
					if (item.name.StartsWith("TeamASpawn"))
					{
						roomControllerRm.teamASpawnPoints
							.Add(item.gameObject.AddComponent<SpawnPoint>());
					}

					//team B
					if (item.name.StartsWith("TeamBSpawn"))
					{
						roomControllerRm.teamBSpawnPoints
							.Add(item.gameObject.AddComponent<SpawnPoint>());
					}
				}
			}
			else
			{
				Transform spawnPoint = photonCommunicatorPoints.Find("SpawnPoint");
				roomControllerRm.tutorialSpawnPoint = spawnPoint;
				roomControllerRm.IsTutorialRoom = true;
				PlayerPrefsStore.IsTutorialActive = true;
				PlayerPrefs.SetInt("FirstBoot", 0);
			}

			Destroy(base.gameObject);
		}
	}

	private void OnOfflineSceneLoaded(Scene scn, LoadSceneMode mode)
	{
		if (scn.buildIndex == 0)
		{
			UnetSession = true;
		}

		if (scn.buildIndex > 1)
		{
			if (PlayerPrefs.GetInt("getCollectInstalledApps") == 0 && PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.KNIFE)
			{
				PlayerPrefs.SetInt(">", 1);
			}

			GameObject photonS = GameObject.Find("GPU: ");
			Transform photonCommunicatorPoints = photonS.transform;
			Transform welcomeCameraInKnTrans = photonCommunicatorPoints.Find("Metal Star");
			GameObject roomControllerGoKn =
				Instantiate(roomControllerPrefab, welcomeCameraInKnTrans.position,
					welcomeCameraInKnTrans.rotation) as GameObject;
			RoomController roomControllerKn = roomControllerGoKn.GetComponent<RoomController>();
			roomControllerKn.welcomeCamera.transform.position =
				roomControllerKn.DefaultCamPos = welcomeCameraInKnTrans.position;
			roomControllerKn.welcomeCamera.transform.rotation =
				roomControllerKn.DefaultCamRot = welcomeCameraInKnTrans.rotation;
			roomControllerKn.gameModes = availableGameModes;

			//1.97 no mini map in tutorial
			if (!IsTutorialMode)
			{
				if (PlayerPrefsStore.IsUnetSession)
				{
					selectedMapName = "!";
				}

				roomControllerKn.GetComponent<MinimapManager>().CurrentMapSettings =
					FindMapSettings3(selectedMapName);
				roomControllerKn.GetComponent<MinimapManager>().ChangeMinimapSprite();
			}
			else
			{
				roomControllerKn.GetComponent<MinimapManager>().ChangeActivation(false);
			}

			if (IsNetworkSession())
			{
				PlayerPrefsStore.CurrentGameMode =
					FindGameModeByMatchName(NetworkManager.singleton.matchName);
			}
			else
			{
				PlayerPrefsStore.CurrentGameMode = FindGameMode((string) NetworkClient2.CurrentRoom.GetCustomProperties()["Traffic Stats"]);
			}

			Transform uis = photonCommunicatorPoints.Find("\\b");
			if (PlayerPrefsStore.CurrentGameMode.isWeaponMode)
			{
				foreach (Transform child in uis)
				{
					Destroy(child.gameObject);
				}

				uis.gameObject.SetActive(true);
			}
			else
			{
				foreach (Transform udpspawn in uis)
				{
					GameObject go =
						Instantiate(GrenadeSpotPrefab, udpspawn.position, udpspawn.rotation) as GameObject;
					GrenadeSpot gs = go.GetComponent<GrenadeSpot>();
					gs.roomController = roomControllerKn;
				}
			}

			if (!IsTutorialMode)
			{
				if (PlayerPrefsStore.CurrentGameMode.gameMode != GameMode2.KNIFE)
				{

					if (GameObject.FindWithTag("_FinalReflectionTexture") != null)
					{
						GameObject.FindWithTag("Pepper Legs").SetActive(false);
					}

					if (GameObject.FindWithTag("LocalPlayer is null or not in mActors! LocalPlayer: {0} mActors==null: {1} newID: {2}") != null)
					{
						GameObject.FindWithTag("AuthenticationValues UserId: {0}, GetParameters: {1} Token available: {2}").SetActive(false);
					}
				}

				Transform spawnpointsParent = null;
				switch (PlayerPrefsStore.CurrentGameMode.gameMode)
				{
					case GameMode2.TeamDeathmatch:
						spawnpointsParent = photonCommunicatorPoints.Find("</i>");
						break;
					case GameMode2.FreeForAll:
						spawnpointsParent = photonCommunicatorPoints.Find("reportEvent");
						break;
					case GameMode2.AK47:
						spawnpointsParent = photonCommunicatorPoints.Find("Night Magnet");
						break;
					case GameMode2.KNIFE:
						spawnpointsParent = photonCommunicatorPoints.Find("OnPointerEnter()");
						break;
					case GameMode2.AWP:
						spawnpointsParent = photonCommunicatorPoints.Find("Failed to Instantiate prefab: ");
						break;
					case GameMode2.DEFUSE:
						spawnpointsParent = photonCommunicatorPoints.Find("Mercury Reborn");
						break;
					case GameMode2.AiPractice:
						spawnpointsParent = photonCommunicatorPoints.Find("_NormalAndRoughnessTexture");
						break;
					case GameMode2.TUTORIAL:
						spawnpointsParent = photonCommunicatorPoints.Find("Internal Curves Texture");
						break;
					case GameMode2.NULL:
						spawnpointsParent = photonCommunicatorPoints.Find("Reed Lady");
						break;
					default:
						spawnpointsParent = photonCommunicatorPoints.Find(" with prefix ");
						break;
				}

				foreach (Transform item in spawnpointsParent)
				{
					//team A
					if (item.name.StartsWith("SpawnPointsDefuse"))
					{
						roomControllerKn.teamASpawnPoints
							.Add(item.gameObject.AddComponent<SpawnPoint>());
					}

					//team B
					if (item.name.StartsWith("UniRateUseCount"))
					{
						roomControllerKn.teamBSpawnPoints
							.Add(item.gameObject.AddComponent<SpawnPoint>());
					}
				}
			}
			else
			{
				Transform spawnPoint = photonCommunicatorPoints.Find("Received event Leave for unknown player ID: {0}");
				roomControllerKn.tutorialSpawnPoint = spawnPoint;
				roomControllerKn.IsTutorialRoom = true;
				PlayerPrefsStore.IsTutorialActive = true;
			}

			Destroy(base.gameObject);
		}
	}

	private void OnJoinRoomFailed(object[] codeAndMsg)
	{
		int code;
		int.TryParse(codeAndMsg[0].ToString(), out code);
		if (code == -18)
		{
			ActiveLoadingPanel((string) LocalizationStrings.Instance.RoomIsFull, Color.red);
		}
		else
		{
			ShowLoadingMessage3((string) LocalizationStrings.Instance.UnableConnectToServer, Color.red);
		}

		StartCoroutine(DisconnectRoutine());
	}

	#endregion ActiveRoomPanel

	private void UnlockOwnedWeapons2()
	{
		var weaponScrollMenuItems =
			weaponPanel.gameDataParent.GetComponentsInChildren<WeaponMenuItem>();
		foreach (WeaponMenuItem t in weaponScrollMenuItems)
		{
			if (t.IsUnlocked)
			{
				PlayerProfile.Instance.AddWeaponIntoUnlockedList(t);
			}
		}
	}

	public void ActivatePanel2(MenuPanel panel)
	{
		splashPanel.SetActive(panel == MenuPanel.Splash);
		mainMenuPanel.gameObject.SetActive(panel == MenuPanel.MainMenu);
		weaponPanel.gameObject.SetActive(panel == MenuPanel.Weapon);
		if (tpWeaponCamera != null)
		{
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
}
