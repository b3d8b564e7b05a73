using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchHubTests : Stage
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    static readonly Type[] Parts = { typeof(RoundScorePanel), typeof(TeamPlayerIndicator), typeof(WeaponSwipe) };

    // Fills a component's empty scene references (UI parts, lists, settings assets), as the prefab would.
    static T Fill<T>(T target, int depth = 0) where T : class
    {
        for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(All))
            {
                Type ft = f.FieldType;
                if (depth > 2 || f.GetValue(target) is object v && !(v is UnityEngine.Object o && !o))
                    continue;
                if (ft == typeof(GameObject))
                    f.SetValue(target, Part(f.Name));
                else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && (ft.Namespace?.StartsWith("UnityEngine") == true || Parts.Contains(ft)))
                {
                    GameObject p = Part(f.Name);
                    f.SetValue(target, p.GetComponent(ft) ?? Fill(p.AddComponent(ft), depth + 1));
                }
                else if (ft.IsArray)
                    f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                else if (typeof(ScriptableObject).IsAssignableFrom(ft) && !ft.IsAbstract)
                    f.SetValue(target, Fill(Activator.CreateInstance(ft), depth + 1));
            }
        }
        return target;
    }

    // A HUD part under a holder, with children carrying an image, a text and a button.
    static GameObject Part(string name)
    {
        var go = new GameObject(name, typeof(Image));
        go.transform.SetParent(new GameObject(name + "Holder").transform, false);
        for (int i = 0; i < 4; i++)
            new GameObject(name + i, typeof(Image), typeof(Text), typeof(Button)).transform.SetParent(go.transform, false);
        return go;
    }

    static void Set(object target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
            t.GetField(field, All)?.SetValue(target, value);
    }

    RoomController room;
    RoomUI Hud => room.RoomHud;
    WeaponData rifle = new WeaponData();

    // The match scene as the map and the room prefab hold it, with the mode's settings.
    void BuildMatch(params (string, object)[] settings)
    {
        new GameObject("PlayerProfile").AddComponent<PlayerProfile>();
        Fill(new GameObject("SoundManager").AddComponent<SoundManager>());
        EnterRoom("hub-" + Guid.NewGuid(), new RoomOptions { Stage = 8 });
        PlayerPrefsStore.CurrentGameMode = new GameMode { gameMode = GameMode2.TeamDeathmatch };
        var net = new GameObject("Network");
        net.SetActive(false);
        Fill(net.AddComponent<GameNetworkManager>());
        net.SetActive(true);
        foreach (Type t in new[] { typeof(PlayerStatManager), typeof(Inventory), typeof(InGameDollarManager) })
            new GameObject(t.Name, t);
        Fill(Part("CrossHair").AddComponent<CrossHair>()).enabled = false;
        var go = new GameObject("Room");
        go.SetActive(false);
        room = go.AddComponent<RoomController>();
        room.ourTeam = 0;
        foreach (Type t in new[] { typeof(RoomUI), typeof(Scoreboard), typeof(MultiplayerChat), typeof(MinimapManager), typeof(RaycastManager), typeof(AimAssistManager) })
            Fill(go.AddComponent(t));
        var buy = Fill(go.AddComponent<BuyMenu>());
        Set(buy, "WeaponTypeList", new[] { new BuyMenu.WeaponTypeCategory(WeaponType.Rifle, null) });
        Set(buy, "WeaponTypeButtonPrefab", Fill(Part("TypeButton").AddComponent<WeaponTypeButton>()).gameObject);
        Set(buy, "WeaponListPanelPrefab", Fill(Part("List").AddComponent<InGameWeaponPanel>()).gameObject);
        Set(buy, "WeaponButtonPrefab", Fill(Part("BuyButton").AddComponent<WeaponBuyButton>()).gameObject);
        Fill(room);
        Fill(room.welcomeCamera.gameObject.AddComponent<FPSMouseLook>());
        go.SetActive(true);
        var gc = new GameObject("InGame");
        gc.SetActive(false);
        var game = gc.AddComponent<InGameController>();
        var mode = Fill(new BasicGameMode());
        Set(rifle, "_weaponType", WeaponType.Rifle);
        Set(mode, "_availableWeapons", new[] { Fill(rifle) });
        Set(mode, "_roundDuration", 100f);
        foreach (var (field, value) in settings)
            Set(mode, field, value);
        game.BasicGameMode = mode;
        gc.SetActive(true);
        room.DefuseUI = Fill(go.AddComponent<DefuseUI>());
        Engine.RunFrames(3);
    }

    [Fact]
    public void RoundGoesFromTheFreezeThroughTheClockToItsEndAndRestarts()
    {
        var phases = new List<RoundPhase>();
        Action<BindingPair> record = p => phases.Add(p.Second);
        MessageBus.Subscribe(record);
        BuildMatch(("_freezeTime", 2), ("_roundDuration", 5f), ("_delayBetweenRounds", 3f));
        Engine.RunFrames(37);
        Assert.Equal(RoundPhase.RoundStart, PlayerPrefsStore.ActiveProfile);
        Assert.False(Hud.jumpButton.activeSelf);
        Engine.RunFrames(60);
        Assert.Equal(RoundPhase.Playing, PlayerPrefsStore.ActiveProfile);
        Assert.True(Hud.jumpButton.activeSelf);
        Assert.Equal("0:04", Hud.roundTimeText.text);
        Engine.RunFrames(120);
        Assert.Equal(RoundPhase.RoundEnd, PlayerPrefsStore.ActiveProfile);
        Engine.RunFrames(90);
        MessageBus.Unsubscribe(record);
        Assert.Equal(new[] { RoundPhase.EnterRoom, RoundPhase.RoundStart, RoundPhase.Playing, RoundPhase.RoundEnd, RoundPhase.RoundStart }, phases);
    }

    [Fact]
    public void AHitLightsItsSideAndTheRedScreenThenFadesOut()
    {
        BuildMatch();
        room.DoHitDetector(3);
        Engine.RunFrames(1);
        Transform marks = Hud.hitDetectorSet.transform;
        Assert.True(Hud.redScreen.gameObject.activeSelf && marks.gameObject.activeSelf);
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => marks.GetChild(i).GetComponent<Image>().color.a > 0.5f));
        Engine.RunFrames(60);
        Assert.False(Hud.redScreen.gameObject.activeSelf || marks.gameObject.activeSelf || room.doingHitDetector);
    }

    [Fact]
    public void TheBuyPanelClosesBuyButtonTimeAfterTheLocalPlayerIsIn()
    {
        BuildMatch(("_buyButtonTime", 2));
        Hud.ChangeBuyPanelActivation(true);
        Hud.buyMenuButton.SetActive(true);
        MessageBus.Publish(RecordRef.CreateRef01(new RecordId(GameNetworkManager.Instance.LocalActorId)));
        Engine.RunFrames(45);
        Assert.True(Hud.buyPanel.activeSelf && Hud.switchWeaponButton.activeSelf);
        Engine.RunFrames(30);
        Assert.False(Hud.buyPanel.activeSelf || Hud.buyMenuButton.activeSelf);
    }

    [Fact]
    public void TheBuyMenuListsTheModesWeaponsAndBuyingOneClosesIt()
    {
        BuildMatch();
        BuyMenu buy = room.BuyMenuPanel;
        buy.Click_OpenBuyMenu();
        Assert.True(buy.buyMenuPanel.activeSelf);
        WeaponBuyButton button = buy.WeaponsPanel.GetComponentInChildren<InGameWeaponPanel>().Content.GetComponentInChildren<WeaponBuyButton>();
        Assert.Same(rifle, button.Weapon);
        WeaponData bought = null;
        Action<WeaponWrapper> pick = w => bought = w.Weapon;
        MessageBus.Subscribe(pick);
        button.Button.onClick.Invoke();
        MessageBus.Unsubscribe(pick);
        Assert.False(buy.buyMenuPanel.activeSelf);
        Assert.Same(rifle, bought);
    }

    [Fact]
    public void APingNoticeLeavesTheRoomAfterItsDelay()
    {
        BuildMatch();
        MessageBus.Publish(Measurement.FromSize(2f));
        Engine.RunFrames(50);
        Assert.NotNull(NetworkClient2.Room);
        Engine.RunFrames(20);
        Assert.True(Hud.leavingRoomPanel.activeSelf);
        Assert.Equal(KeepAliveMode.Ping, PlayerPrefsStore.ActivePreset);
        Assert.Null(NetworkClient2.Room);
        PlayerPrefsStore.ActivePreset = KeepAliveMode.None;
    }

    [Fact]
    public void ChoosingATeamRunsTheRespawnCountdownThenArmsTheSpawnButton()
    {
        BuildMatch(("_waitBeforeRespawn", 3));
        Hud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(2);
        Assert.Equal(1, room.ourTeam);
        Assert.True(Hud.SpawnButton.gameObject.activeSelf && !Hud.SpawnButton.interactable);
        Assert.Equal("2", Hud.respawnTimeText.text);
        Engine.RunFrames(70);
        Assert.True(Hud.SpawnButton.interactable);
        Assert.False(Hud.respawnTimeText.gameObject.activeSelf);
    }

    [Fact]
    public void AShotMessagePlacesADecalAtTheHitThatFadesAfterItsTime()
    {
        var fx = new GameObject("Effects");
        fx.SetActive(false);
        var settings = new EffectManagerSettings { BulletTracePrefab = new GameObject("Trace", typeof(LineRenderer)), DecalPrefab = new GameObject("Decal"), DecalFadeTime = 1f };
        Set(fx.AddComponent<EffectManager>(), "_effectManagerSettings", settings);
        fx.SetActive(true);
        MessageBus.Publish(ItemList.CreateFromList(new List<MoveSample> { new MoveSample(Vector3.zero, Vector3.forward, new Vector3(1, 2, 3), Vector3.up, true, true, false) }));
        GameObject decal = GameObject.Find("Decal_Parent").transform.GetChild(0).gameObject;
        Assert.True(decal.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), decal.transform.position);
        Engine.RunFrames(31);
        Assert.False(decal.activeSelf);
    }
}
