/*
 * Runs a room-creation menu panel. On enable it takes the game-mode and map lists from the main
 * menu singleton, makes a random default room name, and lets the player step through maps and
 * through the game modes each map allows, then starts the main menu's create-or-join coroutine.
 * Every map change rebuilds the mode list and the player limit, so selectedMap, gameModeIDs,
 * selectedGameMode and gameModeCount must change together. A separate search path stores a typed
 * room name, waits three seconds, then scans the room list to join that room, report it full, or
 * report it missing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoomCreatePanel : MonoBehaviour
{
	[SerializeField] Text input_roomName;
	[SerializeField] Text plc_roomName;
	[SerializeField] Text input_map;
	[SerializeField] Text input_gameMode;
	[SerializeField] Text input_playerLimit;

	[Space]
	[SerializeField] Button btn_gameMode_previous;
	[SerializeField] Button btn_gameMode_next;
	[SerializeField] Button btn_playerLimit_previous;
	[SerializeField] Button btn_playerLimit_next;
	[SerializeField] Button btn_map_previous;
	[SerializeField] Button btn_map_next;

	[Space]
	[SerializeField] Image img_map;
	[Space]
	[SerializeField] Text input_searchRoom_roomName;
	[SerializeField] Text plc_searchRoom_roomName;
	[SerializeField] Text txt_searchRoom_information;

	string roomName;
	/// <summary>
	/// Starts at 1, so the first PreparePanel reads availableMaps[1] and the map list must have at
	/// least two entries then; PreparePanel does not reset it, so the last chosen map is kept when
	/// the panel opens again.
	/// </summary>
	int selectedMap = 1;
	int playerLimit = 8;

	/// <summary>
	/// Position inside gameModeIDs, not inside availableGameModes. For example, if only modes 0 and
	/// 2 pass the filter, gameModeIDs is {0,2}, and selectedGameMode 1 gives gameModeCount 2.
	/// </summary>
	int selectedGameMode;
	GameMode[] availableGameModes;
	Map[] availableMaps;
	int[] gameModeIDs;
	int gameModeCount;
	string searchRoomName;

	enum ButtonDirection
	{
		Previous,
		Next
	}

	// Init existing modes, maps and make the Panel change accordingly
	void OnEnable()
	{
		availableGameModes = CriStrike_MainMenu.Instance.availableGameModes;
		availableMaps = CriStrike_MainMenu.Instance.availableMaps;
		PreparePanel();
	}

	// Triggers when you go back to this panel
	// Set all correct elements and style to the UI for players to edit when creating a room
	public void PreparePanel()
	{
		// Unity's int Random.Range leaves out the upper bound, so the suffix runs from 11111 to
		// 99998, and every PreparePanel call picks a new name.
		roomName = "Room" + Random.Range(11111, 99999);
		// Runs before the labels are set so that gameModeCount and the mode buttons already match
		// the current map.
		FillGameModeSettings(selectedMap);
		SetRoomName(roomName);
		SetMap(availableMaps[selectedMap].mapName);
		SetImage(availableMaps[selectedMap].mapPreview);
		EnableButtons_Map(ButtonDirection.Previous, (selectedMap > 0));
		EnableButtons_Map(ButtonDirection.Next, (selectedMap < availableMaps.Length - 1));
		FillPlayerLimit();
		// Sends the current map name over the MessageBus so other listeners can react to the
		// selection.
		MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag(availableMaps[selectedMap].mapName));
	}

	// Room setup
	public void Click_CreateRoom_Create()
	{
		PlayerPrefsStore.IsUnetSession = false;
		SoundManager.Instance.PlayClickSound();
		roomName = GetRoomName();

		CriStrike_MainMenu.Instance.ActiveLoadingPanel(LocalizationStrings.Instance.ConnectingPleaseWait, Color.white);

		// Saves the starting cash under "StartMoney" before the coroutine starts, so it is stored
		// before the room setup runs.
		PlayerPrefs.SetInt("StartMoney", PlayerPrefsStore.StartingCash);
		PlayerPrefsStore.IsUnetSession = false;

		// The spectator setting always comes from specRoom[1]. A kill limit is sent only for
		// FreeForAll modes, and every other mode gets -1.
		StartCoroutine(CriStrike_MainMenu.Instance.JoinOrCreateRoom(roomName, availableMaps[selectedMap].mapName, playerLimit, availableGameModes[gameModeCount].Name,
			CriStrike_MainMenu.Instance.specRoom[1], availableGameModes[gameModeCount].roundDuration, availableGameModes[gameModeCount].gameMode == GameMode2.FreeForAll ? CriStrike_MainMenu.Instance.killLimits[0] : -1));
	}

	void EnableButtons_GameMode(ButtonDirection type, bool isActive)
	{
		if (type == ButtonDirection.Next)
		{
			btn_gameMode_next.interactable = isActive;
		}
		if (type == ButtonDirection.Previous)
		{
			btn_gameMode_previous.interactable = isActive;
		}
	}

	// Button here to change map before creating the room
	public void Click_CreateRoom_Map_Next()
	{
		SoundManager.Instance.PlayClickSound();
		// This check stops the index from going past the last map, even if the button fires while
		// selectedMap is already at the end.
		if (selectedMap < availableMaps.Length - 1)
		{
			selectedMap++;
			SetMap(availableMaps[selectedMap].mapName);
			SetImage(availableMaps[selectedMap].mapPreview);
			EnableButtons_Map(ButtonDirection.Next, (selectedMap < availableMaps.Length - 1));
			EnableButtons_Map(ButtonDirection.Previous, true);
			// A new map always resets the game-mode choice to the first mode that map allows.
			FillGameModeSettings(selectedMap);
			FillPlayerLimit();
			MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag(availableMaps[selectedMap].mapName));
		}
	}

	void SetGameMode(string mapName)
	{
		input_gameMode.text = mapName;
	}


	public void Click_CreateRoom_GameMode_Previous()
	{
		SoundManager.Instance.PlayClickSound();
		if (selectedGameMode > 0)
		{
			selectedGameMode--;
			gameModeCount = gameModeIDs[selectedGameMode];
			SetGameMode(availableGameModes[gameModeCount].Name);
			EnableButtons_GameMode(ButtonDirection.Previous, (selectedGameMode > 0));
			EnableButtons_GameMode(ButtonDirection.Next, true);
		}
	}

	void FillPlayerLimit()
	{
		string mapName = availableMaps[selectedMap].mapName;
		// Exact, case-sensitive name match. Dust2 and Italy get 10 players, every other map gets
		// 8, and any earlier value is overwritten.
		if (mapName == "Dust2" || mapName == "Italy")
		{
			playerLimit = 10;
		}
		else
		{
			playerLimit = 8;
		}

		input_playerLimit.text = playerLimit.ToString();
	}

	void EnableButtons_Map(ButtonDirection type, bool isActive)
	{
		if (type == ButtonDirection.Next)
		{
			btn_map_next.interactable = isActive;
		}
		if (type == ButtonDirection.Previous)
		{
			btn_map_previous.interactable = isActive;
		}
	}
	
	public void Click_CreateRoom_Map_Previous()
	{
		SoundManager.Instance.PlayClickSound();
		if (selectedMap > 0)
		{
			selectedMap--;
			SetMap(availableMaps[selectedMap].mapName);
			SetImage(availableMaps[selectedMap].mapPreview);
			EnableButtons_Map(ButtonDirection.Previous, (selectedMap > 0));
			EnableButtons_Map(ButtonDirection.Next, true);
			FillGameModeSettings(selectedMap);
			FillPlayerLimit();
			MessageBus.Publish<TextHolder>(TextHolder.CreateWithTag(availableMaps[selectedMap].mapName));
		}
	}

	/// <summary>
	/// i is the map index. Unlocked modes that the map does not exclude are kept, in their catalog
	/// order. If none pass, selectedGameMode becomes 0 but the label, the buttons and gameModeCount
	/// are left as they were.
	/// </summary>
	void FillGameModeSettings(int i)
	{
		List<int> gameModeIDs = new List<int>();

		for (int j = 0; j < availableGameModes.Length; j ++)
		{
			if (availableGameModes[j].IsUnlocked)
			{
				if (!availableMaps[i].ExcludedGameModes.Contains(availableGameModes[j].gameMode))
				{
					gameModeIDs.Add(j);
				}
			}
		}

		this.gameModeIDs = gameModeIDs.ToArray();

		selectedGameMode = 0;

		if (this.gameModeIDs.Length > 0)
		{
			gameModeCount = this.gameModeIDs[selectedGameMode];
			SetGameMode(availableGameModes[gameModeCount].Name);
			EnableButtons_GameMode(ButtonDirection.Previous, (selectedGameMode > 0));
			EnableButtons_GameMode(ButtonDirection.Next, (selectedGameMode < this.gameModeIDs.Length - 1));
		}

	}

	void SetMap(string v)
	{
		input_map.text = v;
	}

	void SetRoomName(string v)
	{
		plc_roomName.text = v;
		input_roomName.text = v;
	}

	void SetImage(Sprite v)
	{
		img_map.sprite = v;
	}

	public void Click_CreateRoom_GameMode_Next()
	{
		SoundManager.Instance.PlayClickSound();
		// Same kind of bounds guard as the map buttons. Previous is always turned back on because
		// a step forward leaves at least one earlier mode.
		if (selectedGameMode < gameModeIDs.Length-1)
		{
			selectedGameMode ++;
			gameModeCount = gameModeIDs[selectedGameMode];
			SetGameMode(availableGameModes[gameModeCount].Name);
			EnableButtons_GameMode(ButtonDirection.Next, (selectedGameMode < gameModeIDs.Length - 1));
			EnableButtons_GameMode(ButtonDirection.Previous, true);
		}
	}

	public void Click_BackButton()
	{
		SoundManager.Instance.PlayClickSound();
		CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Mode);
	}

	public void Click_RoomSearch()
	{
		SoundManager.Instance.PlayClickSound();
		searchRoomName = input_searchRoom_roomName.text;
		ShowInformation(LocalizationStrings.Instance.SearchRoomPleaseWait, Color.green);
		// Stops the coroutines started by this component, including a create-or-join coroutine
		// started earlier, before a new search is scheduled.
		StopAllCoroutines();
		// Invoke finds the method by its name string, so renaming SearchRoom would stop it from
		// being called.
		Invoke("SearchRoom", 3f);
	}

	// Cycles through the room list to find the searched match
	void SearchRoom()
	{
		// 0 means not found, 1 means joining, and 2 means found but full.
		int type = 0;
		RoomDescriptor[] allRooms = new RoomDescriptor[0];

		// All ten attempts run in the same frame with no wait between them. If the list is still
		// empty afterwards, the room is reported as not found.
		for (int i = 0; i < 10; i++)
		{
			allRooms = NetworkClient2.GetRoomList();
			if (allRooms.Length > 0)
			{
				break;
			}
		}

		if (allRooms.Length > 0)
		{
			for (int j = 0; j < allRooms.Length; j++)
			{
				// The first room with an exact name match and at least one free slot is joined; a
				// name match with PlayerCount at or above MaxPlayers counts as full.
				if (allRooms[j].Name == searchRoomName && allRooms[j].PlayerCount < allRooms[j].MaxPlayers)
				{
					type = 1;
					ShowInformation(LocalizationStrings.Instance.ConnectingPleaseWait, Color.green);
					CriStrike_MainMenu.Instance.ActiveLoadingPanel(LocalizationStrings.Instance.ConnectingPleaseWait, Color.green);
					PlayerPrefsStore.IsUnetSession = false;

					// Room settings are read from the custom properties by key and cast. A missing
					// KillLimit turns into -1, the same value a created non-FreeForAll room uses.
					StartCoroutine(CriStrike_MainMenu.Instance.JoinOrCreateRoom(allRooms[j].Name, (string)allRooms[j].CustomProperties["MapName"], allRooms[j].MaxPlayers, (string)allRooms[j].CustomProperties["GameMode"],
					(string)allRooms[j].CustomProperties["SpecMode"], (float)allRooms[j].CustomProperties["RoundDuration"], 
					allRooms[j].CustomProperties["KillLimit"] != null ? (int)allRooms[j].CustomProperties["KillLimit"] : -1));
					break;
				}
				else if (allRooms[j].Name == searchRoomName && allRooms[j].PlayerCount >= allRooms[j].MaxPlayers)
				{
					type = 2;
					break;
				}
				else
				{
					// Both match branches break out of the loop, so type is still 0 after the loop
					// only when no room had the searched name.
					type = 0;
				}
			}

			if (type == 0)
			{
				ShowInformation(LocalizationStrings.Instance.RoomWasNotFoundByName, Color.red);
			}

			if (type == 2)
			{
				ShowInformation(LocalizationStrings.Instance.RoomFoundButFull, Color.yellow);
			}
		}
		else
		{
			ShowInformation(LocalizationStrings.Instance.RoomWasNotFoundByName, Color.red);
		}
	}

	// If no room name is typed, use the placeholder name
	string GetRoomName()
	{
		// If the field is empty, the placeholder is used, and SetRoomName filled the placeholder
		// with the random default name.
		if (input_roomName.text != string.Empty)
		{
			return input_roomName.text;
		}
		return plc_roomName.text;
	}

	/// <summary>
	/// The only place where search and connection status text and its color are written.
	/// </summary>
	void ShowInformation(string txt, Color wat)
	{
		txt_searchRoom_information.text = txt;
		txt_searchRoom_information.color = wat;
	}
}
