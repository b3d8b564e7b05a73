/*
 * Asset holding the localized texts, log item prefab, team colors and limits used by the in-game
 * log.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameLogManagerSettings", menuName = "Critical Strike/Create GameLogManagerSettings", order = 1)]
public class GameLogManagerSettings : ScriptableObject
{
    [Header("Localization")]
    public I2.Loc.LocalizedString Spectator;
    public I2.Loc.LocalizedString RedTeam;
    public I2.Loc.LocalizedString BlueTeam;
    public I2.Loc.LocalizedString JoinedRoom;
    public I2.Loc.LocalizedString LeftRoom;

    [Header("Logger Details")]
    public LogItem LogPrefab;

    [Header("Color settings")]
    public Color BlueTeamColor;
    public Color RedTeamColor;
    public Color NonTeamColor;
    public Color DefaultColor;

    [Tooltip("It also define pool count.")]
    [Range(3, 10)]
    public int LogMaxCount   = 4;

    [Range(1, 10)]
    public float LogLifeTime = 7f;

    [Header("Sprite settings")]
    [Tooltip("The Text-mesh pro sprite asset head-shot image id")]
    public int LogHeadShotIndex = 4;
}
