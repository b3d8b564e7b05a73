/*
 * Asset holding the in-game currency cap and the reward amounts for kills, round results, bomb
 * actions and round start. The defaults below can be changed per asset in the inspector.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Dollar Data")]
public class DollarData : ScriptableObject
{
    /// <summary>
    /// Default values apply only to newly created assets, while saved assets keep their serialized
    /// numbers.
    /// </summary>
    [SerializeField] private int _maxCurrency = 16000;
    [SerializeField] private int _killPlayerReward = 300;
    [SerializeField] private int _winRoundReward = 3200;
    [SerializeField] private int _loseRoundReward = 1700;
    [SerializeField] private int _plantBombReward = 1100;
    [SerializeField] private int _defuseBombReward = 1100;
    [SerializeField] private int _roundStartReward = 800;

    /// <summary>
    /// Read-only getters, so other code cannot change the amounts at runtime.
    /// </summary>
    public int DefuseBombReward => _defuseBombReward;
    public int MaxCurrency => _maxCurrency;
    public int WinRoundReward => _winRoundReward;
    public int PlantBombReward => _plantBombReward;
    public int LoseRoundReward => _loseRoundReward;
    public int RoundStartReward => _roundStartReward;
    public int KillPlayerReward => _killPlayerReward;
}
