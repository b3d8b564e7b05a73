/*
 * Holds the game's shared settings and session state as static members. Plain static fields keep
 * per-run values such as round phase, input vectors, GUI styles, theme colors and key bindings.
 * The properties read and write lasting counters and flags through Unity's PlayerPrefs. Each of
 * those getters first writes its default when the key is missing and then reads the stored value
 * back, so the first read also creates the key. ShouldShowHints and SafeRatio are derived from
 * those stored values, and the two hex helpers convert colors for the theme field initializers.
 */
using UnityEngine;


public class PlayerPrefsStore
{
	/// <summary>
	/// These static fields last only for the running session; this class never writes them to
	/// PlayerPrefs, unlike the properties below.
	/// </summary>
	public static RoundPhase CurrentRoundPhase =RoundPhase.PlayerNotSelected;
	public static string GameVersion ="";
	public static Vector2 MoveInput = new Vector2(0.0f, 60.0f);
	public static Vector2 LookInput = new Vector2(60.0f, 0.0f);
	public static int SelectedModeIndex = 50;
	public static bool IsMenuOpen = false;
	public static bool IsOfflineMode = false;
	public static bool IsSoundMuted = false;
	public static bool IsMusicOn = false;
	public static bool IsJumpRequested = false;
	public static bool IsCrouchToggleRequested = false;
	public static bool IsPaused = false;
	public static bool IsFirstLaunch =true;
	public static bool IsMoveInputEnabled=false;
	public static bool IsSpawnShieldActive = false;

	public static bool IsUnetSession = false;
	public static bool IsAiModeActive = false;
	public static bool IsLanStatsResetPending = true;
	public static string MatchSceneName = "Apple";
	public static bool IsBombPlanted = false;
	public static bool IsPremiumUnlocked = true;


	public static int BombHolderId = 0;
	public static int StartingCash = 0;
	public static RoomController CurrentRoom=null;
	public static bool IsTutorialActive =false;
	public static int RoundIndex = 0;
	public static float DefaultFieldOfView;
	public static float SfxVolume;


    public static int FfaGameModeCount
    {
        get
        {
            // Seeding the key with 0 before reading means GetInt always finds a stored value. The
            // other counters and flags below follow the same check-then-read pattern.
            if (!PlayerPrefs.HasKey("FFA_GameModeCount"))
            {
                PlayerPrefs.SetInt("FFA_GameModeCount", 0);
            }
            return PlayerPrefs.GetInt("FFA_GameModeCount");
        }
        set
        {

            PlayerPrefs.SetInt("FFA_GameModeCount", value);
        }
    }

