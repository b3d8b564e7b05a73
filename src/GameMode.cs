/*
 * Describes a selectable game mode and stores its locked or unlocked state in PlayerPrefs under a
 * key built from the mode's enum name.
 */
using UnityEngine;

[System.Serializable]
public class GameMode
{
	/// <summary>The mode PlayerPrefsStore.CurrentGameMode holds until a mode is chosen.</summary>
	public static GameMode FFA = new GameMode { gameMode = GameMode2.FreeForAll };

	public GameMode2 gameMode;
	public int roundDuration;
	public int levelForUnlock;
	public int goldForUnlock;
	public bool isWeaponMode;
	public WeaponGameMode weaponGameMode;

	public string Name
	{
		get
		{
			return this.gameMode.ToString();
		}
	}

	public string PrefsName
	{
		get
		{
			return "PREFS_GAMEMODE_" + this.Name;
		}
	}

	public bool IsUnlocked
	{
		get
		{
			if (!PlayerPrefs.HasKey(this.PrefsName))
			{
				PlayerPrefs.SetString(this.PrefsName, "Locked");
			}
			// Each read re-derives the stored state from the player's current level, so
			// levelForUnlock 5 at level 4 writes Locked, even after SetUnlocked.
			if (this.levelForUnlock <= PlayerProfile.Instance.CurrentLevel)
			{
				this.SetUnlocked();
			}
			else
			{
				PlayerPrefs.SetString(this.PrefsName, "Locked");
			}
			return PlayerPrefs.GetString(this.PrefsName) == "Unlocked";
		}
	}

	public void SetUnlocked()
	{
		PlayerPrefs.SetString(PrefsName, "Unlocked");
	}
}
