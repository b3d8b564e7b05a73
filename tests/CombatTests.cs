using System.Linq;
using ControlFreak2;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The match's combat through the host's scenes: quick play into the AI match, then look, fall, damage and kills.</summary>
public class CombatTests : Stage
{
    /// <summary>Moves the options' touch speed, and quick-plays into the AI match on the counter team.</summary>
    static RoomController QuickPlay(float touchSpeed = 0.4f)
    {
        CriStrike_MainMenu menu = Launch(gamesPlayed: 0);
        menu.optionsPanel.GetComponentsInChildren<Slider>(true).Single(s => s.name == "TouchSlider").value = touchSpeed;
        menu.optionsPanel.Change_Options_TouchSpeed();
        menu.mainMenuPanel.Click_ModeSelect();
        menu.modePanel.Click_PlayButton();
        Engine.RunFrames(150);
        RoomController.Instance.RoomHud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(400);
        Assert.True(RoomController.Instance.ourPlayer.IsSpawned);
        return RoomController.Instance;
    }

    static void Touch(string axis, int frames)
    {
        CF2Input.SetAxis(axis, 1f);
        Engine.RunFrames(frames);
        CF2Input.SetAxis(axis, 0f);
        Engine.RunFrames(1);
    }

    static float Signed(float degrees)
    {
        return (degrees + 540f) % 360f - 180f;
    }

    [Fact]
    public void ThePlayerSpawnsStanding()
    {
        FPSController controller = QuickPlay().ourPlayer.GetComponent<FPSController>();
        Assert.False(controller.isCrouching);
        Assert.Equal(2f, controller.GetComponent<CharacterController>().height);
    }

    [Fact]
    public void HalfTheTouchSpeedTurnsHalfAsFarAfterTheWeaponIsDeployed()
    {
        Transform player = QuickPlay(0.5f).ourPlayer.transform;
        float yaw = player.eulerAngles.y;
        Touch("Mouse X", 30);
        // Touch speed 1 turns a degree a frame: 30 frames at 0.5 turn 15°.
        Assert.Equal(15f, Signed(player.eulerAngles.y - yaw), 3);
    }

    [Fact]
    public void TouchingMouseYTiltsTheCameraAndNotTheBody()
    {
        PlayerNetwork player = QuickPlay(1f).ourPlayer;
        Touch("Mouse Y", 20);
        Assert.Equal(-20f, Signed(player.PlayerCameraTransform.localEulerAngles.x), 3);
        Assert.Equal(0f, player.transform.eulerAngles.x);
    }

    [Fact]
    public void FallsAndGrenadesHurtByTheirDistanceAndAnAwpHeadshotKeepsItsIcons()
    {
        PlayerNetwork player = QuickPlay().ourPlayer;
        PlayerStats stats = PlayerStatManager.Instance.Find(player.PlayerId);
        player.transform.position += Vector3.up * 15.5f;
        Engine.RunFrames(120);
        Assert.Equal(100 - 15 * 3, stats.Health);
        // As Grenade.ApplyDamage hurts a player 11 m away: 110 at 0 m down to 10 at 12 m.
        player.DamagePlayer(new[] { 999, 11, 2 });
        Engine.RunFrames(3);
        Assert.Equal(55 - 18, stats.Health);
        RangeInfo kill = default;
        System.Action<ContentRecord> killed = k => kill = k.Payload;
        MessageBus.Subscribe(killed);
        // As HitBox.Damage reports an AWP (id 10) shot in the head (zone 0) from the front.
        player.DamagePlayer(new[] { 10, 0, 1 });
        Engine.RunFrames(3);
        MessageBus.Unsubscribe(killed);
        Assert.Equal(0, stats.Health);
        Assert.Equal(10, kill.Weight);
        Assert.True(kill.IsActive);
    }

    [Fact]
    public void ShootingABotDeadRaisesTheTeamScoreAndLogsTheKill()
    {
        PlayerNetwork player = QuickPlay().ourPlayer;
        TacticalAI.BaseScript bot = Object.FindObjectsOfType<TacticalAI.BaseScript>().First(b => b.MyTeam == TeamSide.RedTeam);
        // The bot stands 2 m ahead (before any team mate), his body's middle in the sight.
        bot.transform.position = player.PlayerCameraTransform.position + player.PlayerCameraTransform.forward * 2f - Vector3.up;
        CF2Input.SetAxis("Fire1", 1f);
        Engine.RunFrames(60);
        CF2Input.SetAxis("Fire1", 0f);
        Assert.False(bot.gameObject.activeSelf);
        Assert.Equal(1, PlayerStatManager.Instance.GetTeamTotalKillScore(1));
        Assert.Contains(Object.FindObjectsOfType<LogItem>(), l => l.GetComponent<TMPro.TextMeshProUGUI>().text.Contains("<sprite=4> <color=#FF0000>" + PlayerStatManager.Instance.Find(bot.myID).Name));
    }

    [Fact]
    public void FreeForAllJoinsByItself()
    {
        NetworkClient2.ConnectUsingSettings("1");
        Engine.RunFrames(3);
        var props = new Hashtable { { "MapName", "Italy" }, { "GameMode", "FreeForAll" }, { "SpecMode", "CLOSE" }, { "RoundDuration", 300f } };
        NetworkClient2.JoinOrCreateRoom("FreeRoom", new RoomOptions { Stage = 6, Properties = props }, null);
        Engine.RunFrames(3);
        NetworkClient2.networkingPeer.AddPlayer("FreeRoom", "bot");
        NetworkClient2.LeaveRoom();
        Engine.RunFrames(3);
        Launch().modePanel.Click_RoomListButton();
        Engine.RunFrames(100);
        Object.FindObjectsOfType<RoomListItem>().First(r => r.roomNameText.text == "FreeRoom").Click_JoinRoom();
        Engine.RunFrames(400);
        Assert.Equal(GameMode2.FreeForAll, PlayerPrefsStore.CurrentGameMode.gameMode);
        // The team panel's CT button joined (free-for-all plays as team 1) and hid the panel.
        Assert.Equal(1, GameNetworkManager.Instance.LocalPlayerTeam);
        Assert.False(RoomController.Instance.GetComponentInChildren<TeamSelectPanel>(true).gameObject.activeInHierarchy);
    }
}
