using System;
using System.Collections.Generic;

/// <summary>
/// The callbacks a network handler raises, filled by GameNetworkManager: NetworkManagerConfig for the
/// room and players, NetworkManagerState for the bomb (through IBombListener.ConnectionState).
/// </summary>
public class NetworkManagerDelegate
{
    public class NetworkManagerConfig
    {
        public Action Connection;                       // synced room values changed
        public Action Session;                          // the master starts the game
        public Action<NetworkPlayer> Endpoint;          // a player joined
        public Action<NetworkPlayer> Profile;           // a player left
        public Action<int, int> Channel;                // player id, ping
        public Action<int, int> Buffer;                 // player id, team
        public Action<Dictionary<int, string>, Dictionary<int, int>> Reconnect;   // stats for a new player
        public Action<TeamSide> Lobby;                  // round end
        public Action<float> Rules;                     // freeze
        public Action<int> Timeouts;                    // forced team change
    }

    public class NetworkManagerState
    {
        public Action<int> Hosts;                       // planted
        public Action Players;                          // plant start
        public Action Rooms;                            // plant cancel
        public Action<int> Clock;                       // defused
        public Action Queue;                            // defuse start
        public Action Peers;                            // defuse cancel
        public Action Scores;                           // exploded
        public Action<int, string> Input;               // bomb package owner
        public Action<int> Retries;                     // C4 owner
        public Action<bool, float[]> Auth;              // defuse info
    }
}
