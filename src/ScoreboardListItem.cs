using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each setter writes its string as given into one Text field, which must be assigned in the
/// Inspector.
/// </summary>
public class ScoreboardListItem : MonoBehaviour
{
    public Text playerNameText;
    public Text killText;
    public Text deathsText;
    public Text pingText;
    public void SetPlayerNameText(string HGKNMJEDFGH) {
        playerNameText.text = HGKNMJEDFGH;
    }
    public ScoreboardListItem()
    {
    }
    public void SetDeathsText(string HGKNMJEDFGH) {
        deathsText.text = HGKNMJEDFGH;
    }
    public void SetPingText(string HGKNMJEDFGH) {
        pingText.text = HGKNMJEDFGH;
    }
    public void SetKillText(string HGKNMJEDFGH) {
        killText.text = HGKNMJEDFGH;
    }
}
