using UnityEngine;

/// <summary>
/// The in-game data object of a match scene. RoomController's start routines wait until it exists,
/// then hide its loading screen.
/// </summary>
public class InGameData : MonoBehaviour
{
    public static InGameData Instance;

    public GameObject loadingScreen;

    private void Awake()
    {
        Instance = this;
    }
}
