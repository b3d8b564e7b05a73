/*
 * Keeps one PlayerStats record per actor ID and turns message-bus events into kills, deaths, team
 * picks and removals. It also keeps per-team round and kill totals in dictionaries keyed by the
 * int value of TeamSide. Find is the central lookup, and any ID it does not know gets a new record
 * through Create, so many reads can grow the list. Team queries fill the shared BelongsTeamPlayers
 * buffer, so a returned list is overwritten by the next team query. RefreshAllStatsMerged and
 * SetStatsWithMerged move every player's stats to and from compact strings in AllStatsInMerged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerStatManager : MonoBehaviour
{
    private void OnEnable()
    {
        // Each subscription here is matched by an unsubscription in OnDisable, so a disabled
        // manager stops getting events.
        MessageBus.Subscribe<ContentRecord>(OnPlayerKilled);
        MessageBus.Subscribe<PayloadNode>(OnPlayerTeamSelect);
        MessageBus.Subscribe<BindingPair>(OnRoundStateChanged);
        MessageBus.Subscribe<TokenNode>(OnPlayerLeft);
    }

    private void OnDisable()
    {
        MessageBus.Unsubscribe<ContentRecord>(OnPlayerKilled);
        MessageBus.Unsubscribe<PayloadNode>(OnPlayerTeamSelect);
        MessageBus.Unsubscribe<BindingPair>(OnRoundStateChanged);
        MessageBus.Unsubscribe<TokenNode>(OnPlayerLeft);
    }

    public static PlayerStatManager Instance;
    
    [SerializeField]
    private List<PlayerStats> _playerStatsList = new List<PlayerStats>();
    
    public Dictionary<int, string> AllStatsInMerged = new Dictionary<int, string>();

    public Dictionary<int, int> TeamRoundScores = new Dictionary<int, int>();
    public Dictionary<int, int> TeamTotalKillScores = new Dictionary<int, int>();

    // Add-remove function

    public int PlayerCount
    {
        get { return _playerStatsList.Count; }
    }

    private void Awake()
    {
        Init();
    }
    
    private void Init()
    {
        // Set in Awake, so whichever instance wakes last is the one Instance points to.
        Instance = this;
    }

    public PlayerStats Create(int actorID, string actorName = "")
    {
        // When no name is given, the network player list is searched. The last entry with a
        // matching PlayerID wins, and with no match the name stays empty.
        if (actorName == string.Empty)
        {
            for (int i = 0; i < GameNetworkManager.Instance.NetworkPlayerList.Count; i++)
            {
                if (GameNetworkManager.Instance.NetworkPlayerList[i].PlayerID == actorID)
                {
                    actorName = GameNetworkManager.Instance.NetworkPlayerList[i].PlayerName;
                }
            }
        }

        PlayerStats recentCreated = new PlayerStats(actorID, actorName);
        
        // New records start on TeamSide.None until a team-select message sets a real team.
        recentCreated.SetTeam(TeamSide.None, true);
        
        Add(recentCreated);
        
        return recentCreated;
    }
    
    public void Add(PlayerStats playerStats)
    {
        _playerStatsList.Add(playerStats);
    }
    
    public void Remove(int removingActorID)
    {
        // Find runs first, so removing an unknown ID creates a record and then removes that same
        // record.
        Remove(Find(removingActorID));
    }
    
    public void Remove(PlayerStats removingPlayStats)
    {
        _playerStatsList.Remove(removingPlayStats);
    }

    // Find

    public PlayerStats Find(int actorID)
    {
        for (int i = 0; i < _playerStatsList.Count; i++)
        {
            if (_playerStatsList[i].ActorId == actorID)
                return _playerStatsList[i];
        }
        
        // A miss never returns null: it creates, stores and returns a new record for the ID.
        return Create(actorID, string.Empty);
    }
    
    public List<PlayerStats> PlayersByKillCount
    {
        get
        {
            if (_playerStatsList.Count == 0)
            {
                // An empty roster gives null, not an empty list, so callers must check for it.
                return null;
            }
			
            var listToOrder = _playerStatsList;
            // listToOrder is the stored list itself, but OrderByDescending builds a new list, so
            // the stored order does not change.
            return listToOrder.OrderByDescending(_ => _.KillCount).ToList();
        }
    }
    
    public string GetWinnerPlayerByKillCount()
    {
        List<PlayerStats> players = PlayersByKillCount;
        // Returns an empty string when there are no players or every KillCount is zero. Otherwise
        // it returns the name of the first player with the most kills.
        return players == null || players.FindAll(_ => _.KillCount == 0).Count == players.Count ? string.Empty : players[0].Name;
    }
    
    public List<PlayerStats> GetOrderedTeamPlayers(TeamSide selectedTeam)
    {
        // The shared buffer is cleared and refilled, so it keeps the descending kill order for the
        // chosen team only.
        BelongsTeamPlayers.Clear();
        List<PlayerStats> players = PlayersByKillCount;
        if (players == null)
        {
            return BelongsTeamPlayers;
        }
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].PlayerTeamValue == selectedTeam)
            {
                BelongsTeamPlayers.Add(players[i]);
            }
        }

        return BelongsTeamPlayers;
    }

    public List<PlayerStats> GetTeamPlayers(TeamSide selectedTeam)
    {
        BelongsTeamPlayers.Clear();
        for (int i = 0; i < _playerStatsList.Count; i++)
        {
            if (_playerStatsList[i].PlayerTeamValue == selectedTeam)
            {
                BelongsTeamPlayers.Add(_playerStatsList[i]);
            }
        }

        return BelongsTeamPlayers;
    }
    
    public PlayerStats LocalPlayer
    {
        get
        {
            if (_myStats == null)
            {
                // Cached after the first read. If the local actor is not yet known, Find creates a
                // record for it.
                _myStats = Find(GameNetworkManager.Instance.LocalActorId);
            }

            return _myStats;
        }
    }

    private PlayerStats _myStats;
    
    public int LocalTeamPosition
    {
        get
        {
            GetTeamPlayers(this.LocalPlayer.PlayerTeamValue);
            // This replaces the shared buffer with a new list sorted by ActorId. For team IDs 7, 3
            // and 5 with local ID 5, the order is 3, 5, 7 and the result is 1. It falls back to 0
            // when the local player is not found.
            BelongsTeamPlayers = BelongsTeamPlayers.OrderBy(_ => _.ActorId).ToList();
            
            for (int i = 0; i < BelongsTeamPlayers.Count; i++)
            {
                if (BelongsTeamPlayers[i].ActorId == this.LocalPlayer.ActorId)
                {
                    return i;
                }
            }

            return 0;
        }
    }

    private int deadTeamPlayerCount;
    public List<PlayerStats> GetAliveTeamPlayers(TeamSide selectedTeam)
    {
        GetTeamPlayers(selectedTeam);
        // FindAll returns a new list, so the result is not overwritten by later team queries.
        return BelongsTeamPlayers.FindAll(_ => _.Health > 0);
    }

    public void ResetAll()
    {
        for (int i = 0; i < _playerStatsList.Count; i++)
        {
            _playerStatsList[i].ResetStats();
        }
        
        // Player stats are reset in place and the team totals are cleared, but the roster itself
        // is kept.
        TeamTotalKillScores.Clear(); 
        TeamRoundScores.Clear();    
    }

    public void RefreshAllStatsMerged()
    {
        AllStatsInMerged.Clear();
        for (int i = 0; i < _playerStatsList.Count; i++)
        {
            // Dictionary.Add throws if two records share an ActorId.
            AllStatsInMerged.Add(_playerStatsList[i].ActorId, _playerStatsList[i].SerializeStatsCompact());
        }
    }

    public void SetStatsWithMerged()
    {
        foreach (var merged in AllStatsInMerged)
        { 
            // Any key with no record gets a new record from Find before its string is parsed.
            Find(merged.Key).ParseStateV3(merged.Value);
        }
    }

    public void UpdateTargetPlayerPing(int actorID, int ping)
    {
        // Find creates a record for an unknown ID, so a ping can add a player.
        Find(actorID).SetPingPositive(ping);
    }
    
    // Events
    
    private List<PlayerStats> BelongsTeamPlayers = new List<PlayerStats>();
    
    public void IncreaseRoundScore(int teamVal)
    {
        if (!TeamRoundScores.ContainsKey(teamVal))
        {
            TeamRoundScores.Add(teamVal, 0);
        }

        // A missing team starts at 0, so its first increase gives 1.
        TeamRoundScores[teamVal]++;
    }

    public int GetTeamRoundScore(int teamVal)
    {
        // Reading a score also inserts a zero entry for a team that has none.
        if (!TeamRoundScores.ContainsKey(teamVal))
        {
            TeamRoundScores.Add(teamVal, 0);
        }
        
        return TeamRoundScores[teamVal];
    }

    public int GetWinnerTeamByKillCount()
    {
        int redTeamKillScore = TeamTotalKillScores.ContainsKey((int)TeamSide.RedTeam) ? TeamTotalKillScores[(int)TeamSide.RedTeam] : 0;
        int blueTeamKillScore = TeamTotalKillScores.ContainsKey((int)TeamSide.BlueTeam) ? TeamTotalKillScores[(int)TeamSide.BlueTeam] : 0;

        // Ties give TeamSide.None. For example, red 4 and blue 4 gives None, and red 5 and blue 4
        // gives RedTeam.
        return redTeamKillScore > blueTeamKillScore ? (int)TeamSide.RedTeam : redTeamKillScore < blueTeamKillScore ? (int)TeamSide.BlueTeam : (int)TeamSide.None;
    }

    public int GetWinnerTeamByRoundScore()
    {
        int numRounds = Enum.GetValues(typeof(TeamSide)).Length;
        int winningIndex = -1;
        int score = 0;


        foreach (KeyValuePair<int, int> result in TeamRoundScores)
        {
            // Only a strictly higher score replaces the leader, so on a tie the team met first in
            // dictionary order keeps the lead. If no team scores above 0, the result is -1.
            if (score < result.Value)
            {
                winningIndex = result.Key;
                score = result.Value;
            }
        }

        return winningIndex;
    }

    public int GetTeamTotalKillScore(int teamVal)
    {
        if (!TeamTotalKillScores.ContainsKey(teamVal))
        {
            TeamTotalKillScores.Add(teamVal, 0);
        }
        
        return TeamTotalKillScores[teamVal];
    }

    public bool IsTeamKilled(TeamSide selectedTeam)
    {
        GetTeamPlayers(selectedTeam);
        deadTeamPlayerCount = 0;
        for (int i = 0; i < BelongsTeamPlayers.Count; i++)
        {
            if (BelongsTeamPlayers[i].Health <= 0)
            {
                deadTeamPlayerCount++;
            }
        }
        // A team with no players also counts as killed, because 0 dead equals 0 members. Health at
        // or below zero counts as dead.
        if (deadTeamPlayerCount == BelongsTeamPlayers.Count) 
            return true;
        else
            return false;
    }
    
    public void ForceUpdateTotalKillScore()
    {
        int teamScore;
        for (int i = 0; i < _playerStatsList.Count; i++)
        {
            // This adds each player's KillCount onto the team's stored total.
            // GetTeamTotalKillScore creates a zero entry first, and the existing totals are not
            // cleared.
            teamScore = GetTeamTotalKillScore((int)_playerStatsList[i].PlayerTeamValue);
            teamScore += _playerStatsList[i].KillCount;
            TeamTotalKillScores[(int)_playerStatsList[i].PlayerTeamValue] = teamScore;
        }
    }

    private void OnPlayerKilled(ContentRecord msg)
    {
        // No stats change when StartIndex equals EndIndex.
        if (msg.Payload.StartIndex == msg.Payload.EndIndex) return;

        // StartIndex gains a kill, EndIndex a death, and team StartKind one point; unknown
        // ids are created by Find.
        Find(msg.Payload.StartIndex).IncrementKillCount(1);

        Find(msg.Payload.EndIndex).AddDeathCountChecked(1);
        // The point goes to the team in StartKind, not the team stored on the killer's record.
        int teamScore = GetTeamTotalKillScore((int)msg.Payload.StartKind);
        teamScore++;
        TeamTotalKillScores[(int)msg.Payload.StartKind] = teamScore;
    }

    private void OnPlayerTeamSelect(PayloadNode msg)
    {
        // The Id may be new, in which case Find creates the record before the team is set.
        Find(msg.CurrentPayload.Id).SetTeam(msg.CurrentPayload.Kind, true);
    }

    private void OnPlayerLeft(TokenNode msg)
    {
        Remove(msg.CurrentToken.Start);
    }

    private void OnRoundStateChanged(BindingPair msg)
    {
        switch (msg.Second)
        {
            case RoundPhase.EnterRoom:

                break;
            
            case RoundPhase.Playing:

                break;
            case RoundPhase.RoundEnd:

                break;
            case RoundPhase.GameEnd:
                break;
            default:
                break;
        }
    }

    public CellStatePair[] GetPlayerStates()
    {
        CellStatePair[] pStats = new CellStatePair[_playerStatsList.Count];
        for(int i = 0; i < _playerStatsList.Count; ++i)
            pStats[i] = new CellStatePair(_playerStatsList[i].PlayerTeamValue, _playerStatsList[i].IsDead() ? LifeState.Dead : LifeState.Alive);
        
        return pStats;
    }
    
    public int GetSelectedTeamPlayerCount(TeamSide team)
    {
        int count = 0;
        // Counts directly from the roster, so unlike the team queries it leaves the shared buffer
        // untouched.
        for (int i = 0; i < _playerStatsList.Count; i++)
        {
            if (_playerStatsList[i].PlayerTeamValue == team)
            {
                count++;
            }
        }

        return count;
    }
}
