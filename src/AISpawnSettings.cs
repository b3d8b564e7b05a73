using TacticalAI;
using UnityEngine;

/// <summary>
/// How many bots each team gets in an AI game, how long they wait to join the room and a team, and
/// the names and prefabs they are picked from.
/// </summary>
[CreateAssetMenu(menuName = "Managers/SpawnManager/AI Settings", fileName = "AI Spawn Settings")]
public class AISpawnSettings : ScriptableObject
{
    public int BlueTeamSpawnCount;
    public int RedTeamSpawnCount;
    public float JoinGameDelayRandomMin;
    public float JoinGameDelayRandomMax;
    public float JoinTeamDelayRandomMin;
    public float JoinTeamDelayRandomMax;

    [SerializeField]
    private string[] _aiNames;
    [SerializeField]
    private BaseScript[] _blueTeamAIPrefabs;
    [SerializeField]
    private BaseScript[] _redTeamAIPrefabs;

    public string RandomAIName
    {
        get { return _aiNames[Random.Range(0, _aiNames.Length)]; }
    }

    public BaseScript RandomBlueTeamAIPrefab
    {
        get { return _blueTeamAIPrefabs[Random.Range(0, _blueTeamAIPrefabs.Length)]; }
    }

    public BaseScript RandomRedTeamAIPrefab
    {
        get { return _redTeamAIPrefabs[Random.Range(0, _redTeamAIPrefabs.Length)]; }
    }
}
