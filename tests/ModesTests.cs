/*
 * Each test enters a match room of one mode through EnterMatch and then drives it with MessageBus
 * events, direct calls or frames. The tests check kill and death counts, the kill log's text,
 * round scores, earned cash, and where bots and players spawn.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The modes and stats in the match rooms that the menu makes on the host's scenes; this process is the room's master.
public class ModesTests : Stage
{
    /// <summary>
    /// Publishes a KindedId of the player's id and side, putting that player on a team the way the
    /// match's own events do.
    /// </summary>
    static void Join(int id, TeamSide team) => MessageBus.Publish(PayloadNode.CreateNodeInstance(new KindedId(id, team)));

    [Fact]
    public void AKillCountsForTheKillerAndTheTeamAndIsLogged()
    {
        EnterMatch("TeamDeathmatch");
        PlayerStatManager stats = PlayerStatManager.Instance;
        stats.Create(11, "Ann");
        stats.Create(12, "Bob");
        Join(11, TeamSide.BlueTeam);
        Join(12, TeamSide.RedTeam);
        // Ann kills Bob, then Bob is both killer and victim. The counts expected below are Ann 1
        // kill, Bob 0 kills and 1 death, team 1 one kill, team 2 none. So the self-kill adds a
        // death but no kill, and it logs one name with sprite 25.
        MessageBus.Publish(ContentRecord.CreateFromPayload(new RangeInfo(11, TeamSide.BlueTeam, 12, TeamSide.RedTeam, 3, true)));
        MessageBus.Publish(ContentRecord.CreateFromPayload(new RangeInfo(12, TeamSide.RedTeam, 12, TeamSide.RedTeam, 3, false)));
        Assert.Equal(new[] { 1, 0, 1, 1, 0 }, new[] { stats.Find(11).KillCount, stats.Find(12).KillCount, stats.Find(12).DeathCount, stats.GetTeamTotalKillScore(1), stats.GetTeamTotalKillScore(2) });
        string[] log = Object.FindObjectsOfType<TextMeshProUGUI>().Select(t => t.text).ToArray();
        Assert.Contains("<color=#0000FF>Ann</color><sprite=3> <sprite=4> <color=#FF0000>Bob</color>", log);
        Assert.Contains("<color=#FF0000>Bob</color><sprite=25> <color=#FF0000>Bob</color>", log);
    }

    [Fact]
    public void ADefusedRoundGoesToBlueAfterThePlantPaidRed()
    {
        EnterMatch("DEFUSE");
        NetworkPlayerRef other = NetworkClient2.networkingPeer.AddPlayer(NetworkClient2.Room.Name, "bot");
        GameObject player = NetworkClient2.PrefabCache["Player"];
        // The cached prefab's view id is set so the copy belongs to the other player (id 2 gives
        // 2001). It is then reset to 0 so later copies of the shared prefab don't carry it.
        player.GetComponent<PhotonView>().viewID = other.ID * 1000 + 1;
        Object.Instantiate(player);
        player.GetComponent<PhotonView>().viewID = 0;
        Join(NetworkClient2.Player.ID, TeamSide.RedTeam);
        int start = InGameDollarManager.Instance.DollarBalance;
        Func<int> earned = () => InGameDollarManager.Instance.DollarBalance - start;
        // A holder event with the other player's id pays the local Red player 1100.
        MessageBus.Publish(IdentifierHolder.CreateHolderDefault(new EntityId(other.ID)));
        Assert.Equal(1100, earned());
        GameNetworkManager.Instance.OnBombDefused();
        // The defuse raises the earned total from 1100 to 2800 and scores the round for team 1
        // only.
        Assert.Equal(new[] { 2800, 1, 0 }, new[] { earned(), PlayerStatManager.Instance.GetTeamRoundScore(1), PlayerStatManager.Instance.GetTeamRoundScore(2) });
    }

    [Fact]
    public void AnAIBotIsSpawnedKilledThroughItsHitBoxAndRespawned()
    {
        RoomController room = EnterMatch("AiPractice");
        room.RoomHud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(600);
        TacticalAI.BaseScript ai = Object.FindObjectsOfType<TacticalAI.BaseScript>().First(b => b.MyTeam == TeamSide.RedTeam);
        Assert.Contains(PlayerStatManager.Instance.Find(ai.myID).Name, new[] { "Ace", "Bolt", "Cobra", "Dash" });
        ai.transform.position = Vector3.zero;
        // Damage 150 through the hit box deactivates the bot at once. After 300 frames it is
        // active again on a team B spawn point.
        ai.GetComponentInChildren<TacticalAI.HitBox>().ApplyDamage(150, 1, 3);
        Assert.False(ai.gameObject.activeSelf);
        Engine.RunFrames(300);
        Assert.True(ai.gameObject.activeSelf);
        Assert.Contains(room.teamBSpawnPoints, p => p.transform.position == ai.transform.position);
    }

    [Fact]
    public void AFreeForAllPlayerSpawnsOnAPointEvenWhenEveryPointHasAnEnemyNear()
    {
        RoomController room = EnterMatch("FreeForAll");
        room.RoomHud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(100);
        SpawnPoint[] points = room.teamASpawnPoints.Concat(room.teamBSpawnPoints).ToArray();
        for (int i = 0; i < points.Length; i++)
        {
            // An "Enemy" transform is placed on every spawn point under ids 900 and up, so no
            // point is free of an enemy.
            GameNetworkManager.Instance.AllTransformList[900 + i] = new GameObject("Enemy") { transform = { position = points[i].transform.position } }.transform;
        }
        room.Click_SpawnPlayerButton();
        Assert.Contains(points, p => p.transform.position == room.ourPlayer.transform.position);
    }
}
