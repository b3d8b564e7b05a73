/*
 * Drives a menu panel where the player picks a game mode and a map, then joins a matching online
 * room or creates one. Awake collects the mode and map buttons under one parent. OnEnable resets
 * the highlights and selects mode 0 with a random map. The selection lives in
 * recentSelectedGameTypeIndex, recentMapIndex, recentGameMode and randomMap, which the room search
 * and room creation read later. The play button waits, polls the room list, then joins the
 * matching room with the fewest free slots or creates a new room. A map button with MapIndex -1
 * stands for the random-map choice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;


public class ModePanel : MonoBehaviour {
    #region Public Variables
    /// <summary>
    /// When true, FindBestRoomToJoin ignores the room's map name. _SelectMap clears this flag and
    /// SelectRandomMap sets it.
    /// </summary>
    private bool randomMap = true;
    private List<GameModeButton> GameModeButtons = new List<GameModeButton>();
    [HideInInspector]
    public List<MapItem> MapButtons = new List<MapItem>();
    public ExitGames.Client.Photon.PhotonPeer Peer { get; set; }
    #endregion

    #region Private Variables
    [SerializeField]
    private Transform gameModeButtonParent;
    [SerializeField]
    private GameObject unlockGameModePanel;
    [SerializeField]
    private Text text_levelToUnlock, text_levelLeft, text_playerCount;
    [Space]
    [SerializeField]
    private Button privateRoomButton;
    [SerializeField]
    private Transform privateRoomLockTransform;

    /// <summary>
    /// Polling limits for WaitForRoomList: at most 20 waits of 0.25 s, so about 5 s after the first
    /// fetch.
    /// </summary>
    private int roomListUpdateLimitLoop = 20;
    private float roomListUpdateLimitTime = 0.25f;

    /// <summary>
    /// The same int is cast to GameMode2 in _SelectGameMode and used as an index into
    /// availableGameModes by the room search and CreateRoom.
    /// </summary>
    private int recentMapIndex = 0, recentSelectedGameTypeIndex = 0;
    private GameMode recentGameMode;
    private MapItem recentActivatedMapButton;
    #endregion

    #region Initilization
    // Use this for initialization
    private void Awake()
    {
        // With this overload, GetComponentsInChildren returns the parent's own Transform plus its
        // active descendants at any depth.
        foreach (var child in gameModeButtonParent.GetComponentsInChildren<Transform>())
        {
            GameModeButton newGameMode = child.GetComponent<GameModeButton>();
            MapItem newMap = child.GetComponent<MapItem>();
            if (newGameMode != null)
                GameModeButtons.Add(newGameMode);
            if (newMap != null)
            {
                MapButtons.Add(newMap);
                newMap.InitButton();
            }
        }
    }

    private void OnEnable()
    {
        text_playerCount.text = (NetworkClient2.ServerStatistics * 3).ToString();
        // The order matters: highlights are cleared and the mode buttons are set up before
        // SelectClassic picks mode 0 and a random map.
        HideAllMapIndicator();
        InitForGameMode();
        SelectClassic();
        unlockGameModePanel.SetActive(false);
        ShowPrivateRoomLockIfNotAvailable();
        // In tutorial or hint mode, the panel forces map 0 and swaps the online counter for an
        // info panel. That panel's first Text shows the remaining count and its second shows the
        // label.
        if (PlayerPrefs.GetInt("PlayTutorial") == 1 || PlayerPrefsStore.ShouldShowHints)
        {
            // _SelectMap clears randomMap, so a later room search requires this map.
            _SelectMap(0);
            _onlinePlayerContainer.SetActive(false);
            _informPlayerContainer.SetActive(true);
            Text[] textParams = _informPlayerContainer.GetComponentsInChildren<Text>();
            string mapLeft = string.Empty;
            if (PlayerPrefsStore.IsExperiencedPlayer)
                mapLeft = "1";
            else
                mapLeft = (3 - PlayerPrefsStore.AiGameModeCount).ToString();
            textParams[0].text = mapLeft;
            textParams[1].text = LocalizationStrings.Instance.PlayTutorial_GamesLeft;
        }
    }
    #endregion

    #region Lock & Unlock Notification for Game Mode
    public void Activate_UnlockGameModePanel(GameMode2 gameMode)
    {
        // Reads the tapped mode only; recentGameMode keeps the selected mode.
        GameMode lockedGameMode = GetGameModeFromGameModeType(gameMode);
        unlockGameModePanel.SetActive(true);
        string gameModeString = "";
        // Only FreeForAll and TeamDeathmatch get localized names. Other modes show their enum
        // name.
        if (gameMode == GameMode2.FreeForAll)
            gameModeString = LocalizationStrings.Instance.FreeForAll;
        else if (gameMode == GameMode2.TeamDeathmatch)
            gameModeString = LocalizationStrings.Instance.TeamDeathmatch;
        else
            gameModeString = gameMode.ToString();
        text_levelLeft.text = gameModeString + LocalizationStrings.Instance.GamemodeUnlockText;
        text_levelToUnlock.text = "" + lockedGameMode.levelForUnlock;
    }
    #endregion

    #region Select Mode Select Map Function
    private void ShowPrivateRoomLockIfNotAvailable()
    {
        // Uses the same level-3 threshold as Click_PrivateRoomButton.
        if (PlayerProfile.Instance.CurrentLevel < 3)
            privateRoomLockTransform.gameObject.SetActive(true);
        else
            privateRoomLockTransform.gameObject.SetActive(false);
    }
    #endregion

    #region Select Map Looks
    private void HideAllMapIndicator()
    {
        foreach (MapItem mapButton in MapButtons)
        {
            mapButton.ActiveImage.enabled = false;
        }
    }
    #endregion

    #region Classic Mode
    private void SelectClassic()
    {
        // The flag is set before _SelectGameMode so that call ends by picking a random map. The
        // TeamDeathmatch button is highlighted afterwards because _SelectGameMode clears all
        // highlights.
        randomMap = true;
        _SelectGameMode(0);
        GetGameModeButtonFromGameModeType(GameMode2.TeamDeathmatch).ActivateButtonColor();
    }
    #endregion

    [SerializeField]
    private GameObject _onlinePlayerContainer, _informPlayerContainer;
    private RoomDescriptor[] roomList;
    private RoomDescriptor[] roomListFiltered;
    /// <summary>
    /// Keeps rooms that are not full, match the selected mode, are not marked OPEN in SpecMode and,
    /// unless randomMap is set, match the chosen map. It groups them by free slots and returns a
    /// room from the group with the fewest free slots, breaking ties by the smallest MAXPLAYERS.
    /// Example: free slots 2, 2 and 5 give the group with 2 free slots.
    /// </summary>
    private RoomDescriptor FindBestRoomToJoin()
    {
        RoomDescriptor target = null;
        Dictionary<int, List<RoomDescriptor>> validRoomsWithPlayerDifference = new Dictionary<int, List<RoomDescriptor>>();
        // Called only after RefreshRoomList has checked roomList against null.
        if (roomList.Length == 0)
            return target;

        foreach (RoomDescriptor room in roomList)
        {
            if (room.MAXPLAYERS == room.PlayerCount)
                continue;
            if ((string)room.CustomProperties["GameMode"] != CriStrike_MainMenu.Instance.availableGameModes[recentSelectedGameTypeIndex].Name)
                continue;
            if ((string)room.CustomProperties["SpecMode"] == "OPEN")
                continue;
            if (!randomMap && (string)room.CustomProperties["MapName"] != CriStrike_MainMenu.Instance.availableMaps[recentMapIndex].mapName)
                continue;
            int playerDifference = room.MAXPLAYERS - room.PlayerCount;
            if (!validRoomsWithPlayerDifference.ContainsKey(playerDifference))
                validRoomsWithPlayerDifference.Add(playerDifference, new List<RoomDescriptor>());
            validRoomsWithPlayerDifference[playerDifference].Add(room);
        }
        if (validRoomsWithPlayerDifference.Count == 0)
            return target;
        // Lowest key means fewest free slots, which picks the fullest eligible rooms.
        List<RoomDescriptor> recentRoomWithPlayerDifference = validRoomsWithPlayerDifference.OrderBy(x => x.Key).First().Value;
        // OrderBy is stable, so ties on MAXPLAYERS keep the room-list order.
        target = recentRoomWithPlayerDifference.OrderBy(x => x.MAXPLAYERS).First();
        return target;
    }

    public void Click_PlayButton()
    {
        SoundManager.Instance.PlayClickSound();
        CriStrike_MainMenu.Instance.ActiveLoadingPanel(LocalizationStrings.Instance.SearchRoomPleaseWait, Color.white);
        // Cancels any earlier search on this panel so repeated taps don't run two searches at
        // once.
        StopAllCoroutines();
        StartCoroutine(CriStrike_MainMenu.Instance.RefreshRooms());
        StartCoroutine(RefreshRoomList());
    }
    public void Click_RoomListButton()
    {
        CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.RoomList);
        CriStrike_MainMenu.Instance.roomListPanel.PreparePanel();
    }

    public void Click_PrivateRoomButton()
    {
        SoundManager.Instance.PlayClickSound();
        if (PlayerProfile.Instance.CurrentLevel < 3)
        {
            unlockGameModePanel.SetActive(true);
            text_levelLeft.text = LocalizationStrings.Instance.PrivateRoomText + LocalizationStrings.Instance.GamemodeUnlockText;
            text_levelToUnlock.text = "3";
        }
        else
            CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.RoomCreate);
    }
    #region Play Buttons
    public void Click_WeaponShopButton()
    {
        SoundManager.Instance.PlayClickSound();
        CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Weapon);
    }
    #endregion

    #region Room Search
    private IEnumerator RefreshRoomList()
    {
        // The fixed 3 s wait runs before any room is read, giving the RefreshRooms coroutine time
        // to run.
        yield return new WaitForSeconds(3f);
        // In hint mode, a fresh room is always created and the search is skipped.
        if (PlayerPrefsStore.ShouldShowHints)
        {
            CreateRoom();
            yield break;
        }
        yield return StartCoroutine(WaitForRoomList());
        if (roomList != null)
        {
            RoomDescriptor room = FindBestRoomToJoin();
            CriStrike_MainMenu.Instance.ActiveLoadingPanel(LocalizationStrings.Instance.ConnectingPleaseWait, Color.white);
            if (room != null)
            {
                // StartMoney is set to twice StartingCash only when joining an existing room.
                PlayerPrefs.SetInt("StartMoney", PlayerPrefsStore.StartingCash * 2);
                StartCoroutine(CriStrike_MainMenu.Instance.JoinRoom(room));
            }
            else
                CreateRoom();
        }
        else
            CreateRoom();
    }

    /// <summary>
    /// After the first fetch, each loop pass waits and refetches only while the list is empty. Once
    /// it is non-empty, the remaining passes continue without waiting and the method returns at
    /// once.
    /// </summary>
    private IEnumerator WaitForRoomList()
    {
        roomList = NetworkClient2.GetRoomList();
        for (int i = 0; i < roomListUpdateLimitLoop; i++)
        {
            if (roomList.Length != 0)
                continue;
            yield return new WaitForSeconds(roomListUpdateLimitTime);
            roomList = NetworkClient2.GetRoomList();
        }
    }

    private void CreateRoom()
    {
        // Random.Range with ints excludes its maximum, so the suffix ranges from 11111 to 99998.
        string roomName = "Room" + Random.Range(11111, 99999).ToString();
        int maxPlayers = 8;
        int specIndex = 0;
        GameMode gameMode = CriStrike_MainMenu.Instance.availableGameModes[recentSelectedGameTypeIndex];
        string mapName = CriStrike_MainMenu.Instance.availableMaps[recentMapIndex].mapName;
        // These two maps get 10 slots. Every other map gets 8.
        if (mapName == "Dust2" || mapName == "Italy")
            maxPlayers = 10;
        PlayerPrefsStore.IsUnetSession = false;
        // Always uses specRoom entry 0. The kill limit is killLimits[0] for FreeForAll and -1 for
        // any other mode.
        StartCoroutine(CriStrike_MainMenu.Instance.JoinOrCreateRoom(roomName, CriStrike_MainMenu.Instance.availableMaps[recentMapIndex].mapName, maxPlayers, gameMode.Name,
            CriStrike_MainMenu.Instance.specRoom[specIndex], gameMode.roundDuration,
            gameMode.gameMode == GameMode2.FreeForAll ? CriStrike_MainMenu.Instance.killLimits[0] : -1));
    }
    #endregion

    #region Functions

    private void ResetGameModeIndicator()
    {
        GameModeButtons.ForEach(button => { button.ClearButtonColor(); });
    }

    public void Click_GameModeSelect(int selectModeIndex)
    {
        SoundManager.Instance.PlayClickSound();
        _SelectGameMode(selectModeIndex);
    }

    private void _SelectGameMode(int selectModeIndex)
    {
        ResetGameModeIndicator();
        recentSelectedGameTypeIndex = selectModeIndex;
        recentGameMode = GetGameModeFromGameModeType((GameMode2)selectModeIndex);
        HideUnVaildMap((GameMode2)selectModeIndex);
        if (randomMap)
            SelectRandomMap();
    }

    public void Click_MapSelect(int selectedMapIndex)
    {
        SoundManager.Instance.PlayClickSound();
        _SelectMap(selectedMapIndex);
    }

    private void _SelectMap(int mapIndex)
    {
        randomMap = false;
        recentMapIndex = mapIndex;
        // Publishes the chosen map name on the MessageBus and reports the click to AppMetrica with
        // the current mode.
        MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag(CriStrike_MainMenu.Instance.availableMaps[recentMapIndex].mapName));
        AppMetrica.Instance.ReportEvent("Map Click", new Dictionary<string, object> {
            {"Game Mode", recentGameMode.gameMode.ToString() },
            {"Map Name", CriStrike_MainMenu.Instance.availableMaps[mapIndex].mapName }});
        // Clears the previous highlight first so only one map shows as active.
        if (recentActivatedMapButton != null)
            recentActivatedMapButton.ActiveImage.enabled = false;
        recentActivatedMapButton = GetMapButtonWithIndex(mapIndex);
        recentActivatedMapButton.ActiveImage.enabled = true;
    }

    private MapItem GetMapButtonWithIndex(int mapIndex)
    {
        foreach (MapItem mapButton in MapButtons)
        {
            if (mapButton.MapIndex == mapIndex)
                return mapButton;
        }
        return null;
    }

    /// <summary>
    /// Skips the random button. Maps that exclude the mode get a lock image and become
    /// non-clickable. If the current map is among them, the selection falls back to a random map.
    /// </summary>
    private void HideUnVaildMap(GameMode2 gameMode)
    {
        foreach (MapItem mapButton in MapButtons)
        {
            if (mapButton.MapIndex == -1)
                continue;
            if (mapButton.ExcludedGameModes.Contains(gameMode))
            {
                mapButton.LockedImage.enabled = true;
                mapButton.Button.interactable = false;
                if (recentMapIndex == mapButton.MapIndex)
                {
                    SelectRandomMap();
                }
            }
            else
            {
                mapButton.LockedImage.enabled = false;
                mapButton.Button.interactable = true;
            }
        }
    }

    private void SelectRandomMap()
    {
        randomMap = true;
        // Example: valid indexes [0, 2, 3] give Random.Range(0, 3), which returns 0, 1 or 2, so
        // the map is 0, 2 or 3.
        int[] selectableMapIndexs = GetMapIndexForGameMode(recentGameMode.gameMode).ToArray();
        int randomSelectableMapIndex = Random.Range(0, selectableMapIndexs.Length);
        recentMapIndex = selectableMapIndexs[randomSelectableMapIndex];
        // The real map name is published, while the analytics event reports "Random". The
        // highlight moves to the button with MapIndex -1.
        MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag(CriStrike_MainMenu.Instance.availableMaps[recentMapIndex].mapName));
        AppMetrica.Instance.ReportEvent("Map Click", new Dictionary<string, object> {
            {"Game Mode", recentGameMode.gameMode.ToString() },
            {"Map Name", "Random" }});
        if (recentActivatedMapButton != null)
            recentActivatedMapButton.ActiveImage.enabled = false;
        recentActivatedMapButton = GetMapButtonWithIndex(-1);
        recentActivatedMapButton.ActiveImage.enabled = true;
    }

    private void InitForGameMode()
    {
        foreach (GameModeButton gameMode in GameModeButtons)
        {
            // Each button gets the GameMode whose type matches its own. This is null when no
            // available mode matches.
            gameMode.InitButton(GetGameModeFromGameModeType(gameMode.gameMode));
        }
    }
    #endregion

    #region Get Properties
    /// <summary>
    /// Linear search that returns null when no button has this type.
    /// </summary>
    private GameModeButton GetGameModeButtonFromGameModeType(GameMode2 gameMode)
    {
        foreach (GameModeButton gameModeButton in GameModeButtons)
        {
            if (gameModeButton.gameMode == gameMode)
                return gameModeButton;
        }
        return null;
    }

    /// <summary>
    /// Returns the first available GameMode of this type, or null.
    /// </summary>
    private GameMode GetGameModeFromGameModeType(GameMode2 gameMode)
    {
        for (int i = 0; i < CriStrike_MainMenu.Instance.availableGameModes.Length; i++)
        {
            if (CriStrike_MainMenu.Instance.availableGameModes[i].gameMode == gameMode)
                return CriStrike_MainMenu.Instance.availableGameModes[i];
        }
        return null;
    }

    /// <summary>
    /// Lists the map indexes that the mode does not exclude, skipping -1. SelectRandomMap draws
    /// from this list.
    /// </summary>
    private List<int> GetMapIndexForGameMode(GameMode2 gameMode)
    {
        List<int> indexs = new List<int>();
        foreach (MapItem mapItem in MapButtons)
        {
            if (mapItem.MapIndex == -1)
                continue;
            if (!mapItem.ExcludedGameModes.Contains(gameMode))
            {
                indexs.Add(mapItem.MapIndex);
            }
        }
        return indexs;
    }
    #endregion Get Properties

    #region Blitz Mode Button
    public void Click_RandomMap()
    {
        SoundManager.Instance.PlayClickSound();
        // Same as the first random pick, but the click sound plays first.
        SelectRandomMap();
    }
    #endregion
}
