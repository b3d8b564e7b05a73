/*
 * Starts a match from the main menu. When hints are on, outside the tutorial and not in a UNET
 * session, the coroutine swaps the chosen match for an AI practice match on PoolDay. In a UNET
 * session it configures the UNET network manager, starts hosting, and ends there. Otherwise it
 * polls each frame until NetworkClient2 is ready, starting a connection when none is under way. It
 * then builds the room properties and joins or creates the named room, or shows an error on the
 * loading panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using Photon;
using UnityEngine.EventSystems;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour
{
    /// <summary>
    /// Starts a match: hosts through UNET when IsUnetSession is set, otherwise waits for
    /// NetworkClient2 and opens a room where HitBoxTag, Latency and Level become SpecMode,
    /// RoundDuration and KillLimit.
    /// </summary>
    IEnumerator ConnectRoutine(string SceneName, string MatchName, int MaxPlayers, string HitBoxTag, float Latency, int Level, string RoomName)
    {
        // selectedMapName keeps the scene as passed in, before the override below can replace
        // SceneName.
        selectedMapName = SceneName;
        bool ShouldHost = false;
        // The override also records that AI has been played, and sets ShouldHost so that the
        // client goes offline after connecting.
        if (PlayerPrefsStore.ShouldShowHints && !IsTutorialMode && !PlayerPrefsStore.IsUnetSession)
        {
            MatchName = "AiPractice";
            SceneName = "PoolDay";
            ShouldHost = true;
            PlayerPrefsStore.IsAiEverPlayed = true;
        }
        // Stored after the override so it names the scene actually used.
        PlayerPrefsStore.MatchSceneName = SceneName;
        if (PlayerPrefsStore.IsUnetSession)
        {
            NetworkClient2.DisconnectFromServer();
            PlayerPrefsStore.CurrentGameMode = FindGameModeByName2(MatchName);
            NetworkManagerHandlerUNET.Instance.onlineScene = SceneName;
            NetworkManagerHandlerUNET.Instance.matchSize = (uint)MaxPlayers;
            NetworkManagerHandlerUNET.Instance.matchName = MatchName;
            NetworkManagerHandlerUNET.Instance.StartHost(NetworkManagerHandlerUNET.Instance.matchInfo);
            PlayerPrefsStore.IsUnetSession = true;
            yield break;
        }
        PlayerPrefsStore.IsUnetSession = false;
        while (true)
        {
            // Wait until connected.
            if (NetworkClient2.IsReady2)
            {
                yield return new WaitForSeconds(0.5f);
                break;
            }
            else
            {
                // Only calls ConnectToServer when the state is none of these four phases, so
                // repeated polling frames do not restart a connection already under way.
                if (NetworkClient2.ConnectionState != ConnectionPhase.InitializingApplication && NetworkClient2.ConnectionState != ConnectionPhase.Connecting && NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting && NetworkClient2.ConnectionState != ConnectionPhase.Connected)
                {
                    NetworkClient2.ConnectToServer(PlayerPrefsStore.GameVersion);
                }
            }
            yield return null;
        }
        // Continue
        if (ShouldHost)
        {
            // The connection just made is dropped and the client is set offline; whether a room is
            // still created then depends on the IsReady2 check below.
            NetworkClient2.DisconnectFromServer();
            NetworkClient2.IsOffline = true;
        }
        NetworkClient2.LocalNickName = PlayerProfile.Instance.PlayerName;
        PlayerPrefsStore.CurrentGameMode = FindGameModeByName2(MatchName);
        if (NetworkClient2.IsReady2)
        {
            ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
            properties["MapName"] = SceneName;
            properties["GameMode"] = MatchName;
            properties["SpecMode"] = HitBoxTag;
            properties["RoundDuration"] = Latency;
            // KillLimit is added only for a positive Level: Level 0 gives four properties, while
            // Level 25 gives five.
            if (Level > 0)
            {
                properties["KillLimit"] = Level;
            }
            // Lists exactly the keys that were put into properties, so it follows the same Level
            // check.
            string[] propertyNames;
            if (Level > 0)
            {
                propertyNames = new string[]
                {
                    "MapName",
                    "GameMode",
                    "SpecMode",
                    "RoundDuration",
                    "KillLimit"
                };
            }
            else
            {
                propertyNames = new string[]
                {
                    "MapName",
                    "GameMode",
                    "SpecMode",
                    "RoundDuration"
                };
            }
            RoomOptions options = new RoomOptions();
            options.IsPermanent = true;
            options.IsPublishing = true;
            options.IsBroadcasting = true;
            // The cast to byte wraps values above 255; for example, 300 becomes 44.
            options.Stage = (byte)MaxPlayers;
            options.Properties = properties;
            options.Names = propertyNames;
            NetworkClient2.JoinOrCreate(RoomName, options, null);
        }
        else
        // Handle not being able to connect
        {
            // Reached when the client is not ready after the wait; no room join is attempted.
            CriStrike_MainMenu.Instance.ActiveLoadingPanel(LocalizationStrings.Instance.UnableConnectToServer, Color.red);
            yield return null;
        }
    }
}
