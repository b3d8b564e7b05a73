using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class RoomListPanel : MonoBehaviour {
    [SerializeField]
    private Text txt_roomList_header;
    [SerializeField]
    private Text txt_roomList_info;
    [SerializeField]
    private Text txt_searchRoom_information;
    [SerializeField]
    private Text input_searchRoom_roomName;
    [SerializeField]
    private Transform roomListParent;
    [SerializeField]
    private GameObject roomListPrefab;
    private RoomDescriptor[] rooms = new RoomDescriptor[0];
    private int selectedRoomIndex;
    private string searchRoomName;
    private bool isRefreshing;
    private int ping;
    private int serverStatistics;
    private int roomCount;

    //Refresh all rooms on the RoomList once we are connected to the server
    public IEnumerator RefreshRooms() {
        // Set before the first yield, so a PopulateRooms started in the same frame always sees
        // true and waits.
        isRefreshing = true;
        selectedRoomIndex = -1;

        // This loop leaves the ready state before the reconnect loop below, so the list is never
        // read on the existing connection. DisconnectFromServer is skipped on frames where the state is
        // already Disconnecting.
        while (NetworkClient2.IsReady2) {
            if (NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting) {
                NetworkClient2.DisconnectFromServer();
            }
            yield return null;
        }

        //Wait for us to connect before updating the room list
        while (!NetworkClient2.IsReady2) {
            // ConnectToServer is called only when the state is none of these four phases, so it is not
            // reissued every frame while an attempt is under way.
            if (NetworkClient2.ConnectionState != ConnectionPhase.InitializingApplication && NetworkClient2.ConnectionState != ConnectionPhase.Connecting && NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting && NetworkClient2.ConnectionState != ConnectionPhase.Connected) {
                NetworkClient2.ConnectToServer(PlayerPrefsStore.GameVersion);
            }
            yield return null;
        }

        yield return new WaitForSeconds(1.5f);

        //Get ping
        ping = NetworkClient2.GetCurrentPing();

        //Wait until we have a list of rooms
        for (int i = 0; i < 10; i++) {
            // At most 10 reads 0.1 s apart (about 1 s). An empty server still ends the refresh
            // with an empty array.
            rooms = NetworkClient2.GetVisibleRooms();
            if (rooms.Length > 0)
                break;
            yield return new WaitForSeconds(0.1f);
        }
        serverStatistics = NetworkClient2.ServerStatistics;
        roomCount = rooms.Length;
        // Cleared last, because PopulateRooms polls this flag before it reads rooms.
        isRefreshing = false;
    }

    //Look for the searched room and connect to it if it is not full
    private void ICKDEIMLNFA() {
        // 0 = no name match, 1 = joining, 2 = match but full.
        int found = 0;

        // With no rooms at all, no search status is set and the "please wait" text stays.
        if (rooms.Length > 0) {
            for (int i = 0; i < rooms.Length; i++) {

                //Check if name matches
                if (rooms[i].RoomName == searchRoomName && rooms[i].CurrentPlayerCount < rooms[i].MaxPlayerCount) {
                    //Connect, as room was found and is not full AND name matches.
                    found = 1;

                    //Change status
                    SetSearchInformation((string)LocalizationStrings.Instance.ConnectingPleaseWait, Color.green);

                    //Active loading panel
                    CriStrike_MainMenu.Instance.ActiveLoadingPanel((string)LocalizationStrings.Instance.ConnectingPleaseWait, Color.green);

                    //CONNECT!
                    StartCoroutine(CriStrike_MainMenu.Instance.JoinOrCreateRoom(
                        rooms[i].RoomName,                //Room ID
                        (string)rooms[i].customPropertiesField["MapName"],      //Map Name
                        rooms[i].MaxPlayerCount,                //Max. Players
                        (string)rooms[i].customPropertiesField["GameMode"],     //Game Mode
                        (string)rooms[i].customPropertiesField["SpecMode"],     //Spec. Mode
                        (float)rooms[i].customPropertiesField["RoundDuration"], //Round Duration
                        rooms[i].customPropertiesField["KillLimit"] != null ? (int)rooms[i].customPropertiesField["KillLimit"] : -1 //Kill Limit
                        ));
                    break;
                } else if (rooms[i].RoomName == searchRoomName && rooms[i].CurrentPlayerCount >= rooms[i].MaxPlayerCount) {
                    found = 2;
                    break;
                } else {
                    // Reset each pass, but a match always breaks, so 0 survives only if no room
                    // matched.
                    found = 0;
                }
            }
            if (found == 0) {
                SetSearchInformation((string)LocalizationStrings.Instance.RoomWasNotFoundByName, Color.red);
            }
            if (found == 2) {
                SetSearchInformation((string)LocalizationStrings.Instance.RoomFoundButFull, Color.yellow);
            }
        }
    }

    private void SetRoomListHeader(int roomCount, int playerCount, string region) {
        txt_roomList_header.text = roomCount + " " + (string)LocalizationStrings.Instance.Room + " / " + playerCount + " " + (string)LocalizationStrings.Instance.Player + " / " + region.ToUpper();
    }

    //A delayed refresh of RoomList to catch room update
    private IEnumerator PopulateRooms() {
        while (isRefreshing)
            yield return new WaitForSeconds(0.1f);

        if (rooms.Length == 0) {
            if (NetworkClient2.IsReady2) {
                SetRoomListInfo(true, (string)LocalizationStrings.Instance.NoRoomsCreated, Color.red);
            } else {
                SetRoomListInfo(true, (string)LocalizationStrings.Instance.ConnectionProblemTryAgain, Color.red);
            }
        } else {
            SetRoomListInfo(false, " ", Color.white);

            //Instantiate a prefab for all rooms and set the values
            for (int i = 0; i < rooms.Length; i++) {
                // Rooms whose SpecMode is "OPEN", and rooms with locked or unknown modes, get no
                // list item.
                if ((string)rooms[i].customPropertiesField["SpecMode"] != "OPEN" && IsGameModeUnlocked((string)rooms[i].customPropertiesField["GameMode"])) {
                    GameObject g = Instantiate(roomListPrefab, roomListParent);
                    (g.GetComponent<RoomListItem>()).SetRoomNameText(rooms[i].RoomName);
                    (g.GetComponent<RoomListItem>()).SetGameModeText((string)rooms[i].customPropertiesField["GameMode"]);
                    (g.GetComponent<RoomListItem>()).SetPlayersText(rooms[i].CurrentPlayerCount.ToString() + " / " + rooms[i].MaxPlayerCount.ToString());
                    (g.GetComponent<RoomListItem>()).SetMapText((string)rooms[i].customPropertiesField["MapName"]);
                    (g.GetComponent<RoomListItem>()).SetPingText(ping.ToString());
                    // i indexes the full array, so names skip numbers where rooms were filtered
                    // out.
                    g.name = "Room " + i; //Roomname

                    //Deactivate Button if room is full
                    if (rooms[i].CurrentPlayerCount == rooms[i].MaxPlayerCount) {
                        (g.GetComponent<RoomListItem>()).DeactivateJoinButton();
                    }
                }
            }
            // Counts every child. Items removed by ClearRoomList are gone by now, because Destroy
            // applies at the end of the frame and the wait on isRefreshing always spans at least
            // one frame.
            if (roomListParent.childCount == 0) {
                SetRoomListInfo(true, (string)LocalizationStrings.Instance.NoRoomsCreated, Color.red);
            }
        }
        // Room and player totals include rooms filtered out of the list.
        SetRoomListHeader(rooms.Length, GetTotalPlayers(), PhotonHandler.BestRegion.ToString());
    }

    //Called when user clicks on "Search" button of RoomList!
    public void Click_RoomList_Search() {
        //Play click sound
        SoundManager.Instance.PlayClickSound();

        searchRoomName = GetSearchRoomName();

        SetSearchInformation((string)LocalizationStrings.Instance.SearchRoomPleaseWait, Color.green);
        // This also stops any JoinOrCreateRoom coroutine started from this panel.
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        // Called by name, so renaming ICKDEIMLNFA breaks this silently. It is not cancelled by
        // StopAllCoroutines. It runs after 3 s whether or not the refresh has finished, using
        // whatever rooms holds then.
        Invoke("ICKDEIMLNFA", 3f);
    }

    //Called when user clicks on "Refresh" button of RoomList!
    public void Click_RoomList_Refresh() {
        //Play click sound
        SoundManager.Instance.PlayClickSound();

        SetRoomListInfo(true, (string)LocalizationStrings.Instance.Refreshing, Color.green);
        ClearRoomList();
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        // Must start after RefreshRooms, which raises isRefreshing synchronously before yielding;
        // the other order could populate from the old list.
        StartCoroutine(PopulateRooms());
    }

    public void Click_RoomListItem_JoinRoom(string roomName) {
        SoundManager.Instance.PlayClickSound();

        //Failsafe - Fetch the room list again if it is empty
        for (int i = 0; i < 10; i++) {
            // Retries run in the same frame without waiting, so they give the list no time to
            // arrive.
            rooms = NetworkClient2.GetVisibleRooms();
            if (rooms.Length > 0)
                break;
        }

        // rooms was just re-read, so the index is looked up again by name; the first match wins.
        selectedRoomIndex = -1;
        for (int i = 0; i < rooms.Length; i++) {
            if (rooms[i].RoomName == roomName) {
                selectedRoomIndex = i;
                break;
            }
        }
        if (selectedRoomIndex != -1) {
            //Set map for connection
            MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag((string)rooms[selectedRoomIndex].customPropertiesField["MapName"]));
            CriStrike_MainMenu.Instance.ActiveLoadingPanel((string)LocalizationStrings.Instance.ConnectingPleaseWait, Color.white);
            // For example, a StartingCash of 5 stores 10.
            PlayerPrefs.SetInt("StartMoney", PlayerPrefsStore.StartingCash * 2);
            PlayerPrefsStore.IsUnetSession = false;
            StartCoroutine(CriStrike_MainMenu.Instance.JoinOrCreateRoom(
                rooms[selectedRoomIndex].RoomName,                //Room ID
                (string)rooms[selectedRoomIndex].customPropertiesField["MapName"],      //Map Name
                rooms[selectedRoomIndex].MaxPlayerCount,                //Max. Players
                (string)rooms[selectedRoomIndex].customPropertiesField["GameMode"],     //Game Mode
                (string)rooms[selectedRoomIndex].customPropertiesField["SpecMode"],     //Spec. Mode
                (float)rooms[selectedRoomIndex].customPropertiesField["RoundDuration"], //Round Duration
                rooms[selectedRoomIndex].customPropertiesField["KillLimit"] != null ? (int)rooms[selectedRoomIndex].customPropertiesField["KillLimit"] : -1 //Kill Limit
            ));
        }
    }

    public void PreparePanel() {
        SetRoomListInfo(true, (string)LocalizationStrings.Instance.SearchRoomPleaseWait, Color.green);
        ClearRoomList();
        StopAllCoroutines();
        StartCoroutine(RefreshRooms());
        StartCoroutine(PopulateRooms());
    }

    //Called when click on "Back" button on roomlist page
    public void Click_BackButton() {
        //Play click sound
        SoundManager.Instance.PlayClickSound();

        //Back to game mode selection
        CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Mode);
    }

    private void SetRoomListInfo(bool active, string text, Color color) {
        //Activate text object
        txt_roomList_info.transform.parent.gameObject.SetActive(active);

        //Change text color
        txt_roomList_info.color = color;

        //Change text string
        txt_roomList_info.text = text;
    }

    private void SetSearchInformation(string text, Color color) {
        txt_searchRoom_information.text = text;
        txt_searchRoom_information.color = color;
    }

    //Check if a gamemode is enabled
    private bool IsGameModeUnlocked(string mode) {
        GameMode GM = null;
        //Get GameMode class instance
        foreach (GameMode gm in CriStrike_MainMenu.Instance.availableGameModes) {
            if (gm.Name == mode) {
                GM = gm;
                break;
            }
        }

        //Unknown game modes are treated as locked
        return GM != null && GM.IsUnlocked;
    }

    private string GetSearchRoomName() {
        return input_searchRoom_roomName.text;
    }

    //Count all players in the listed rooms
    private int GetTotalPlayers() {
        int players = 0;
        for (int i = 0; i < rooms.Length; i++) {
            players += rooms[i].CurrentPlayerCount;
        }
        return players;
    }

    //We have to destroy all buttons on a reload
    private void ClearRoomList() {
        // "..." shows in place of the region until PopulateRooms sets the header.
        SetRoomListHeader(0, 0, "...");

        //Destroy all buttons on RoomList
        RoomListItem[] rList = roomListParent.gameObject.GetComponentsInChildren<RoomListItem>();
        foreach (RoomListItem r in rList) {
            Destroy(r.gameObject);
        }
    }
}
