using UnityEngine;

/// <summary>
/// Stops every source of the sound manager; RoomController's leave routines call it before the
/// menu scene loads.
/// </summary>
public static class SoundManagerExtensions
{
    public static void StopAllSounds(this SoundManager soundManager)
    {
        foreach (AudioSource source in soundManager.GetComponentsInChildren<AudioSource>())
        {
            source.Stop();
        }
    }
}
