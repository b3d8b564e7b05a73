using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : Stage, IDisposable
{
    WeaponData rifle = Weapon(3, WeaponSlot.Primary), pistol = Weapon(1, WeaponSlot.Secondary), knife = Weapon(25, WeaponSlot.Melee);
    DamageManager damage = new DamageManager();
    PlayerNetwork me, bot;

    static T Set<T>(T o, params object[] kv)
    {
        for (int i = 0; i < kv.Length; i += 2)
        {
            Type t = o.GetType();
            while (t.GetField((string)kv[i], (BindingFlags)52) == null) t = t.BaseType;
            t.GetField((string)kv[i], (BindingFlags)52).SetValue(o, kv[i + 1]);
        }
        return o;
    }

    static WeaponData Weapon(int id, WeaponSlot slot) => Set(new WeaponData { name = slot.ToString() }, "_id", id, "_slotType", slot, "_damage", 20,
        "_ammoCountPerClip", 30, "_maxAmmo", 90, "_range", 100f, "_aimFOV", 35f, "_hasCrosshair", true);

    static GameObject Go(string name, GameObject parent, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.SetParent(parent?.transform);
        return go;
    }

    public PlayerTests()
    {
        EnterRoom(DataPath);
        PlayerPrefsStore.CurrentGameMode = new GameMode { gameMode = GameMode2.TeamDeathmatch };
        PlayerPrefsStore.IsTutorialDone = false;
        PlayerPrefsStore.TouchStartPosition = PlayerPrefsStore.TouchEndPosition = Vector2.zero;
        GameObject hidden = Go("prefabs", null), game = Go("game", hidden, typeof(PlayerProfile), typeof(PlayerStatManager), typeof(AimAssistManager), typeof(Inventory));
        hidden.SetActive(false);
        Image[] Mark(string name) => new[] { Go(name, game, typeof(Image)).GetComponent<Image>() };
        Set(game.AddComponent<GameNetworkManager>(), "_networkManagerSettings", new NetworkManagerSettings());
        var map = Go("map", Go("c", Go("m", game, typeof(RectTransform)), typeof(RectTransform)), typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
        Set(game.AddComponent<MinimapManager>(), "MinimapSettings", new MinimapSettings(), "CurrentMapSettings", new MapSettings { RightWorldBorder = 100, DownWorldBorder = 100 }, "MapImageContainer", map.GetComponent<Image>(), "ContentRectTransform", map);
        Set(game.AddComponent<CrossHair>(), "crossHairImageCache", Mark("x"), "hitIndicatorImages", Mark("hit"), "killIndicatorImages", Mark("kill"));
        InGameController.Instance = Go("igc", hidden).AddComponent<InGameController>();
        GameObject soldier = Go("Soldier", hidden, typeof(Animator)), tp = Go("tp", soldier, typeof(AudioSource), typeof(TPWeaponViewManager)), prefab = Go("Player", hidden, typeof(CharacterController), typeof(PhotonView), typeof(AudioSource)),
            fpv = Go("fpv", prefab), cam = Go("cam", fpv, typeof(Camera)), hands = Go("hands", cam, typeof(AudioSource));
        Set(soldier.AddComponent<SoldierAnimator>(), "_skinnedMeshRenderers", new SkinnedMeshRenderer[0], "_lowestSpineBone", soldier.transform);
        TPWeaponView knifeView = null;
        foreach (WeaponData w in new[] { rifle, pistol, knife })
        {
            knifeView = Set(Go(w.name, w == knife ? soldier : tp).AddComponent<TPWeaponView>(), "_weaponData", w, "_renderers", new Renderer[0], "_muzzleFlashRenderers", new MeshRenderer[0]);
            GameObject view = Go(w.name, hands, typeof(Animation));
            view.SetActive(false);
            var clip = new AnimationClip { name = w.name, length = 0.5f };
            view.GetComponent<Animation>().AddClip(clip, w.name);
            Set(view.AddComponent<WeaponView>(), "_weaponData", w, "_deploy", clip, "_idle", clip, "_fire", clip, "_reload", clip, "_muzzleFlashes", new Transform[0], "_animationEvents", new CustomAnimationEvent[0]);
        }
        Collider head = Go("head", soldier, typeof(SphereCollider)).GetComponent<Collider>(), torso = Go("torso", soldier, typeof(BoxCollider)).GetComponent<Collider>();
        head.transform.localPosition = Vector3.up * 1.7f;
        torso.transform.localPosition = Vector3.up;
        head.tag = torso.tag = "Body";
        Set(soldier.AddComponent<CharacterProps>(), "thirdPersonWeapons", tp.GetComponent<AudioSource>(), "KnifeTPWeaponView", knifeView, "headColliders", new[] { head }, "torsoColliders", new[] { torso }, "limbColliders", new Collider[0]);
        soldier.AddComponent<AimAssistTarget>();
        prefab.GetComponent<CharacterController>().center = Vector3.up * 1.5f;
        cam.transform.localPosition = Vector3.up * 1.7f;
        var handler = prefab.AddComponent<PlayerNetworkHandlerPhoton>();
        Set(handler, "_playerNetwork", Set(prefab.AddComponent<PlayerNetwork>(), "PlayerCameraTransform", cam.transform, "FirstPersonView", fpv, "playerTag", Go("tag", prefab).transform, "_audioSource", prefab.GetComponent<AudioSource>()));
        prefab.AddComponent<PlayerShooter>();
        Set(handler, "_fpsController", prefab.AddComponent<FPSController>());
        Set(prefab.AddComponent<FPSMouseLook>(), "AimAssistSettings", new AimAssistSettings());
        Set(hands.AddComponent<WeaponViewManager>(), "_mainCamera", cam.GetComponent<Camera>(), "_weaponCamera", hands.AddComponent<Camera>());
        Set(InGameController.Instance, "mCurrrentGameModeBase", Set(new BasicGameMode(), "_damageManager", damage, "_defaultInventory", Set(new DefaultInventory(), "_primary", rifle, "_secondary", pistol, "_melee", knife),
            "_playerNetworkSettings", new PlayerNetworkSettings { CharacterSounds = new CharacterSounds { WalkingSounds = new AudioClip[1] }, TeamCharacters = new[] { new TeamCharacter { Team = 1, Character = soldier }, new TeamCharacter { Team = 2, Character = soldier } } }));
        Go("floor", null, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        game.AddComponent<RoomController>().enabled = false;
        Set(game.AddComponent<RaycastManager>(), "_shootMaskLocal", (LayerMask)~4);
        game.transform.SetParent(null);
        damage.SubscribeBodyHitsOnStart();
        Inventory.Instance.ResetInventory(InGameController.Instance.CurrentGameMode.DefaultInventory);

        NetworkClient2.PrefabCache["Player"] = prefab;
        var other = NetworkClient2.networkingPeer.AddPlayer(DataPath, "bot");
        PlayerStatManager.Instance.Create(NetworkClient2.Player.ID).SetTeam(TeamSide.BlueTeam);
        PlayerStatManager.Instance.Create(other.ID).SetTeam(TeamSide.RedTeam);
        me = GameNetworkManager.Instance.InstantiateInNetwork(prefab, new Vector3(0, 0, -10), Quaternion.identity).GetComponent<PlayerNetwork>();
        prefab.GetComponent<PhotonView>().viewID = other.ID * 1000 + 1;
        bot = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.Euler(0, 180, 0)).GetComponent<PlayerNetwork>();
        prefab.GetComponent<PhotonView>().viewID = 0;
        Engine.RunFrames(20);
    }

    void IDisposable.Dispose()
    {
        damage.DetachBodyHits();
        Dispose();
    }

    [Fact]
    public void MyShotSpendsMyRoundAndHurtsTheBotByZone()
    {
        me.Shooter.CheckFiring();
        bot.Shooter.FireForRemote();
        Engine.RunFrames(4);
        Assert.Contains(GameObject.FindObjectsOfType<Image>(), i => i.name == "hit" && i.enabled);
        me.PlayerCameraTransform.LookAt(new Vector3(0, 0.9f, 0));
        me.Shooter.CheckFiring();
        Engine.RunFrames(2);
        Assert.Equal(28, rifle.AmmoData.Clip);
        Assert.Equal(100 - 50 - 20, PlayerStatManager.Instance.Find(bot.PlayerId).Health);
    }

    [Fact]
    public void ReloadFillsTheClipFromTheReserveOnPressAndWhenEmpty()
    {
        me.PlayerCameraTransform.LookAt(Vector3.up * 100);
        me.Shooter.CheckFiring();
        WeaponViewManager.Instance.StartReload();
        Assert.False(Inventory.Instance.CanFire());
        Engine.RunFrames(2);
        Assert.Equal(new[] { 30, 89 }, new[] { rifle.AmmoData.Clip, rifle.AmmoData.Reserve });
        for (int i = 0; i < 30; i++)
        {
            me.Shooter.CheckFiring();
            Engine.RunFrames(1);
        }
        Engine.RunFrames(3);
        Assert.Equal(new[] { 30, 59 }, new[] { rifle.AmmoData.Clip, rifle.AmmoData.Reserve });
    }

    [Fact]
    public void SwitchDeploysTheWeaponAndTellsTheStats()
    {
        Inventory.Instance.SwitchWeaponTo(WeaponSlot.Secondary);
        Engine.RunFrames(2);
        Assert.Same(pistol, GameObject.FindObjectsOfType<WeaponView>().Single(v => v.gameObject.activeInHierarchy).WeaponInfo);
        Inventory.Instance.SwitchWeaponTo(Direction.Next);
        Assert.Equal(new[] { 25, 25 }, new[] { Inventory.Instance.CurrentWeapon.ID, PlayerStatManager.Instance.LocalPlayer.WeaponID });
    }

    [Fact]
    public void TheControllerWalksJumpsAndCrouchesOnInput()
    {
        Engine.RunFrames(150);
        PlayerPrefsStore.TouchStartPosition = new Vector2(0, 1);
        Engine.RunFrames(30);
        Assert.InRange(me.transform.position.z, -5f, -3f);
        PlayerPrefsStore.IsVibrationOn = true;
        Engine.RunFrames(5);
        Assert.True(me.transform.position.y > 0.5f);
        Engine.RunFrames(40);
        PlayerPrefsStore.IsTutorialDone = true;
        Engine.RunFrames(2);
        Assert.Equal(2f / 1.5f, me.GetComponent<CharacterController>().height, 3);
    }

    [Fact]
    public void LookTurnsTheBodyAndAimingZooms()
    {
        PlayerPrefsStore.TouchEndPosition = new Vector2(1, 0);
        PlayerPrefsStore.HudScaleX = 2;
        Engine.RunFrames(10);
        Assert.Equal(20f, me.transform.eulerAngles.y, 1);
        Inventory.Instance.IsHolstered = true;
        Engine.RunFrames(10);
        Assert.Equal(35f, me.PlayerCameraTransform.GetComponent<Camera>().fieldOfView, 0);
    }
}
