/*
 * Sets up the main menu when it starts and then either connects online or opens an offline
 * tutorial room, and handles the menu's connection results. Start writes first-launch defaults to
 * PlayerPrefs before it chooses the online or tutorial path. The other methods map the system
 * language to an index, look up maps and game modes by name, and show red loading messages when a
 * join fails.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using Facebook.Unity;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour {

    [HideInInspector]
    public string playerName = string.Empty;

    private RoomDescriptor[] entries = new RoomDescriptor[0];

	private void Start ()
    {
		// Set before either Connect or JoinOrCreateRoom below, so the timeout applies to whichever
		// connection Start opens.
		NetworkClient2.DefaultTimeout = 45f;

        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        playerName = PlayerProfile.Instance.PlayerName;
        NetworkClient2.PlayerName = playerName;
        // Unlike the keys below, StartMoney is rewritten on every launch from
        // PlayerPrefsStore.StartingCash.
        PlayerPrefs.SetInt("StartMoney", PlayerPrefsStore.StartingCash);

        // Only written when the key is missing, so a language chosen later is not replaced by the
        // system language.
        if (!PlayerPrefs.HasKey("SelectedLanguages"))
        {
            PlayerPrefs.SetInt("SelectedLanguages", GetSelectedLanguageIndex());
        }

        // The first screen size seen is kept, and later launches at another resolution do not
        // overwrite it.
        if (!PlayerPrefs.HasKey("OriginalWidth"))
        {
            PlayerPrefs.SetInt("OriginalWidth",Screen.width);
            PlayerPrefs.SetInt("OriginalHeight", Screen.height);
        }
        optionsPanel.InitializeOptions();

        UnlockOwnedWeapons2();
		Application.targetFrameRate = 60;
		// Keeps this menu object, and the coroutines it runs, alive across scene loads.
		DontDestroyOnLoad (this.gameObject);

        if (!IsTutorialMode)
        {
            NetworkClient2.OfflineMode = false;
            NetworkClient2.Connect(typeof(CriStrike_MainMenu));
        }
        else
        {
            NetworkClient2.OfflineMode = true;
            // The int overload of Random.Range excludes the upper bound, so the suffix is 11111 to
            // 99998, giving names such as "TutorialRoom12345".
            string roomName = "TutorialRoom" + Random.Range(11111, 99999);
            UnetSession = false;
            PlayerPrefsStore.CurrentGameMode.gameMode = GameMode2.TUTORIAL;
            MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag("Tutorial"));
            StartCoroutine(JoinOrCreateRoom(roomName, "Tutorial", 1, "TUTORIAL", "OPEN", 18000f, 100));
        }
    }

    /// <summary>
    /// Any language not listed falls back to 0, the same index as English; for example, German
    /// gives 0.
    /// </summary>
    private int GetSelectedLanguageIndex()
    {
        if (Application.systemLanguage == SystemLanguage.English)
        {
            return 0;
        }
        if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            return 1;
        }
        if (Application.systemLanguage == SystemLanguage.Dutch)
        {
            return 2;
        }
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            return 3;
        }
        if (Application.systemLanguage == SystemLanguage.French)
        {
            return 4;
        }
        if (Application.systemLanguage == SystemLanguage.Swedish)
        {
            return 5;
        }
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            return 6;
        }
        return 0;
    }

    public void Click_SkipAI()
    {
        PlayerPrefs.SetInt("PlayTutorial", 0);

        for (int i = 0; i < tutorialPanels3.Length; i++)
        {
            tutorialPanels3[i].SetActive(false);
        }

        PlayerPrefsStore.AiGameModeCount = 3;
    }

    /// <summary>
    /// Returns the first map whose name matches; if none matches it uses availableMaps[1], so the
    /// array needs at least two entries.
    /// </summary>
    private MapSettings FindMinimapSettingsByName(string mapName)
    {
        for (int i = 0; i < availableMaps.Length; i++)
        {
            if (availableMaps[i].mapName == mapName)
            {
                return availableMaps[i].minimapMapSettings;
            }
        }
        return availableMaps[1].minimapMapSettings;
    }

    private GameMode FindGameModeByName2(string modeName)
    {
        // Stays null when no mode matches, so ClientConnectSettings stores null if
        // "TeamDeathmatch" is absent.
        GameMode result = null;
        for (int i = 0; i < availableGameModes.Length; i++)
        {
            // With duplicate names, the first match wins because of the break.
            if (availableGameModes[i].Name == modeName)
            {
                result = availableGameModes[i];
                break;
            }
        }
        return result;
    }

    public void ClientConnectSettings()
    {
        PlayerPrefsStore.CurrentGameMode = FindGameModeByName2("TeamDeathmatch");
    }

    public void ActiveLoadingPanel(string message, Color color)
    {
        loadingPanel.ActiveLoadingPanel(message, color);
    }

    private void OnPhotonJoinRoomFailed(object[] codeAndMsg)
    {
        int errorCode;
        // If the first element does not parse, errorCode stays 0 and the generic message is shown.
        int.TryParse(codeAndMsg[0].ToString(), out errorCode);
        if (errorCode == 32765)
        {
            ActiveLoadingPanel((string)LocalizationStrings.Instance.RoomIsFull, Color.red);
        }
        else
        {
            ActiveLoadingPanel((string)LocalizationStrings.Instance.UnableConnectToServer, Color.red);
        }

        // Runs on both branches, so any join failure leads to a disconnect.
        StartCoroutine(DisconnectRoutine());
    }

    public void ActivateTeamBSpawn()
    {
        // Resetting the preset to None makes the analytics event and the LevelUp panel fire only
        // once until Ping is set again.
        if (PlayerPrefsStore.ActivePreset == KeepAliveMode.Ping)
        {
            Analytics.CustomEvent("TeamBSpawn");
            PlayerPrefsStore.ActivePreset = KeepAliveMode.None;
            ActivatePanel(MenuPanel.LevelUp);
        }
    }

    private void ShowLoadingError()
    {
        ActiveLoadingPanel((string)LocalizationStrings.Instance.UnableConnectToServer, Color.red);
        // Stops every coroutine on this behaviour, including a JoinOrCreateRoom started in Start.
        StopAllCoroutines();
    }
}
