/// <summary>
/// Groups the string constants used as keys, so every caller spells a key the same way. Because
/// they are const, their values are compiled into each calling assembly. A lookup depends only on
/// the string value, not the member name; for example, C4Owner's value is "C4_OWNER". Changing a
/// value means anything stored under the old string is no longer found through it.
/// </summary>
public class SaveKeys {
	public const string FirstBoot = "FirstBoot";
	public const string FreeWeaponsGiven = "FreeWeaponsGiven";
    
	public const string NameTutorial = "NameTutorial";
	public const string PlayTutorial = "PlayTutorial";

	public const string PlayerName = "PlayerName";
	public const string PlayerTotalGamesPlayed = "PlayerTotalGamesPlayed";
	public const string PlayerCurrentXP = "PlayerCurrentXP";
	public const string PlayerCurrentLevel = "PlayerCurrentLevel";
	public const string PlayerCurrentCash = "PlayerCurrentCash";
	public const string PlayerCurrentGold = "PlayerCurrentGold";
	public const string PlayerLevelUp = "PlayerLevelUp";

	public const string SelectedLanguages = "SelectedLanguages";
	public const string Quality = "Quality";
	public const string StartMoney = "StartMoney";
	public const string MouseSensitivity = "MouseSensitivity";
	public const string MenuMusicVolume = "MenuMusicVolume";

	public const string GameMode = "GameMode";
	public const string MapName = "MapName";
	public const string SpecMode = "SpecMode";
	public const string RoundDuration = "RoundDuration";
	public const string KillLimit = "KillLimit";
	public const string GameState = "GameState";
	public const string ReferenceTime = "ReferenceTime";
	public const string C4Owner = "C4_OWNER";
}
