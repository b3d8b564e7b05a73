/*
 * Fills one room-list row's labels through setters and, on a join click, plays a click sound and
 * passes the row's displayed room name to the main menu's room list panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomListItem : MonoBehaviour
{
    public Text roomNameText;
    public Text gameModeText;
    public Text playersText;
    public Text mapText;
    public Text pingText;
    public Button joinButton;

    public void SetGameModeText( string value )
    {
        gameModeText.text = value;
    }

    public void DeactivateJoinButton()
    {
        // Hides the button's whole GameObject rather than making it non-interactable; no method
        // here shows it again.
        joinButton.gameObject.SetActive(false);
    }

    public void SetRoomNameText( string value )
    {
        roomNameText.text = value;
    }

    public void SetMapText( string value )
    {
        mapText.text = value;
    }

    public void Click_JoinRoom()
    {
        SoundManager.Instance.PlayClickSound();
        // The room name is read back from the label, so SetRoomNameText must run before a click or
        // the panel receives whatever text the label holds.
        CriStrike_MainMenu.Instance.roomListPanel.Click_RoomListItem_JoinRoom(roomNameText.text);
    }

    public void SetPingText( string value )
    {
        pingText.text = value;
    }

    public void SetPlayersText( string value )
    {
        playersText.text = value;
    }
}
