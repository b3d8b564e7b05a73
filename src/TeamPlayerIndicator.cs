using UnityEngine;

/// <summary>
/// The HUD marker of the local player's team; a Defuse round shows it at round start and hides it
/// at round end.
/// </summary>
public class TeamPlayerIndicator : MonoBehaviour
{
    public void SetUI(bool state)
    {
        gameObject.SetActive(state);
    }
}
