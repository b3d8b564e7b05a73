using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour {

    /// <summary>
    /// Refreshes the rooms.
    /// </summary>
    public IEnumerator RefreshRooms()
    {
        refreshingRooms = true;

        //Leaves the current session first
        while (NetworkClient2.IsReady2)
        {
            // Skipped while already disconnecting, so Disconnect is not repeated every frame.
            if (NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting)
                NetworkClient2.Disconnect();

            yield return null;
        }

        //If we are not Connected to the Master server, Wait til we are
        while (!NetworkClient2.IsReady2)
        {
            // Connects only from phases that are not already connecting, connected or
            // disconnecting, so this per-frame loop does not reissue the call.
            if (NetworkClient2.ConnectionState != ConnectionPhase.InitializingApplication && NetworkClient2.ConnectionState != ConnectionPhase.Connecting && NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting && NetworkClient2.ConnectionState != ConnectionPhase.Connected)
                NetworkClient2.ConnectUsingSettings(PlayerPrefsStore.GameVersion);

            yield return null;
        }

        yield return new WaitForSeconds(1.5f);

        currentPing = NetworkClient2.GetPing();

        //Polls the room list a few times until rooms show up
        for (int i = 0; i < 10; i++)
        {
            // At most 10 polls 0.1 s apart, about 1 s; if none return rooms, the stored count is
            // 0.
            entries = NetworkClient2.GetRoomList();
            if (entries.Length > 0)
                break;

            yield return new WaitForSeconds(0.1f);
        }

        connectionRetryCount = NetworkClient2.ServerStatistics;
        selectedMapIndex = entries.Length;

        refreshingRooms = false;
    }
}
