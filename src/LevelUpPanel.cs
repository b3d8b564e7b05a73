/*
 * Shows the profile's current level as "LEVEL n" when the panel turns on; exit returns the menu to
 * its main panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelUpPanel : MonoBehaviour
{
    [SerializeField]
    Text levelUpInfo;

    /// <summary>
    /// Runs on each enable, so a level gained while hidden shows on reopening.
    /// </summary>
    private void OnEnable()
    {
        UpdateLevelValue();
    }

    public void UpdateLevelValue()
    {
        levelUpInfo.text = "LEVEL " + PlayerProfile.Instance.CurrentLevel;
    }

    public void Click_ExitButton()
    {
        CriStrike_MainMenu.Instance.ActivatePanel(CriStrike_MainMenu.MenuPanel.MainMenu);
    }

}
