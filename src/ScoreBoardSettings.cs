/*
 * Holds the scoreboard row prefab, a player cap, and row backgrounds for local and remote players.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ScoreBoardSettings", menuName = "Critical Strike/Create ScoreBoardSettings", order = 4)]
public class ScoreBoardSettings : ScriptableObject
{
    public ScoreBoardItem Prefab;
    public int MaxPlayerCount;
    public Color LocalPlayerBackground;
    public Color RemotePlayerBackground;
}
