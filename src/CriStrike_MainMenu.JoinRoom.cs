/*
 * Joins a room: stores the room's map, leaves offline mode and waits for the network client to be
 * ready. It then sets the player name and the game mode from the room's properties and joins the
 * room by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using Facebook.Unity;
using TMPro;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour
{
	public IEnumerator JoinRoom(RoomDescriptor ResponseData)
	{
		selectedMapName = (string)ResponseData.CustomProperties["MapName"];
		PlayerPrefsStore.IsOfflineMode = false;
		while (!NetworkClient2.IsReady2) {
			// Start a connection only when none is in progress or established, so checking every
			// frame doesn't repeat the request.
			if (NetworkClient2.ConnectionState != ConnectionPhase.InitializingApplication && NetworkClient2.ConnectionState != ConnectionPhase.Connecting && NetworkClient2.ConnectionState != ConnectionPhase.Disconnecting && NetworkClient2.ConnectionState != ConnectionPhase.Connected) {
				NetworkClient2.ConnectUsingSettings (PlayerPrefsStore.GameVersion);
			}
			yield return null;
		}
		yield return new WaitForSeconds (0.5f);
		NetworkClient2.PlayerName = PlayerProfile.Instance.PlayerName;
		// Readiness is checked again because it can change during the half-second wait.
		if (NetworkClient2.IsReady2) {
			PlayerPrefsStore.CurrentGameMode = FindGameModeByName2 ((string)ResponseData.CustomProperties["GameMode"]);
			NetworkClient2.JoinRoom (ResponseData.Name);
		} else {
			Instance.ActiveLoadingPanel ((string)LocalizationStrings.Instance.UnableConnectToServer, Color.red);
			yield return null;
		}
	}
}
