/// <summary>
/// Game modes valued 0 to 8, with NULL as the final entry.
/// </summary>
public enum GameMode2 {
    TeamDeathmatch,
    FreeForAll,
    AK47,
    KNIFE,
    AWP,
    DEFUSE,
    AiPractice,
    TUTORIAL,
    NULL
}
