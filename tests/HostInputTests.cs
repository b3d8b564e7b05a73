/*
 * Drives the host's menu and match scenes through typed text commands given to Host.Run, such as
 * "room", "press", "set", "call", "bot", "leave" and "frames", then checks the scene objects those
 * commands change. RoomList and Match build the shared setup. RoomList adds rooms as another
 * player's and opens the menu on the room list. Match goes on to join one named room through its
 * Join row and pick the counter side. Text reads a UI Text by object name, and each test's
 * commands run in the order given, with "frames" lines letting the scenes catch up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The host's typed input (start/Program.cs) on its scenes: press, set, the keyboard, rooms and bots.</summary>
public class HostInputTests : Stage
{
    /// <summary>The menu's room list, after another player added these rooms.</summary>
    static void RoomList(params string[] rooms)
    {
        Launch();
        // Each room string becomes a "room" command whose words are name, mode, map, capacity and
        // players in it, as the listed "3 / 10" for "Arena ... 10 3" shows. The rooms go in before
        // the menu is opened, so the list, filled within the 100 frames, holds them.
        Host.Run(rooms.Select(r => "room " + r).Concat(new[] { "call MainMenuPanel.Click_ModeSelect", "call ModePanel.Click_RoomListButton", "frames 100" }));
    }

    /// <summary>In a match in the room of that name (and mode), added by another player after a first one, joined
    /// by its row's Join in the list, on the blue team.</summary>
    static void Match(string name, string mode)
    {
        // A first room is added ahead of the named one, so the Join pressed must be the named
        // row's and not merely the first row in the list.
        RoomList("First FreeForAll Italy 10 1", name + " " + mode + " Dust2 10 1");
        Host.Run("press Join " + name, "frames 60", "call RoomUI.Click_PauseMenu_CounterButton", "frames 200");
    }

    static string Text(string name)
    {
        // First throws when no Text has that name, so a renamed label fails the test here.
        return Object.FindObjectsOfType<Text>().First(t => t.name == name).text;
    }

    [Fact]
    public void RoomAddedByAnotherPlayerIsListedAndJoinedByItsName()
    {
        RoomList("Arena TeamDeathmatch Dust2 10 3");
        Assert.Contains(Object.FindObjectsOfType<RoomListItem>(), r => r.roomNameText.text == "Arena" && r.playersText.text == "3 / 10" && r.mapText.text == "Dust2");
        Host.Run("set RoomListSearchInput Arena", "call RoomListPanel.Click_RoomList_Search", "frames 300");
        // Searching a name that fits joins the room: the active scene becomes the room's map, and
        // the count 4 is the room's 3 players plus the local one.
        Assert.Equal("Dust2", SceneManager.GetActiveScene().name);
        Assert.Equal(4, NetworkClient2.Room.PlayerCount);
    }

    [Fact]
    public void SearchForAFullRoomOrAMissingNameShowsTheCodesMessage()
    {
        RoomList("Packed FreeForAll Italy 2 2");
        Host.Run("set RoomListSearchInput Packed", "call RoomListPanel.Click_RoomList_Search", "frames 200");
        // The label shows the result code as it is, the full room's case first and the unknown
        // name's after, and neither search leaves the menu scene.
        Assert.Equal("RoomFoundButFull", Text("SearchInformation"));
        Host.Run("set RoomListSearchInput Nowhere", "call RoomListPanel.Click_RoomList_Search", "frames 200");
        Assert.Equal("RoomWasNotFoundByName", Text("SearchInformation"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BotTypedInJoinsTheCurrentRoomAndLeavesIt()
    {
        Match("BotRoom", "TeamDeathmatch");
        // The scoreboard toggle refreshes its room info before it is read below.
        Host.Run("bot Zed", "call Scoreboard.ChangeActivationAuto");
        Assert.Contains(NetworkClient2.playerList, p => p.NickName == "Zed");
        // The feed's texts are joined into one string, so a name and its join notice can be found
        // across separate labels.
        string log = Object.FindObjectsOfType<TMPro.TextMeshProUGUI>().Select(t => t.text).Aggregate("", (a, b) => a + b);
        Assert.Contains("Zed", log);
        Assert.Contains("<color=#000000>" + PlayerProfile.Instance.PlayerName + "</color>JoinedRoom", log);
        Assert.Equal("BotRoom - 2/10", Text("_textRoomInfo"));
        // The scoreboard, closed and opened again, counts one player less.
        Host.Run("leave Zed", "call Scoreboard.ChangeActivationAuto", "call Scoreboard.ChangeActivationAuto");
        Assert.Equal("BotRoom - 1/10", Text("_textRoomInfo"));
        Assert.Contains("ZedLeftRoom", Object.FindObjectsOfType<TMPro.TextMeshProUGUI>().Select(t => t.text));
    }

    [Fact]
    public void ChatTypedIntoTheKeyboardShowsInTheFeedButAnEmptyOneIsNotSent()
    {
        Match("ChatRoom", "TeamDeathmatch");
        // The second message is "set Keyboard" with a blank value, and sending it must add
        // nothing, so the feed holds only "hello all"; "cancel" closes the keyboard before the
        // check.
        Host.Run("call MultiplayerChat.Click_ChatButton", "set Keyboard hello all", "call MultiplayerChat.Click_ChatButton", "set Keyboard  ", "call MultiplayerChat.Click_ChatButton", "cancel");
        Assert.Equal(new[] { "hello all" }, Object.FindObjectsOfType<ChatFeed>().Select(f => f.rightText.text));
        Host.Run("call MultiplayerChat.Click_ChatButton");
        // Clicking the chat button again after the cancel opens a new touch keyboard.
        Assert.NotNull(TouchScreenKeyboard.Current);
    }

    [Fact]
    public void IpTypedIntoTheLanPanelsFieldIsWhereTheClientConnects()
    {
        Launch();
        // The 70 frames let the splash pass before the LAN button is pressed; the field's text is
        // what ConnectToGame hands to the network manager as its address.
        Host.Run("frames 70", "press LanButton", "set IP 127.0.0.1", "call NetworkManagerHandlerUNET.ConnectToGame");
        Assert.Equal("127.0.0.1", UnityEngine.Networking.NetworkManager.singleton.networkAddress);
    }
}
