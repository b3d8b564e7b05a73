/*
 * Drives AI players for a match from a ScriptableObject asset: it staggers each team's AI joins
 * and first spawns, and respawns AI either one at a time after a death or all at once. The asset
 * is not a MonoBehaviour, so every timed sequence runs as a coroutine started on
 * InGameController.Instance. InitializeSpawnCountsByTeam must run first, because it stores the
 * settings that the join coroutines and RespawnAllAI read. The hide and respawn-all paths walk the
 * health scripts held in AIHealthScriptList.
 */
using System.Collections;
using System.Collections.Generic;
using TacticalAI;
using UnityEngine;

[CreateAssetMenu(menuName = "Managers/SpawnManager/AI", fileName = "Spawn Manager")]
public class AISpawnManager : SpawnManager
{
    /// <summary>
    /// Static handle; it is only assigned by ClearAndSetInstance.
    /// </summary>
    public static AISpawnManager Instance;
    
    /// <summary>
    /// Scratch transform shared by SpawnAIAtTeamPointB and RespawnAllAI; it only holds the most
    /// recently picked spawn point.
    /// </summary>
    private Transform _spawnPoint;

    /// <summary>
    /// Passed to HealthScript.Respawn by RespawnAI for single respawns; RespawnAllAI passes the
    /// game mode's InvulnerabilityTime instead.
    /// </summary>
    [SerializeField]
    private float _aIIlvulTime;
    
    private AISpawnSettings _currentAISpawnSettings;

    /// <summary>
    /// Team number of the human player, compared with 1 for blue and 2 for red below.
    /// </summary>
    private int _playerTeam;
    
    public AISpawnSettings CurrentAISpawnSettings
    {
        get { return _currentAISpawnSettings; }
    }

    public void InitializeSpawnCountsByTeam(AISpawnSettings aISpawnSettings, int playerTeam)
    {
        _currentAISpawnSettings = aISpawnSettings;
        _playerTeam = playerTeam;

        // The player's own slot comes off their team's count. For example, BlueTeamSpawnCount 5
        // with playerTeam 1 gives 4 blue AI, while red keeps its full count.
        loopCountBlue = _currentAISpawnSettings.BlueTeamSpawnCount - (_playerTeam == 1 ? 1 : 0);
        loopCountRed = _currentAISpawnSettings.RedTeamSpawnCount - (_playerTeam == 2 ? 1 : 0);
        
        // Both teams join in parallel on InGameController's MonoBehaviour, since this asset cannot
        // host coroutines itself.
        InGameController.Instance.StartCoroutine(BlueTeamAI());
        InGameController.Instance.StartCoroutine(RedTeamAI());
    }

    /// <summary>
    /// Drops health scripts left from earlier use and makes this asset the static Instance.
    /// </summary>
    public void ClearAndSetInstance()
    {
        AIHealthScriptList.Clear();
        Instance = this;
    }

    public void ClearHealthScripts()
    {
        AIHealthScriptList.Clear();
    }

    public void HideAllHealthScripts()
    {
        for (int i = 0; i < AIHealthScriptList.Count; i++)
        {
            AIHealthScriptList[i].HideAll();
        }
    }

    public void StartRespawnAllRoutineH()
    {
        InGameController.Instance.StartCoroutine(RespawnAllAI());
    }

    public void ScheduleRespawnAfterTwoWaits(HealthScript healthScript)
    {
        // Respawns only when more than two respawn waits remain. For example, WaitBeforeRespawn 5
        // needs over 10 seconds left; otherwise the AI stays down.
        if (InGameController.Instance.RoundTimeRemaining > InGameController.Instance.CurrentGameMode.WaitBeforeRespawn * 2)
        {
            // Blue AI get a random team A point and all others a random team B point; the int
            // Random.Range excludes its upper bound, so any list index can be chosen.
            Vector3 respawnPosition = healthScript.myAIBaseScript.MyTeam == TeamSide.BlueTeam
                ? RoomController.Instance.teamASpawnPoints[UnityEngine.Random.Range(0, RoomController.Instance.teamASpawnPoints.Count)].transform.position
                : RoomController.Instance.teamBSpawnPoints[UnityEngine.Random.Range(0, RoomController.Instance.teamBSpawnPoints.Count)].transform.position;
            InGameController.Instance.StartCoroutine(RespawnAI(healthScript, respawnPosition));
        }
    }

    public void SpawnAIAtTeamPointB(BaseScript aIPrefab, int team, int aIID, string aIName)
    {
        // Team 1 uses team A points; any other value falls through to team B.
        if (team == 1)
            _spawnPoint = RoomController.Instance.teamASpawnPoints[UnityEngine.Random.Range(0, RoomController.Instance.teamASpawnPoints.Count)].transform;
        else
            _spawnPoint = RoomController.Instance.teamBSpawnPoints[UnityEngine.Random.Range(0, RoomController.Instance.teamBSpawnPoints.Count)].transform;

        BaseScript aI = Instantiate(aIPrefab, _spawnPoint.position, _spawnPoint.rotation);
        // The int team is cast straight to TeamSide; the callers pass 1 for blue and 2 for red.
        aI.SetStartValues(aIID, aIName, (TeamSide)team);
    }

