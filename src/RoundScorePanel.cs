/*
 * Writes two integer team scores into two UI Text labels set in the Unity inspector. Every public
 * method here does the same thing: each takes the blue score, then the red score, and replaces the
 * matching label's text, so any of them can be called.
 */
using UnityEngine;

public class RoundScorePanel : MonoBehaviour
{
    /// <summary>
    /// Both labels must be assigned in the inspector, or setting text throws.
    /// </summary>
    [SerializeField] private UnityEngine.UI.Text _scoreRedTeam;
    [SerializeField] private UnityEngine.UI.Text _scoreBlueTeam;
    /// <summary>
    /// Arguments run blue then red, the reverse of the field order above.
    /// </summary>
    public void ShowBlueAndRedScores(int blueScore, int redScore)
    {
        // Integer formatting has no digit grouping, so 1200 shows as "1200".
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }

    public void DisplayScores(int blueScore, int redScore)
    {
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }

    public void RenderScores(int blueScore, int redScore)
    {
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }

    public void PresentScores(int blueScore, int redScore)
    {
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }

    public void ApplyScores(int blueScore, int redScore)
    {
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }

    public void SetScores(int blueScore, int redScore)
    {
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }

    public void ShowScores(int blueScore, int redScore)
    {
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }

    public void UpdateScores(int blueScore, int redScore)
    {
        _scoreBlueTeam.text = blueScore.ToString();
        _scoreRedTeam.text = redScore.ToString();
    }
}
