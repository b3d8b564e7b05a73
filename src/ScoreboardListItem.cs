/*
 * Holds one scoreboard row's four UI Text labels and lets a caller overwrite each with an already
 * formatted string.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardListItem : MonoBehaviour
{
    /// <summary>
    /// These labels are assigned in the Inspector, and calling a setter whose label is unassigned
    /// throws.
    /// </summary>
    public Text playerNameText;
    public Text killText;
    public Text deathsText;
    public Text pingText;
    public void SetPlayerNameText(string text) {
        playerNameText.text = text;
    }
    public ScoreboardListItem()
    {
    }
    public void SetDeathsText(string text) {
        deathsText.text = text;
    }
    public void SetPingText(string text) {
        pingText.text = text;
    }
    public void SetKillText(string text) {
        killText.text = text;
    }
}
