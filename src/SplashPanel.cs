/*
 * Private handlers for leaving the splash screen, all built on the same pattern. Each shows a base
 * menu panel, and only while PlayerProfile.LevelUpPending is set, shows a second panel and then
 * clears that flag or calls SetFlagD2. Each then starts a NetworkClient2 connection with the
 * stored game version if the client is not ready, and ends with one more main-menu call, in most
 * handlers a ping disconnect check. None of them calls another.
 */
using UnityEngine;

public class SplashPanel : MonoBehaviour
{
    /// <summary>
    /// Clearing LevelUpPending after showing the room-create panel means the extra panel appears
    /// only while the flag is still pending.
    /// </summary>
    private void OnButtonEditClick()
    {
        CriStrike_MainMenu.Instance.ActivatePanel2(CriStrike_MainMenu.MenuPanel.MainMenu);
        if (PlayerProfile.Instance.LevelUpPending)
        {
            CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.RoomCreate);
            PlayerProfile.Instance.LevelUpPending = false;
        }
        // Connect is skipped once IsReady2 is true, so leaving the splash while ready starts no
        // new connection.
        if (!NetworkClient2.IsReady2)
        {
            NetworkClient2.Connect(PlayerPrefsStore.GameVersion);
        }
        CriStrike_MainMenu.Instance.CheckPingDisconnectAndShowSplash();
    }

    private void ContinueToMode()
    {
        CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.MainMenu);
        if (PlayerProfile.Instance.LevelUpPending)
        {
            CriStrike_MainMenu.Instance.SetPanelVisibility(CriStrike_MainMenu.MenuPanel.Mode);
            // Unlike the handlers that clear LevelUpPending, this one calls SetFlagD2(true) after
            // showing the Mode panel.
            PlayerProfile.Instance.SetFlagD2(true);
        }
        if (!NetworkClient2.IsReady2)
        {
            NetworkClient2.Connect(PlayerPrefsStore.GameVersion);
        }
        CriStrike_MainMenu.Instance.HandleDisconnectByPing();
    }

    private void ContinueToNameTutorial()
    {
        CriStrike_MainMenu.Instance.ShowSecondaryMenuScreen(CriStrike_MainMenu.MenuPanel.MainMenu);
        if (PlayerProfile.Instance.LevelUpPending)
        {
            CriStrike_MainMenu.Instance.ActivatePanel2(CriStrike_MainMenu.MenuPanel.NameTutorial);
            PlayerProfile.Instance.LevelUpPending = false;
        }
        if (!NetworkClient2.IsReady2)
        {
            NetworkClient2.Connect(PlayerPrefsStore.GameVersion);
        }
        CriStrike_MainMenu.Instance.OpenRoomCreatePanel();
    }

    private void ContinueToSplash()
    {
        CriStrike_MainMenu.Instance.ShowMenuScreen(CriStrike_MainMenu.MenuPanel.MainMenu);
        if (PlayerProfile.Instance.LevelUpPending)
        {
            CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Splash);
            PlayerProfile.Instance.SetFlagD2(false);
        }
        if (!NetworkClient2.IsReady2)
        {
            NetworkClient2.Connect(PlayerPrefsStore.GameVersion);
        }
        CriStrike_MainMenu.Instance.CheckIfDisconnectedByPing();
    }

    private void ContinueToLevelUp()
    {
        CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.MainMenu);
        if (PlayerProfile.Instance.LevelUpPending)
        {
            CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.LevelUp);
            PlayerProfile.Instance.LevelUpPending = false;
        }
        if (!NetworkClient2.IsReady2)
        {
            NetworkClient2.Connect(PlayerPrefsStore.GameVersion);
        }
        CriStrike_MainMenu.Instance.CheckIfDisconnectedByPing();
    }

    /// <summary>
    /// Here the base panel is Splash rather than MainMenu, and Options is the extra panel shown
    /// while a level-up is pending.
    /// </summary>
    private void ContinueToOptions()
    {
        CriStrike_MainMenu.Instance.ActivatePanel2(CriStrike_MainMenu.MenuPanel.Splash);
        if (PlayerProfile.Instance.LevelUpPending)
        {
            CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.Options);
            PlayerProfile.Instance.LevelUpPending = false;
        }
        if (!NetworkClient2.IsReady2)
        {
            NetworkClient2.Connect(PlayerPrefsStore.GameVersion);
        }
        CriStrike_MainMenu.Instance.CheckIfDisconnectedByPing();
    }
}
