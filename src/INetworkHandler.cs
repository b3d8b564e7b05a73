using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What GameNetworkManager asks of the network, online (Photon) or on the LAN (UNET).
/// ServerRegion is the room name and CurrentPlayerNumber the ping.
/// </summary>
public interface INetworkHandler
{
    string LocalPlayerName { get; set; }
    string ServerRegion { get; }
    double ServerTimestamp { get; }
    int LocalPlayerId { get; }
    int PlayerCount { get; }
    int CurrentPlayerNumber { get; }
    bool IsInRoom { get; }
    bool IsMasterActive { get; }
    bool IsReady { get; set; }
    NetworkManagerDelegate.NetworkManagerConfig PlayerEvents { get; set; }
    void DistributePing();
    float GetSyncValue(string key);
    void SetSyncValue(string key, float value);
    void ClearSync();
    void StartSync();
    void Disconnect();
    void LeaveRoom();
    void ChangePlayerSight(int playerId, bool isVisible);
    void FreezeStart(float duration);
    void ForceTeamChange(int playerId, TeamSide team);
    GameObject InstantiateInNetwork(GameObject prefab, Vector3 position, Quaternion rotation);
    void DestroyInNetwork(GameObject target);
    void RoundEnd(TeamSide winner);
    void DistributePlayerStats(int playerId, Dictionary<int, string> stats, Dictionary<int, int> scores);
    void OnPlayerJoinTeam(PayloadNode node);
}
