using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The Photon side of the menu's jobs that the menu tests don't take: a join the server refuses.</summary>
public class PhotonTests : Stage
{
    [Fact]
    public void AFullRoomPickedFromTheListIsRefusedAsFull()
    {
        Launch();
        Host.Run("room FullRoom FreeForAll Italy 2 2");
        CriStrike_MainMenu.Instance.modePanel.Click_RoomListButton();
        Engine.RunFrames(100);
        Object.FindObjectsOfType<RoomListItem>().First(r => r.roomNameText.text == "FullRoom").Click_JoinRoom();
        Engine.RunFrames(60);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(NetworkClient2.Room);
        Assert.Equal("RoomIsFull", GameObject.Find("LoadingText").GetComponent<Text>().text);
    }
}
