using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MultiplayerChat : Photon.MonoBehaviour 
{
	public int feedListItemLimit = 5;

	public enum ChatState
	{
		None = 0,
		Public = 1,
		Team = 2,
	}
	#region Variable Declaration

	//	Hide this from the Inspector because we don't want to change it in the Project
	[HideInInspector]
	public ChatState chatState;

	public RectTransform killFeedListParent;
	public RectTransform chatActionFeedListParent;

	public GameObject killFeedPrefab;
	public GameObject actionFeedPrefab;
	public GameObject chatFeedPrefab;

	private TouchScreenKeyboard keyboard;
	private string chatString = string.Empty;
	private int maxCharCount = 20;
	private bool keyboardOn;
	#endregion

	[Rpc]
	private void SendChatRemote (string playerName, string message, int teamNumber, bool teamOnly)
	{
		// Team-only messages are shown only to players on the sender's team; public messages are
		// shown to everyone.
		if (!teamOnly || RoomController.Instance.ourTeam == teamNumber)
		{
			Color teamColorByName = PlayerPrefsStore.ThemeColorText;

			//	These RPCs apply to any game mode, so we need check if they are TDM or FFA.
			if (teamNumber == 1 || teamNumber == 2)
			{
				teamColorByName = (teamNumber == 1)
				? RoomController.Instance.RoomHud.counterColor
				: RoomController.Instance.RoomHud.teroristColor; 
			}
			//	Check for FFA
			if (RoomController.Instance.currentGameMode.gameMode == GameMode2.FreeForAll)
			{
				// Runs after the team check, so in free-for-all this colour overrides any team
				// colour.
				teamColorByName = RoomController.Instance.RoomHud.ffaPlayerColor;
			}

			//	Removes any HTML tags from the name and message, if any. This is to avoid players impersonating other players/admins
			string filteredName = Regex.Replace(playerName ?? string.Empty, "<.*?>", string.Empty );
			string filteredMessage = Regex.Replace(message ?? string.Empty, "<.*?>", string.Empty );

			AddChatFeed(filteredName, teamColorByName, filteredMessage);
		}	
	}

	private void SendChatLocal (string PlayerName, string message, int teamNumber, bool teamOnly)
	{
		//  adds into local chat
		if (message.Replace(" ",string.Empty) != string.Empty)
		{
			// Sent to all, so the sender's own line also goes through the same filtering in
			// SendChatRemote.
			View.RPC("SendChatRemote", EventTarget.All, PlayerName, message, teamNumber, teamOnly);			
		}
	}

	private void DestroyChildObject(Transform whichTransform, int whichChild)
	{
		// Guards against an empty parent, where GetChild would throw.
		if (whichTransform.childCount > 0)
		{
			Destroy(whichTransform.GetChild(whichChild).gameObject);
		}
	}

	public void Click_ChatButton ()
	{	
		//	Accounts for training
		if (PlayerPrefsStore.IsOfflineMode)
		{
			return;
		}

		// Opens only when no keyboard is already open and no chat is in progress.
		if (!keyboardOn && chatState == ChatState.None)
		{
			//  Opens a keyboard to type into chat
			keyboard = TouchScreenKeyboard.Open(chatString, TouchScreenKeyboardType.Default);
			chatState = ChatState.Public;
			keyboardOn = true;
		}
	}

	//	IEnumerator for clearing chat
	private IEnumerator SendChatInformation ()
	{
		//	Reset the chat string to be empty.
		yield return new WaitForEndOfFrame();
		chatString = string.Empty;
	}

	//	Activity Feed Methods
	public void AddActionFeed(string playerName, string activeWeaponImage, string playerVictim, 
		Color playerActor, Color victimColor)
	{
		if (chatActionFeedListParent.childCount > feedListItemLimit)
		{
			DestroyChildObject(chatActionFeedListParent, chatActionFeedListParent.childCount-1);	
		}
		GameObject actionFeed = Instantiate(actionFeedPrefab, chatActionFeedListParent);
		// The newest item goes on top, so the last child is always the oldest.
		actionFeed.transform.SetAsFirstSibling();
		if (playerName != string.Empty)
		{
			actionFeed.GetComponent<ActionFeed>().SetLeftText(playerName);
		}

		if (activeWeaponImage != string.Empty)
		{
			actionFeed.GetComponent<ActionFeed>().SetMiddleText(activeWeaponImage);
		}

		if (playerVictim != string.Empty)
		{
			actionFeed.GetComponent<ActionFeed>().SetRightText(playerVictim, victimColor);
		}
	}

	public void AddKillFeed (string playerActor, string weaponImage, string playerVictim, Color actorColor, Color victimColor)
	{
		//	Check to see if chatKillFeedListParent is too tall for the chat window. If so, remove bottom killfeed to make space. 
		if (killFeedListParent.childCount > feedListItemLimit)
		{
			// Kill feeds are added at the bottom, so child 0 is the oldest.
			DestroyChildObject(killFeedListParent, 0);	
		}

		//	Do this FIRST. Then check if values are blank (i.e. architect leave, victim suicides, environmental kill, etc.)
		GameObject killFeed = Instantiate(killFeedPrefab, killFeedListParent);
		if (playerActor != string.Empty)
		{
			killFeed.GetComponent<KillFeed>().SetKillerNameText(playerActor, actorColor);
		}

		if (playerVictim != string.Empty)
		{
			killFeed.GetComponent<KillFeed>().SetVictimNameText(playerVictim, victimColor);
		}

		if (weaponImage != string.Empty)
		{
			killFeed.GetComponent<KillFeed>().SetWeaponImage(weaponImage);
			// A weapon name ending in "Hd" marks a headshot.
			if (weaponImage.Substring(weaponImage.Length - 2) == "Hd") //	Depends on if we send a "Hd" or not
			{
				killFeed.GetComponent<KillFeed>().SetHeadshotImage(true);
			}
			else
			{	
				killFeed.GetComponent<KillFeed>().SetHeadshotImage(false);
			}
		}
	}

	public void AddChatFeed(string playerName, Color playerActor, string message)
	{
		//	Check to see if chatActionFeedListParent is too tall for the chat window. If so, remove the oldest feed to make space. 
		if (chatActionFeedListParent.childCount > feedListItemLimit)
		{
			DestroyChildObject(chatActionFeedListParent, chatActionFeedListParent.childCount-1);	
		}

		GameObject chatFeed = Instantiate(chatFeedPrefab, chatActionFeedListParent);
		chatFeed.transform.SetAsFirstSibling();
		chatFeed.GetComponent<ChatFeed>().SetLeftText(playerName, playerActor);
		chatFeed.GetComponent<ChatFeed>().SetRightText(message);
	}

	private void OnEnable()
	{
		//	Accounts for training
		if (PlayerPrefsStore.IsOfflineMode)
		{
			// Hides the chat button in offline training, where chat input is ignored.
			RoomController.Instance.RoomHud.chatButton.SetActive(false);
		}
	}

	private void Update() 
	{

		if (PlayerPrefsStore.IsOfflineMode)
		{
			return;
		}

		if (keyboardOn)
		{
			if (keyboard.done || keyboard.wasCanceled)
			{
				// Cancelled or empty input is dropped, but the state below is still reset.
				if (!keyboard.wasCanceled && chatState != ChatState.None && keyboard.text != string.Empty) 
				{
					//  Make it so that the message cannot exceed the width of the chat box
					chatString = keyboard.text.Length > maxCharCount 
					? keyboard.text.Insert(maxCharCount, "\n") 
					: keyboard.text;	
					// With maxCharCount 20, a 50-character message becomes 20 characters, a
					// newline, then 19 characters, for 40 in all.
					chatString = chatString.Substring(0, chatString.Length > maxCharCount * 2 
						? maxCharCount * 2 
						: chatString.Length);

					// Always public here, since teamOnly is false.
					SendChatLocal(
						NetworkClient2.Nickname, 
						chatString, 
						RoomController.Instance.ourTeam,
						false
					);
				}
				StartCoroutine(SendChatInformation());
				chatState = ChatState.None;
				keyboardOn = false;
			}
		}
	}
}