    public static int DefuseGameModeCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("Defuse_GameModeCount"))
            {
                PlayerPrefs.SetInt("Defuse_GameModeCount", 0);
            }
            return PlayerPrefs.GetInt("Defuse_GameModeCount");
        }
        set
        {

            PlayerPrefs.SetInt("Defuse_GameModeCount", value);
        }
    }

    public static int TdmGameModeCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("TDM_GameModeCount"))
            {
                PlayerPrefs.SetInt("TDM_GameModeCount", 0);
            }
            return PlayerPrefs.GetInt("TDM_GameModeCount");
        }
        set
        {

            PlayerPrefs.SetInt("TDM_GameModeCount", value);
        }
    }

    public static int AiGameModeCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("AI_GameModeCount"))
            {
                PlayerPrefs.SetInt("AI_GameModeCount", 0);
            }
            return PlayerPrefs.GetInt("AI_GameModeCount");
        }
        set
        {

            PlayerPrefs.SetInt("AI_GameModeCount", value);
        }
    }

    /// <summary>
    /// The missing-key default here is 1, so a fresh install reads true until something assigns
    /// false.
    /// </summary>
    public static bool IsPlayerFirstBoot
	{
		get
		{
			if (!PlayerPrefs.HasKey("Is_PlayerFirstBoot"))
			{
				PlayerPrefs.SetInt("Is_PlayerFirstBoot", 1);
			}
			// Only a stored 1 reads as true; any other integer under this key reads as false.
			return PlayerPrefs.GetInt("Is_PlayerFirstBoot")==1;
		}
		set
		{

			PlayerPrefs.SetInt("Is_PlayerFirstBoot", (value ? 1 : 0));
		}
	}

	public static bool IsExperiencedPlayer
	{
		get
		{
			// The default is 0, so a player counts as experienced only after the setter has stored
			// true.
			if (!PlayerPrefs.HasKey("Is_ExperiencedPlayer"))
			{
				PlayerPrefs.SetInt("Is_ExperiencedPlayer", 0);
			}
			return PlayerPrefs.GetInt("Is_ExperiencedPlayer")==1;
		}
		set
		{
			PlayerPrefs.SetInt("Is_ExperiencedPlayer", (value ? 1 : 0));
		}
	}


	public static int TeamScore = 1;
	public static int RoundsPlayed = 2;
	public static int MaxRounds = 11;

	public static bool IsGameRunning = false;
	public static bool IsSpectating = true;

	public static bool IsHostMigrating = true;


	//GUI configurations
	public static Sprite PortraitSprite=null;
	public static Font UiFont=null;
	public static GUISkin UiSkin=null;
	public static string ServerRegion="Team <color=#43bbef>A</color>";
	public static string PlayerNameText="Team <color=#fa4f51>B</color>";

	public static GUIStyle HeaderStyle=null;
	public static GUIStyle ButtonStyle=null;

	public static GUIStyle LabelStyle=null;
	public static GUIStyle TooltipStyle=null;

	public static GUIStyle ToggleStyle=null;
	public static GUIStyle SliderStyle=null;

	public static GUIStyle TextFieldStyle=null;

	public static GUIStyle ScoreStyle=null;
	public static GUIStyle MenuStyle=null;
	public static GUIStyle FooterStyle=null;
	public static GUIStyle WindowStyle=null;

	public static float LookSensitivity = 0.0f;
	public static float ScopeLookSensitivity = 0.0f;
	public static float AimLookSensitivity = 1.0f;
	public static float BaseLookSensitivity = 1.0f;


	/// <summary>
	/// Static initializers run in declaration order and call the static helpers below. Worked
	/// example: Color32(153, 153, 153, 255) becomes "999999" and is parsed back to 153, 153, 153
	/// with alpha 255.
	/// </summary>
	public static Color ThemeColorPrimary = ParseHexColor(ColorToHexString(new Color32(153, 153, 153, 255)));
	public static Color ThemeColorSecondary =  ParseHexColor(ColorToHexString(new Color32(19, 57, 47, 255)));

	/// <summary>
	/// ParseHexColor reads only the first six characters, so the trailing "ff" is never parsed and
	/// alpha comes from the fixed 255.
	/// </summary>
	public static Color ThemeColorAccent =  ParseHexColor("999999ff");
	public static Color ThemeColorBackground =  ParseHexColor(ColorToHexString(new Color32(19, 57, 47, 255)));

	public static Color ThemeColorText =  ParseHexColor(ColorToHexString(new Color32(153, 153, 153, 255)));

	public static Color ThemeColorBorder =  ParseHexColor("999999ff");
	public static Color ThemeColorHighlight =  ParseHexColor("F2F2F2ff");
	public static Color ThemeColorShadow =  ParseHexColor("98C32Aff");
	public static Color ThemeColorWarning =  ParseHexColor("3A9C2Aff");
	public static Color ThemeColorSuccess =  ParseHexColor("BFC5B5ff");
	public static Color ThemeColorDanger =  ParseHexColor("0455cbff");
	public static Color ThemeColorMuted =  ParseHexColor(ColorToHexString(new Color32(153, 153, 153, 255)));


	public static KeepAliveMode ActivePreset =KeepAliveMode.None;


	/// <summary>
	/// Index-matched with KeyBindingNames: both arrays have 21 entries, so entry i of one describes
	/// entry i of the other. Reordering one without the other mislabels the bindings.
	/// </summary>
	public static KeyCode[] PrimaryKeyBindings = new KeyCode[]
	{
        KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D,
		KeyCode.C,KeyCode.Space,KeyCode.LeftShift,KeyCode.Escape,
		KeyCode.R, KeyCode.Mouse0, KeyCode.Mouse1,
		KeyCode.Q, KeyCode.G, KeyCode.Alpha1, KeyCode.Alpha2,
		KeyCode.Alpha3, KeyCode.Tab, KeyCode.L, KeyCode.Home,
		KeyCode.P, KeyCode.End };

	public static string[] KeyBindingNames = new string[]
	{ "Walk forward", "Walk backward", "Strafe left", "Strafe right",
		"Crouch","Jump","Run","Options",
		"Reload", "Shoot", "Zoom",
		"Reload", "Grenade", "Throw weapon 1", "Throw weapon 2",
		"Throw knife", "Score menu", "Vertical flip", "Horizontal flip",
		"Invert shading", "Flip rotation" };

	/// <summary>
	/// No initializer, so this stays null until other code assigns it.
	/// </summary>
	public static KeyCode[] SecondaryKeyBindings;


    public static float SensitivityScale = 5;

	public static GameMode CurrentGameMode = GameMode.FFA;

    public const float DefaultTimeoutSeconds = 4f;


    /// <summary>
    /// The kill and death counts are stored as floats, so SafeRatio divides without integer
    /// truncation.
    /// </summary>
    public static float AiDeathCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("AI_DeathCount"))
            {
                PlayerPrefs.SetFloat("AI_DeathCount", 0);
            }
            return PlayerPrefs.GetFloat("AI_DeathCount");
        }
        set { PlayerPrefs.SetFloat("AI_DeathCount", value); }
    }

    public static float AiKillCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("AI_KillCount"))
            {
                PlayerPrefs.SetFloat("AI_KillCount", 0f);
            }
            return PlayerPrefs.GetFloat("AI_KillCount");
        }
        set { PlayerPrefs.SetFloat("AI_KillCount", value); }
    }

    public static bool IsAiEverPlayed
    {
        get
        {
            if (!PlayerPrefs.HasKey("AI_IsEverPlayed"))
            {
                PlayerPrefs.SetInt("AI_IsEverPlayed", 0);
            }
            return PlayerPrefs.GetInt("AI_IsEverPlayed") == 1;
        }
        set { PlayerPrefs.SetInt("AI_IsEverPlayed", value ? 1 : 0); }
    }

    /// <summary>
    /// Experienced players see hints until the AI flag is set. Everyone else sees them while the AI
    /// mode count is below 3: a count of 2 returns true, and 3 returns false.
    /// </summary>
    public static bool ShouldShowHints
    {
        get
        {
            if (IsExperiencedPlayer)
            {
                return !IsAiEverPlayed;
            }
            return AiGameModeCount < 3;
        }
    }

    /// <summary>
    /// Kills divided by deaths, with zero deaths returning 1 whatever the kill count is. For
    /// example, 10 kills and 4 deaths give 2.5, and 5 kills with 0 deaths give 1.
    /// </summary>
    public static float SafeRatio
    {
        get
        {
            return AiDeathCount == 0f ? 1f : AiKillCount / AiDeathCount;
        }
    }

    /// <summary>
    /// Writes each of red, green and blue as two uppercase hex digits and drops alpha. For example,
    /// 19, 57, 47 becomes "13392F".
    /// </summary>
    public static string ColorToHexString(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
        return hex;
    }

    /// <summary>
    /// Expects at least six hex characters. A shorter string makes Substring throw, and non-hex
    /// digits make byte.Parse throw a FormatException.
    /// </summary>
    public static Color ParseHexColor(string hex)
    {
        byte red = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte green = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte blue = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        // Alpha is fixed at 255 whatever the input holds after the sixth character, and the
        // implicit Color32-to-Color conversion scales each byte into the 0–1 range.
        return new Color32(red, green, blue, 255);
    }
}