    private int loopCountBlue;
    
    /// <summary>
    /// Holds the last join data published by BlueTeamAI; each iteration overwrites it.
    /// </summary>
    private Position playerJoinRoomDataBlueTeam;
    private KindedId playerJoinTeamDataBlueTeam;

    /// <summary>
    /// Each pass joins one blue AI in stages: a random join-game delay, a stat entry and room-join
    /// message, a random join-team delay, a team-join message, one WaitBeforeRespawn, then the
    /// spawn.
    /// </summary>
    IEnumerator BlueTeamAI()
    {
        for (int i = 0; i < loopCountBlue; i++)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(CurrentAISpawnSettings.JoinGameDelayRandomMin, CurrentAISpawnSettings.JoinGameDelayRandomMax));

            // IDs count down from 50, so the first three blue AI get 50, 49 and 48.
            int AIID = 50 - i;
            string namaAI = CurrentAISpawnSettings.RandomAIName;
            PlayerStatManager.Instance.Create(AIID, namaAI);
            playerJoinRoomDataBlueTeam = new Position(AIID);
            MessageBus.Publish<PositionNode>(PositionNode.CreateNodeInstance(playerJoinRoomDataBlueTeam));
            yield return new WaitForSeconds(UnityEngine.Random.Range(CurrentAISpawnSettings.JoinTeamDelayRandomMin, CurrentAISpawnSettings.JoinTeamDelayRandomMax));
           
            playerJoinTeamDataBlueTeam = new KindedId(AIID, TeamSide.BlueTeam);
            MessageBus.Publish<PayloadNode>(PayloadNode.CreateNodeInstance(playerJoinTeamDataBlueTeam));

            yield return new WaitForSeconds(InGameController.Instance.CurrentGameMode.WaitBeforeRespawn);
            SpawnAIAtTeamPointB(CurrentAISpawnSettings.RandomBlueTeamAIPrefab, 1, AIID, namaAI);
        }
    }

    private int loopCountRed;

    private Position playerJoinRoomDataRedTeam;
    private KindedId playerJoinTeamDataRedTeam;

    /// <summary>
    /// Nothing in this class adds to the list; it is cleared by ClearAndSetInstance and
    /// ClearHealthScripts.
    /// </summary>
    public List<HealthScript> AIHealthScriptList = new List<HealthScript>();

    /// <summary>
    /// Mirrors BlueTeamAI for red, with IDs counting down from 99 and two WaitBeforeRespawn waits
    /// before each spawn.
    /// </summary>
    IEnumerator RedTeamAI()
    {
        for (int i = 0; i < loopCountRed; i++)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(CurrentAISpawnSettings.JoinGameDelayRandomMin, CurrentAISpawnSettings.JoinGameDelayRandomMax));

            int AIID = 99 - i;
            string namaAI = CurrentAISpawnSettings.RandomAIName;
            PlayerStatManager.Instance.Create(AIID, namaAI);
            playerJoinRoomDataRedTeam = new Position(AIID);
            MessageBus.Publish<PositionNode>(PositionNode.CreateNodeInstance(playerJoinRoomDataRedTeam));

            yield return new WaitForSeconds(UnityEngine.Random.Range(CurrentAISpawnSettings.JoinTeamDelayRandomMin, CurrentAISpawnSettings.JoinTeamDelayRandomMax));

            playerJoinTeamDataRedTeam = new KindedId(AIID, TeamSide.RedTeam);
            MessageBus.Publish<PayloadNode>(PayloadNode.CreateNodeInstance(playerJoinTeamDataRedTeam));

            yield return new WaitForSeconds(InGameController.Instance.CurrentGameMode.WaitBeforeRespawn);
            yield return new WaitForSeconds(InGameController.Instance.CurrentGameMode.WaitBeforeRespawn);
            SpawnAIAtTeamPointB(CurrentAISpawnSettings.RandomRedTeamAIPrefab, 2, AIID, namaAI);
        }
    }

    IEnumerator RespawnAI(HealthScript healthScript, Vector3 respawnPosition)
    {
        // Random.Range(1, 4) is the int overload, so it adds 1, 2 or 3 whole seconds to the wait.
        yield return new WaitForSeconds(InGameController.Instance.CurrentGameMode.WaitBeforeRespawn + UnityEngine.Random.Range(1, 4));
        healthScript.transform.position = respawnPosition;
        healthScript.Respawn(respawnPosition, _aIIlvulTime);
    }

    IEnumerator RespawnAllAI()
    {
        // Count is re-read on each pass, so scripts added during the staggered waits are respawned
        // too.
        for (int i = 0; i < AIHealthScriptList.Count; i++)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(CurrentAISpawnSettings.JoinGameDelayRandomMin, CurrentAISpawnSettings.JoinGameDelayRandomMax));
            // Here the spawn point comes from RoomController.PickSpawnPoint by team number, not
            // from the random list picks used elsewhere.
            _spawnPoint = RoomController.Instance.PickSpawnPoint((int)AIHealthScriptList[i].myAIBaseScript.MyTeam);
            AIHealthScriptList[i].Respawn(_spawnPoint.position, InGameController.Instance.CurrentGameMode.InvulnerabilityTime);
        }
    }
}
