using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The player's jobs on a match built as the scene and prefabs would hold it: a local player and a
/// bot's player in one Photon room, the HUD reticle, inventory, raycasts and the mode's damage rules.
/// </summary>
public class PlayerTests : Stage, IDisposable
{
    WeaponData rifle = Weapon(3, WeaponType.Rifle, WeaponSlot.Primary, 20), pistol = Weapon(1, WeaponType.Pistol, WeaponSlot.Secondary, 20), knife = Weapon(25, WeaponType.Melee, WeaponSlot.Melee, 50);
    DamageManager damage = new DamageManager();
    PlayerNetwork me, bot;

    static T Set<T>(T o, params object[] kv)
    {
        for (int i = 0; i < kv.Length; i += 2)
        {
            Type t = o.GetType();
            while (t.GetField((string)kv[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null) t = t.BaseType;
            t.GetField((string)kv[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, kv[i + 1]);
        }
        return o;
    }

    static WeaponData Weapon(int id, WeaponType type, WeaponSlot slot, int dmg) => Set(new WeaponData { name = type.ToString() }, "_id", id, "_weaponType", type, "_slotType", slot, "_damage", dmg,
        "_ammoCountPerClip", 30, "_maxAmmo", 90, "_fireRate", 0.1f, "_range", 100f, "_reloadTime", 1f, "_deployTime", 0.2f, "_aimFOV", 35f, "_hasCrosshair", true, "_unlimitedAmmo", slot == WeaponSlot.Melee);

    static GameObject Go(string name, GameObject parent, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        go.transform.SetParent(parent?.transform);
        return go;
    }

    static Image[] Reticle(GameObject hud, string name) => new[] { Go("i", Go(name, hud), typeof(Image)).GetComponent<Image>() };

    public PlayerTests()
    {
        NetworkClient2.Disconnect();
        Engine.RunFrames(5);
        NetworkClient2.ConnectUsingSettings("1");
        Engine.RunFrames(5);
        NetworkClient2.JoinOrCreateRoom(DataPath, null, null);
        Engine.RunFrames(5);
        PlayerPrefsStore.CurrentGameMode = new GameMode { gameMode = GameMode2.TeamDeathmatch };
        PlayerPrefsStore.IsTutorialDone = false;
        PlayerPrefsStore.TouchStartPosition = PlayerPrefsStore.TouchEndPosition = Vector2.zero;

        GameObject hidden = Go("prefabs", null);
        hidden.SetActive(false);
        GameObject game = Go("game", hidden, typeof(PlayerProfile), typeof(PlayerStatManager), typeof(AimAssistManager), typeof(Inventory));
        Set(game.AddComponent<GameNetworkManager>(), "_networkManagerSettings", new NetworkManagerSettings());
        RectTransform map = Go("map", Go("circle", Go("minimap", game, typeof(RectTransform)), typeof(RectTransform)), typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
        Set(game.AddComponent<MinimapManager>(), "MinimapSettings", new MinimapSettings(), "CurrentMapSettings", new MapSettings { RightWorldBorder = 100, DownWorldBorder = 100 }, "MapImageContainer", map.GetComponent<Image>(), "ContentRectTransform", map);
        Set(game.AddComponent<CrossHair>(), "crossHairImageCache", Reticle(game, "x"), "hitIndicatorImages", Reticle(game, "hit"), "killIndicatorImages", Reticle(game, "kill"));
        InGameController.Instance = Go("igc", hidden).AddComponent<InGameController>();
        GameObject soldier = Soldier(hidden);
        Set(InGameController.Instance, "mCurrrentGameModeBase", Set(new BasicGameMode(), "_damageManager", damage, "_defaultInventory", Set(new DefaultInventory(), "_primary", rifle, "_secondary", pistol, "_melee", knife),
            "_playerNetworkSettings", new PlayerNetworkSettings { CharacterSounds = new CharacterSounds { WalkingSounds = new AudioClip[1], HitSounds = new AudioClip[1] }, TeamCharacters = new[] { new TeamCharacter { Team = 1, Character = soldier }, new TeamCharacter { Team = 2, Character = soldier } } }));
        Go("floor", null, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        GameObject room = Go("room", null);
        room.SetActive(false);
        room.AddComponent<RoomController>().enabled = false;
        Set(room.AddComponent<RaycastManager>(), "_shootMaskLocal", (LayerMask)~4, "_shootMaskRemote", (LayerMask)~4, "_cosMaskLocal", (LayerMask)~4);
        game.transform.SetParent(null);
        room.SetActive(true);
        RoomController.Instance.currentGameMode = PlayerPrefsStore.CurrentGameMode;
        damage.SubscribeBodyHitsOnStart();
        Inventory.Instance.ResetInventory(InGameController.Instance.CurrentGameMode.DefaultInventory);

        GameObject prefab = Player(hidden);
        NetworkClient2.PrefabCache["Player"] = prefab;
        NetworkPlayerRef other = NetworkClient2.networkingPeer.AddPlayer(DataPath, "bot");
        PlayerStatManager.Instance.Create(NetworkClient2.Player.ID, "me").SetTeam(TeamSide.BlueTeam);
        PlayerStatManager.Instance.Create(other.ID, "bot").SetTeam(TeamSide.RedTeam);
        me = GameNetworkManager.Instance.InstantiateInNetwork(prefab, new Vector3(0, 0, -10), Quaternion.identity).GetComponent<PlayerNetwork>();
        prefab.GetComponent<PhotonView>().viewID = other.ID * 1000 + 1;
        bot = ((GameObject)UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.Euler(0, 180, 0))).GetComponent<PlayerNetwork>();
        prefab.GetComponent<PhotonView>().viewID = 0;
        Engine.RunFrames(20);
    }

    GameObject Soldier(GameObject parent)
    {
        GameObject soldier = Go("Soldier", parent, typeof(Animator));
        Set(soldier.AddComponent<SoldierAnimator>(), "_skinnedMeshRenderers", new SkinnedMeshRenderer[0], "_lowestSpineBone", soldier.transform);
        GameObject tp = Go("tp", soldier, typeof(AudioSource), typeof(TPWeaponViewManager));
        TPWeaponView[] views = new TPWeaponView[3];
        foreach (WeaponData w in new[] { rifle, pistol, knife })
        {
            views[w.ID % 3] = Set(Go(w.name, w == knife ? soldier : tp).AddComponent<TPWeaponView>(), "_weaponData", w, "_renderers", new Renderer[0], "_muzzleFlashRenderers", new MeshRenderer[0]);
        }
        Collider head = Go("head", soldier, typeof(SphereCollider)).GetComponent<Collider>(), torso = Go("torso", soldier, typeof(BoxCollider)).GetComponent<Collider>();
        head.transform.localPosition = new Vector3(0, 1.7f, 0);
        torso.transform.localPosition = new Vector3(0, 1f, 0);
        head.tag = torso.tag = "Body";
        Set(soldier.AddComponent<CharacterProps>(), "thirdPersonWeapons", tp.GetComponent<AudioSource>(), "KnifeTPWeaponView", views[25 % 3],
            "headColliders", new[] { head }, "torsoColliders", new[] { torso }, "limbColliders", new Collider[0]);
        Set(soldier.AddComponent<AimAssistTarget>(), "_transform", head.transform);
        return soldier;
    }

    GameObject Player(GameObject parent)
    {
        GameObject player = Go("Player", parent, typeof(CharacterController), typeof(PhotonView), typeof(AudioSource));
        player.GetComponent<CharacterController>().center = new Vector3(0, 1.5f, 0);
        PlayerNetworkHandlerPhoton handler = player.AddComponent<PlayerNetworkHandlerPhoton>();
        PlayerNetwork network = player.AddComponent<PlayerNetwork>();
        GameObject fpv = Go("fpv", player), cam = Go("cam", fpv, typeof(Camera)), hands = Go("hands", cam, typeof(AudioSource));
        cam.transform.localPosition = new Vector3(0, 1.7f, 0);
        Set(handler, "_playerNetwork", network);
        Set(network, "PlayerCameraTransform", cam.transform, "FirstPersonView", fpv, "playerTag", Go("tag", player).transform, "_audioSource", player.GetComponent<AudioSource>());
        player.AddComponent<PlayerShooter>();
        Set(handler, "_fpsController", player.AddComponent<FPSController>());
        Set(player.AddComponent<FPSMouseLook>(), "AimAssistSettings", new AimAssistSettings());
        foreach (WeaponData w in new[] { rifle, pistol, knife })
        {
            GameObject view = Go(w.name, hands, typeof(Animation));
            view.SetActive(false);
            AnimationClip[] clips = new AnimationClip[4];
            for (int i = 0; i < 4; i++)
            {
                clips[i] = new AnimationClip { name = w.name + i, length = 0.5f };
                view.GetComponent<Animation>().AddClip(clips[i], clips[i].name);
            }
            Set(view.AddComponent<WeaponView>(), "_weaponData", w, "_deploy", clips[0], "_idle", clips[1], "_fire", clips[2], "_reload", clips[3], "_muzzleFlashes", new Transform[0], "_animationEvents", new CustomAnimationEvent[0]);
        }
        Set(hands.AddComponent<WeaponViewManager>(), "_mainCamera", cam.GetComponent<Camera>(), "_weaponCamera", cam.GetComponent<Camera>());
        return player;
    }

    void IDisposable.Dispose()
    {
        damage.DetachBodyHits();
        Dispose();
    }

    [Fact]
    public void AShotSpendsARoundAndHurtsTheBotByTheZoneItHits()
    {
        me.Shooter.CheckFiring();
        Engine.RunFrames(2);
        Assert.True(UnityEngine.Object.FindObjectsOfType<Image>().Any(i => i.transform.parent.name == "hit" && i.enabled));
        me.PlayerCameraTransform.LookAt(new Vector3(0, 0.9f, 0));
        Engine.RunFrames(2);
        me.Shooter.CheckFiring();
        Engine.RunFrames(2);
        Assert.Equal(28, rifle.AmmoData.Clip);
        Assert.Equal(100 - 50 - 20, PlayerStatManager.Instance.Find(bot.PlayerId).Health);
    }

    [Fact]
    public void ReloadRefillsTheClipFromTheReserveOnPressAndWhenEmpty()
    {
        me.PlayerCameraTransform.LookAt(Vector3.up * 100);
        me.Shooter.CheckFiring();
        WeaponViewManager.Instance.StartReload();
        Assert.False(Inventory.Instance.CanFire());
        Engine.RunFrames(31);
        Assert.Equal(new[] { 30, 89 }, new[] { rifle.AmmoData.Clip, rifle.AmmoData.Reserve });
        for (int i = 0; i < 30; i++)
        {
            me.Shooter.CheckFiring();
            Engine.RunFrames(4);
        }
        Assert.Equal(0, rifle.AmmoData.Clip);
        Engine.RunFrames(33);
        Assert.Equal(new[] { 30, 59 }, new[] { rifle.AmmoData.Clip, rifle.AmmoData.Reserve });
    }

    [Fact]
    public void SwitchingDeploysTheNextWeaponAndTellsTheStats()
    {
        Inventory.Instance.SwitchWeaponTo(WeaponSlot.Secondary);
        Assert.False(Inventory.Instance.CanFire());
        Engine.RunFrames(7);
        Assert.True(Inventory.Instance.CanFire());
        Assert.True(UnityEngine.Object.FindObjectsOfType<WeaponView>().Single(v => v.gameObject.activeInHierarchy).WeaponInfo == pistol);
        Inventory.Instance.SwitchWeaponTo(Direction.Next);
        Assert.Equal(new[] { 25, 25 }, new[] { Inventory.Instance.CurrentWeapon.ID, PlayerStatManager.Instance.LocalPlayer.WeaponID });
    }

    [Fact]
    public void TheControllerWalksJumpsAndCrouchesOnTheMovementInput()
    {
        Engine.RunFrames(150);
        PlayerPrefsStore.TouchStartPosition = new Vector2(0, 1);
        Engine.RunFrames(30);
        PlayerPrefsStore.TouchStartPosition = Vector2.zero;
        Assert.InRange(me.transform.position.z, -5f, -3f);
        PlayerPrefsStore.IsVibrationOn = true;
        Engine.RunFrames(5);
        Assert.True(me.transform.position.y > 0.5f);
        Engine.RunFrames(40);
        PlayerPrefsStore.IsTutorialDone = true;
        Engine.RunFrames(2);
        Assert.True(me.fpsController.isCrouching);
        Assert.Equal(2f / 1.5f, me.GetComponent<CharacterController>().height, 3);
    }

    [Fact]
    public void LookTurnsTheBodyAndAimingZoomsTheCamera()
    {
        PlayerPrefsStore.TouchEndPosition = new Vector2(1, 0);
        PlayerPrefsStore.HudScaleX = 2;
        Engine.RunFrames(10);
        PlayerPrefsStore.TouchEndPosition = Vector2.zero;
        Assert.Equal(20f, me.transform.eulerAngles.y, 1);
        Inventory.Instance.IsHolstered = true;
        Engine.RunFrames(10);
        Assert.Equal(35f, me.PlayerCameraTransform.GetComponent<Camera>().fieldOfView, 0);
    }
}
