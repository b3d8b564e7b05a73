/*
 * Starts a test room from a menu click. The click handler shows a search loading panel, stops
 * running coroutines and starts a coroutine with fixed room settings. The coroutine polls each
 * frame until the network client is ready, asking it to connect when it is in none of the
 * connecting or connected phases. It then waits half a second, sets the player name and a
 * start-money preference, and joins or creates the room with its properties listed for the lobby.
 */
using System.Collections;
using System.Collections.Generic;

using ExitGames.Client.Photon;

using UnityEngine;

using Hashtable = ExitGames.Client.Photon.Hashtable;

public class TestMainMenu : Photon.MonoBehaviour
{
    public void Click_TestMode()
    {
        CreateTestRoom();
    }
    private IEnumerator CreateRoomRoutine(string roomName, string mapName, int maxPlayers, string gameMode, string specMode, float roundDuration, int killLimit)
    {
        while (NetworkClient2.IsReady2 == false)
        {
            // Connects only when the state is none of these four phases, so an attempt already
            // underway is not restarted on every frame of the wait.
            if (NetworkClient2.ConnectionState != ConnectionPhase.InitializingApplication && NetworkClient2.ConnectionState != ConnectionPhase.Connecting && NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting && NetworkClient2.ConnectionState != ConnectionPhase.Connected)
            {
                NetworkClient2.ConnectUsingSettings(PlayerPrefsStore.GameVersion);
            }
            yield return null;
        }
        yield return new WaitForSeconds(0.5f);
        NetworkClient2.PlayerName = PlayerProfile.Instance.PlayerName;
        PlayerPrefs.SetInt("StartMoney", 999999);
        if (NetworkClient2.IsReady2 == true)
        {
            Hashtable roomProps = new Hashtable();
            roomProps["MapName"] = mapName;
            roomProps["GameMode"] = gameMode;
            roomProps["SpecMode"] = specMode;
            roomProps["RoundDuration"] = roundDuration;

            if (killLimit > 0)
            {
                roomProps["KillLimit"] = killLimit;
            }

            // The array length follows killLimit. The value 100 gives five names with KillLimit at
            // index 4, while zero or less gives four, matching the properties set above.
            string[] calledLobbyPropsArray = new string[killLimit > 0 ? 5 : 4];

            calledLobbyPropsArray[0] = "MapName";
            calledLobbyPropsArray[1] = "GameMode";
            calledLobbyPropsArray[2] = "SpecMode";
            calledLobbyPropsArray[3] = "RoundDuration";

            if (killLimit > 0)
            {
                calledLobbyPropsArray[4] = "KillLimit";
            }

            RoomOptions roomOptions = new RoomOptions();
            roomOptions.IsPermanent = true;
            roomOptions.IsPublishing = true;
            roomOptions.IsBroadcasting = false;
            roomOptions.Stage = (byte)(maxPlayers);
            roomOptions.Properties = roomProps;
            roomOptions.Names = calledLobbyPropsArray;

            NetworkClient2.JoinOrCreateRoom(roomName, roomOptions, null);
        }
        else
        {
            CriStrike_MainMenu.Instance.ActiveLoadingPanel(LocalizationStrings.Instance.ConnectingPleaseWait, Color.red);
            yield return null;
        }
    }
    void Awake()
    {
    }
    private void CreateTestRoom()
    {
        CriStrike_MainMenu.Instance.ActiveLoadingPanel(LocalizationStrings.Instance.SearchRoomPleaseWait, Color.white);
        // Stopping coroutines first keeps a repeated click from running two room routines at once.
        StopAllCoroutines();
        string roomName = "Test Room - Character Pooling";
        string sceneName = "TestScene";
        int maxPlayers = 20;
        string gameMode = "FreeForAll";
        string specMode = "OPEN";
        int killLimit = 100;
        float roundDuration = 18000;
        Debug.Log("Test Room Created.");
        StartCoroutine(CreateRoomRoutine(roomName, sceneName, maxPlayers, gameMode, specMode, roundDuration, killLimit));
    }
}
