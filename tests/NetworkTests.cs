using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class NetworkTests : Stage
{
    static T Set<T>(T target, string field, object value)
    {
        System.Type type = target.GetType();
        FieldInfo info;
        while ((info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)) == null)
            type = type.BaseType;
        info.SetValue(target, value);
        return target;
    }

    /// <summary>A master in an online room with the match's GameNetworkManager, which brings its Photon handler.</summary>
    static GameNetworkManager JoinMatch()
    {
        NetworkClient2.Disconnect();
        Engine.RunFrames(5);
        NetworkClient2.ConnectUsingSettings("1");
        Engine.RunFrames(5);
        NetworkClient2.JoinOrCreateRoom("match", null, null);
        Engine.RunFrames(5);
        PlayerPrefsStore.IsHintShown = false;
        new GameObject("Profile").AddComponent<PlayerProfile>();
        new GameObject("Stats").AddComponent<PlayerStatManager>();
        var match = new GameObject("Match");
        match.SetActive(false);
        InGameController.Instance = match.AddComponent<InGameController>();
        Set(InGameController.Instance, "mCurrrentGameModeBase", Set(new BasicGameMode(), "_defaultInventory", Set(new DefaultInventory(), "_melee", new WeaponData())));
        RoomController.Instance = match.AddComponent<RoomController>();
        var go = new GameObject("Network");
        go.SetActive(false);
        var manager = Set(go.AddComponent<GameNetworkManager>(), "_networkManagerSettings", new NetworkManagerSettings { PingSendInterval = 1 });
        go.SetActive(true);
        Engine.RunFrame();
        return manager;
    }

    [Fact]
    public void OnlineHandlerSyncsTheClockTheTeamAndThePing()
    {
        GameNetworkManager manager = JoinMatch();
        int me = manager.LocalActorId;
        NetworkPlayer mine = manager.NetworkPlayerList.Single();
        Assert.True(mine.IsMaster && mine.PlayerID == me);

        manager.SetSyncValue("ReferenceTime", 12.5f);
        manager.StartSync();
        Assert.Equal(12.5f, InGameController.Instance.ReferenceTime);
        Engine.RunFrames(5);
        Assert.Equal(12.5f, NetworkClient2.GetRoomList().Single(r => r.Name == "match").CustomProperties["ReferenceTime"]);

        manager.ForceTeamChange(me, TeamSide.RedTeam);
        Assert.Equal((int)TeamSide.RedTeam, manager.LocalPlayerTeam);
        Assert.Equal(TeamSide.RedTeam, PlayerStatManager.Instance.Find(me).PlayerTeamValue);

        Engine.RunFrames((int)(1.5f / Time.deltaTime));
        Assert.Equal(NetworkClient2.GetPing(), PlayerStatManager.Instance.Find(me).Ping);
        Assert.True(NetworkClient2.GetPing() > 0);
    }
}
