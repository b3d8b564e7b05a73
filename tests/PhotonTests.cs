using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The Photon side of the menu's jobs that the menu tests don't take: a join the server refuses.</summary>
public class PhotonTests : Stage, System.IDisposable
{
    void System.IDisposable.Dispose()
    {
        NetworkClient2.Disconnect();
        NetworkClient2.networkingPeer.SendOutgoingCommands();
        while (NetworkClient2.networkingPeer.DispatchIncomingCommands())
        {
        }
        Dispose();
    }

    [Fact]
    public void AFullRoomPickedFromTheListIsRefusedAsFull()
    {
        var props = new Hashtable { { "MapName", "Italy" }, { "GameMode", "FreeForAll" }, { "SpecMode", "CLOSE" }, { "RoundDuration", 300f } };
        EnterRoom("FullRoom", new RoomOptions { Stage = 2, Properties = props });
        NetworkClient2.networkingPeer.AddPlayer("FullRoom", "bot");
        NetworkClient2.LeaveRoom();
        Engine.RunFrames(3);
        NetworkClient2.networkingPeer.AddPlayer("FullRoom", "bot2");
        foreach (string key in new[] { "FirstBoot", "FreeWeaponsGiven", "NameTutorial", "PlayTutorial", "Is_PlayerFirstBoot" })
        {
            PlayerPrefs.SetInt(key, 0);
        }
        PlayerPrefs.SetInt("AI_GameModeCount", 3);
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.RunFrames(3);
        CriStrike_MainMenu.Instance.modePanel.Click_RoomListButton();
        Engine.RunFrames(100);
        Object.FindObjectsOfType<RoomListItem>().First(r => r.roomNameText.text == "FullRoom").Click_JoinRoom();
        Engine.RunFrames(60);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(NetworkClient2.Room);
        Assert.Equal("RoomIsFull", GameObject.Find("LoadingText").GetComponent<Text>().text);
    }
}
