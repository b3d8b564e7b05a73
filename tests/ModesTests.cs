using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Step = Tutorial_Manager.TriggerType;

// The modes, stats and tutorial in a match room as its scene holds it; this process is its master.
public class ModesTests : Stage
{
    RoomUI ru;

    static T Set<T>(T o, params object[] kv)
    {
        for (int i = 0; i < kv.Length; i += 2)
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                t.GetField((string)kv[i], (BindingFlags)54)?.SetValue(o, kv[i + 1]);
        return o;
    }

    // Gives each unset field of c for an engine object (or an own type) an object of its own.
    static T Wire<T>(T c, params Type[] own) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields((BindingFlags)54))
        {
            Type t = f.FieldType;
            if (f.GetValue(c) != null || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && t.Namespace?.StartsWith("UnityEngine") == true || own.Contains(t))) continue;
            var go = new GameObject(f.Name);
            go.transform.SetParent(new GameObject("p").transform);
            go.transform.parent.SetParent(c.transform);
            object v = t == typeof(GameObject) ? go : t == typeof(Transform) ? go.transform : (object)go.AddComponent(t);
            if (v is Selectable s) s.targetGraphic = go.AddComponent<Image>();
            if (own.Contains(t)) Wire((Behaviour)v, own).enabled = false;
            f.SetValue(c, v);
        }
        return c;
    }

    static void Join(int id, TeamSide team) => MessageBus.Publish(PayloadNode.CreateNodeInstance(new KindedId(id, team)));

    T Match<T>(T mode, GameMode2 kind) where T : GameModeBase
    {
        EnterRoom(DataPath);
        PlayerPrefsStore.CurrentGameMode = new GameMode { gameMode = kind };
        PlayerPrefsStore.IsRankedMode = false;
        var game = new GameObject("game", typeof(PlayerProfile), typeof(PlayerStatManager), typeof(InGameDollarManager), typeof(Inventory), typeof(SoundManager), typeof(AimAssistManager));
        game.SetActive(false);
        Wire(game.AddComponent<MinimapManager>());
        Set(game.AddComponent<CrossHair>(), "crossHairImageCache", new Image[0]).enabled = false;
        Set(game.AddComponent<GameNetworkManager>(), "_networkManagerSettings", new NetworkManagerSettings());
        game.SetActive(true);
        Set(mode, "_damageManager", new DamageManager(), "_defaultInventory", Set(new DefaultInventory(), "_melee", new WeaponData()), "_availableWeapons", new WeaponData[0], "_dollarData", new DollarData(), "_roundDuration", 100f);
        var room = new GameObject("room");
        room.SetActive(false);
        var rc = Wire(room.AddComponent<RoomController>(), typeof(FPSMouseLook));
        rc.enabled = false;
        rc.ourTeam = 0;
        rc.teamASpawnPoints.Add(new GameObject("A", typeof(SpawnPoint)).GetComponent<SpawnPoint>());
        ru = Wire(room.AddComponent<RoomUI>(), typeof(RoundScorePanel), typeof(TeamPlayerIndicator), typeof(WeaponSwipe));
        InGameController igc = room.AddComponent<InGameController>();
        igc.BasicGameMode = igc.DefuseGameMode = igc.AIGameMode = igc.TutorialGameMode = mode;
        Wire(room.AddComponent<DefuseUI>());
        Wire(room.AddComponent<MultiplayerChat>());
        Set(Wire(room.AddComponent<Scoreboard>()), "_scoreBoardSettings", new ScoreBoardSettings());
        Set(Wire(room.AddComponent<BuyMenu>()), "WeaponTypeList", new BuyMenu.WeaponTypeCategory[1], "WeaponTypeButtonPrefab", Wire(new GameObject("t").AddComponent<WeaponTypeButton>()).gameObject,
            "WeaponListPanelPrefab", Wire(new GameObject("l").AddComponent<InGameWeaponPanel>()).gameObject);
        room.SetActive(true);
        Engine.RunFrames(3);
        return mode;
    }

    [Fact]
    public void AKillCountsForTheKillerAndTheTeamAndIsLogged()
    {
        Match(new BasicGameMode(), GameMode2.TeamDeathmatch);
        PlayerStatManager stats = PlayerStatManager.Instance;
        stats.Create(1, "Ann");
        stats.Create(2, "Bob");
        Join(1, TeamSide.BlueTeam);
        Join(2, TeamSide.RedTeam);
        var item = new GameObject("log", typeof(Animator), typeof(TextMeshProUGUI));
        var logger = new GameObject("l");
        logger.SetActive(false);
        Set(logger.AddComponent<GameLogManager>(), "_logParent", logger.transform, "_gameLogManagerData", new GameLogManagerSettings { BlueTeamColor = Color.blue, RedTeamColor = Color.red,
            LogPrefab = Set(item.AddComponent<LogItem>(), "_textMeshPro", item.GetComponent<TextMeshProUGUI>(), "_animator", item.GetComponent<Animator>(), "_transform", item.transform) });
        logger.SetActive(true);
        MessageBus.Publish(ContentRecord.CreateFromPayload(new RangeInfo(1, TeamSide.BlueTeam, 2, TeamSide.RedTeam, 3, true)));
        MessageBus.Publish(ContentRecord.CreateFromPayload(new RangeInfo(2, TeamSide.RedTeam, 2, TeamSide.RedTeam, 3, false)));
        Assert.Equal(new[] { 1, 0, 1, 1, 0 }, new[] { stats.Find(1).KillCount, stats.Find(2).KillCount, stats.Find(2).DeathCount, stats.GetTeamTotalKillScore(1), stats.GetTeamTotalKillScore(2) });
        Assert.Equal(new[] { "<color=#FF0000>Bob</color><sprite=25> <color=#FF0000>Bob</color>", "<color=#0000FF>Ann</color><sprite=3> <sprite=4> <color=#FF0000>Bob</color>" },
            logger.GetComponentsInChildren<TextMeshProUGUI>().Take(2).Select(t => t.text));
    }

    [Fact]
    public void ADefusedRoundGoesToBlueAfterThePlantPaidRed()
    {
        Match(Set(new DefuseGameMode(), "_bombWorldPrefab", new GameObject("c4"), "_numberOfRounds", 2), GameMode2.DEFUSE);
        NetworkPlayerRef other = NetworkClient2.networkingPeer.AddPlayer(DataPath, "bot");
        var planter = new GameObject("p");
        planter.SetActive(false);
        planter.AddComponent<PhotonView>().viewID = other.ID * 1000 + 1;
        planter.AddComponent<PlayerNetworkHandlerPhoton>().enabled = false;
        Set(planter.AddComponent<PlayerNetwork>(), "PlayerCameraTransform", planter.transform).enabled = false;
        planter.SetActive(true);
        Join(NetworkClient2.Player.ID, TeamSide.RedTeam);
        int start = InGameDollarManager.Instance.DollarBalance;
        Func<int> earned = () => InGameDollarManager.Instance.DollarBalance - start;
        MessageBus.Publish(IdentifierHolder.CreateHolderDefault(new EntityId(other.ID)));
        Assert.Equal(1100, earned());
        GameNetworkManager.Instance.OnBombDefused();
        Assert.Equal(new[] { 2800, 1, 0 }, new[] { earned(), PlayerStatManager.Instance.GetTeamRoundScore(1), PlayerStatManager.Instance.GetTeamRoundScore(2) });
    }

    [Fact]
    public void AnAIBotIsSpawnedKilledThroughItsHitBoxAndRespawned()
    {
        var prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        var bot = new GameObject("bot", typeof(TacticalAI.BaseScript));
        bot.transform.SetParent(prefabs.transform);
        bot.AddComponent<TacticalAI.HealthScript>();
        new GameObject("body", typeof(TacticalAI.HitBox)).transform.SetParent(bot.transform);
        Match(Set(new AIGameMode(), "_aiSpawnManager", new AISpawnManager(), "_waitBeforeRespawn", 1, "_aiSpawnSettings",
            Set(new AISpawnSettings { BlueTeamSpawnCount = 2 }, "_aiNames", new[] { "Zed" }, "_blueTeamAIPrefabs", new[] { bot.GetComponent<TacticalAI.BaseScript>() })), GameMode2.AiPractice);
        RoomController.Instance.teamASpawnPoints[0].transform.position = Vector3.one;
        Join(NetworkClient2.Player.ID, TeamSide.BlueTeam);
        Engine.RunFrames(40);
        TacticalAI.BaseScript ai = Object.FindObjectsOfType<TacticalAI.BaseScript>().Single();
        Assert.Equal(new object[] { 50, "Zed", TeamSide.BlueTeam, Vector3.one }, new object[] { ai.myID, PlayerStatManager.Instance.Find(50).Name, ai.MyTeam, ai.transform.position });
        ai.transform.position = Vector3.zero;
        ai.GetComponentInChildren<TacticalAI.HitBox>().ApplyDamage(150, 1, 3);
        Assert.False(ai.gameObject.activeSelf);
        Engine.RunFrames(130);
        Assert.Equal((true, Vector3.one), (ai.gameObject.activeSelf, ai.transform.position));
    }
}
