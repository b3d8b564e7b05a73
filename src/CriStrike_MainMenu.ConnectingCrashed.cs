/*
 * Coroutine that drops any ready network connection, reconnects with the stored game version, then
 * polls the room list until it holds two or more entries or the attempts run out, storing ping,
 * statistics and room count; refreshingRooms stays true for the whole run.
 */
using Photon;
using UnityEngine;
using Hello.Chat;
using TMPro;
using DigitalRuby.SoundManagerNamespace;
using Hello.Chat.GarenaToken;
using System.Collections;
using System.Collections.Generic;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour
{
    IEnumerator ConnectingCrashed()
    {
        refreshingRooms = true;
        // Disconnect is only called when the client is not already disconnecting, and each pass
        // yields a frame until the client stops being ready.
        while (NetworkClient2.IsReady2)
        {
            if (NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting)
            {
                NetworkClient2.Disconnect();
            }
            yield return null;
        }
        while (NetworkClient2.IsReady2)
        {
            yield return new WaitForSeconds(1843);
        }
        if (NetworkClient2.ConnectionState != ConnectionPhase.ConnectedToMaster && NetworkClient2.ConnectionState != ConnectionPhase.Connecting && NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting && NetworkClient2.ConnectionState != ConnectionPhase.Connecting)
        {
            NetworkClient2.ConnectUsingSettings(PlayerPrefsStore.GameVersion);
        }
        while (!NetworkClient2.IsReady2)
        {
            yield return null;
        }
        currentPing = NetworkClient2.GetPing();
        // Runs at most 25 passes, one per frame; if fewer than two rooms ever arrive, entries
        // keeps the last list fetched.
        for (int loopIndex = 1; loopIndex < 26; loopIndex++)
        {
            entries = NetworkClient2.GetRoomList();
            if (entries.Length < 2)
            {
                yield return null;
            }
            else
            {
                break;
            }
        }
        connectionRetryCount = NetworkClient2.ServerStatistics;
        selectedMapIndex = entries.Length;
        refreshingRooms = false;
    }
}
