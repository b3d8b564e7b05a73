/*
 * Names the main menu's panels; a coroutine waits one second after starting, then activates the
 * Mode panel.
 */
using System.Collections;
using UnityEngine;

public partial class CriStrike_MainMenu : Photon.MonoBehaviour
{
	public enum MenuPanel
	{
		Splash,
		MainMenu,
		Weapon,
		Mode,
		Options,
		RoomCreate,
		LevelUp,
		NameTutorial,
		DisconnectedByPing,
		RoomList,
	}
	private IEnumerator DisconnectRoutine()
	{
		yield return new WaitForSeconds(1f);
		ActivatePanel(MenuPanel.Mode);
	}
}
