/*
 * Checks that in one team-deathmatch room the local player is the master and the room's listed
 * properties carry the match clock. It also checks that a forced team change reaches both the
 * network manager and the stat manager, and that the ping stat matches the client's ping once the
 * first send interval has passed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NetworkTests : Stage
{
    [Fact]
    public void OnlineHandlerSyncsTheClockTheTeamAndThePing()
    {
        EnterMatch("TeamDeathmatch");
        GameNetworkManager manager = GameNetworkManager.Instance;
        int me = manager.LocalActorId;
        NetworkPlayer mine = manager.NetworkPlayerList.Single();
        Assert.True(mine.IsMaster && mine.PlayerID == me);

        // The master's match clock is the room's, where a joining player reads it.
        Assert.Equal(InGameController.Instance.ReferenceTime, NetworkClient2.GetRoomList().Single(r => r.Name == NetworkClient2.Room.Name).CustomProperties["ReferenceTime"]);

        manager.ForceTeamChange(me, TeamSide.RedTeam);
        Assert.Equal((int)TeamSide.RedTeam, manager.LocalPlayerTeam);
        Assert.Equal(TeamSide.RedTeam, PlayerStatManager.Instance.Find(me).PlayerTeamValue);

        // The ping goes out every PingSendInterval (10 s).
        Engine.RunFrames((int)(10.5f / Time.deltaTime));
        Assert.Equal(NetworkClient2.GetPing(), PlayerStatManager.Instance.Find(me).Ping);
        // A positive ping shows that a real measurement was copied, not two matching zeros.
        Assert.True(NetworkClient2.GetPing() > 0);
    }
}
