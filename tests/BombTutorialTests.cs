using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Step = Tutorial_Manager.TriggerType;

/// <summary>The host's bomb rounds (Defuse) and the tutorial of a first launch.</summary>
public class BombTutorialTests : Stage
{
    /// <summary>Holds a touch control's axis for some frames, then lets go.</summary>
    static void Touch(string axis, float value, int frames)
    {
        CF2Input.SetAxis(axis, value);
        Engine.RunFrames(frames);
        CF2Input.SetAxis(axis, 0f);
        Engine.RunFrames(3);
    }

    /// <summary>Holds a touch control's axis until done (or 20 s), then lets go.</summary>
    static void Hold(string axis, float value, System.Func<bool> done)
    {
        CF2Input.SetAxis(axis, value);
        for (int i = 0; i < 600 && !done(); i++)
        {
            Engine.RunFrame();
        }
        Touch(axis, 0f, 0);
    }

    /// <summary>Turns the player to face that way (degrees from north, clockwise).</summary>
    static void Face(float yaw)
    {
        Transform player = RoomController.Instance.ourPlayer.transform;
        float Left() => ((yaw - player.eulerAngles.y) % 360f + 540f) % 360f - 180f;
        Hold("Mouse X", Mathf.Sign(Left()) * 0.5f, () => Mathf.Abs(Left()) < 0.5f);
    }

    static float Yaw(float dx, float dz) => (float)(System.Math.Atan2(dx, dz) * 180.0 / System.Math.PI);

    /// <summary>A first launch: the menu enters the offline tutorial.</summary>
    static void FirstLaunch()
    {
        Launch(false);
        Engine.RunFrames(27);
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        Engine.RunFrames(270);
    }

    /// <summary>Turns toward a practice target from the second target's area, then fires one shot.</summary>
    static void ShootAt(float targetX)
    {
        Vector3 at = RoomController.Instance.ourPlayer.transform.position;
        Face(Yaw(targetX - at.x, 30f - at.z));
        Touch("Fire1", 1f, 1);
        Engine.RunFrames(15);
    }

    [Fact]
    public void FirstLaunchPlaysTheTutorialStepsInOrderThenReturnsToTheMenu()
    {
        FirstLaunch();
        Tutorial_Manager tm = Tutorial_Manager.Instance;
        Transform player = RoomController.Instance.ourPlayer.transform, pointer = GameObject.Find("PointerOutOfView").transform;
        GameObject[] marks = Object.FindObjectsOfType<Tutorial_Trigger>().OrderBy(t => t.triggerType).Select(t => t.areaIndicator.gameObject).ToArray();
        Assert.Equal((Step.Start, 1f, Screen.width / 2f, true, false), (tm.CurrentTrigger, ScreenLocationIndicator.Instance.FadeProgress, pointer.position.x, marks[0].activeSelf, marks[1].activeSelf));
        // Around the first target's area into the second's: out of order, not taken.
        Hold("Horizontal", 1f, () => player.position.x > 3f);
        Hold("Vertical", 1f, () => player.position.z > 16f);
        Hold("Horizontal", -1f, () => player.position.x < 0f);
        Assert.Equal(Step.Start, tm.CurrentTrigger);
        Hold("Vertical", -1f, () => player.position.z < 6f);
        Assert.Equal(Step.ReachedFirstTarget, tm.CurrentTrigger);
        Face(90f);
        Assert.Equal(Step.LookedAround, tm.CurrentTrigger);
        Face(0f);
        // At "go ahead" the pointer is on the second target's mark, straight ahead, and the joystick shows.
        Assert.Equal((false, true, true, true), (marks[0].activeSelf, marks[1].activeSelf, pointer.gameObject.activeSelf && Mathf.Abs(pointer.position.x - Screen.width / 2f) < 20f, RoomController.Instance.RoomHud.moveJoystick.activeSelf));
        Hold("Vertical", 1f, () => player.position.z > 16f);
        Assert.Equal(Step.ReachedSecondTarget, tm.CurrentTrigger);
        ShootAt(1f);
        Assert.Equal(Step.HitWithSecondary, tm.CurrentTrigger);
        RoomController.Instance.RoomHud.Press_ReloadButton();
        Engine.RunFrames(3);
        Assert.Equal(Step.WeaponReloadEnd, tm.CurrentTrigger);
        Host.Run("drag WeaponSwipe 200 0");
        Assert.Equal(Step.WeaponSwitched, tm.CurrentTrigger);
        ShootAt(3f);
        ShootAt(-1f);
        ShootAt(-3f);
        Assert.Equal(Step.Completed, tm.CurrentTrigger);
        Engine.RunFrames(200);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheCamerasFieldOfViewIsItsOwnAndComesBackAfterAiming()
    {
        FirstLaunch();
        Camera cam = RoomController.Instance.ourPlayer.PlayerCameraTransform.GetComponent<Camera>();
        RoomController.Instance.RoomHud.Press_AimButton();
        Engine.RunFrames(30);
        Assert.Equal(40f, cam.fieldOfView, 1);
        RoomController.Instance.RoomHud.Press_AimButton();
        Engine.RunFrames(30);
        Assert.Equal(60f, cam.fieldOfView, 1);
    }

    [Fact]
    public void BombPlantedOnASiteCountsDownExplodesAndGivesTheRoundToTheTerrorists()
    {
        PlayerPrefs.SetInt("PlayerCurrentLevel", 4);
        Launch();
        CriStrike_MainMenu.Instance.mainMenuPanel.Click_ModeSelect();
        Object.FindObjectsOfType<GameModeButton>().First(b => b.gameMode == GameMode2.DEFUSE).OnClick();
        CriStrike_MainMenu.Instance.modePanel.Click_MapSelect(0);
        CriStrike_MainMenu.Instance.modePanel.Click_PlayButton();
        Engine.RunFrames(400);
        RoomController room = RoomController.Instance;
        room.RoomHud.Click_PauseMenu_TeroristButton();
        Engine.RunFrames(300);
        Assert.Equal(("PoolDay", RoundPhase.Playing, GameNetworkManager.Instance.LocalActorId), (SceneManager.GetActiveScene().name, PlayerPrefsStore.CurrentRoundPhase, PlayerPrefsStore.BombHolderId));
        int cash = InGameDollarManager.Instance.DollarBalance;
        // From the Terrorists' spawn to bomb site A.
        Transform player = room.ourPlayer.transform;
        Face(Yaw(-player.position.x, 20f - player.position.z));
        Hold("Vertical", 1f, () => player.position.z > 19f);
        room.DefuseUI.Click_PlantButton(true);
        Engine.RunFrames(120);
        room.DefuseUI.Click_PlantButton(false);
        Assert.True(GameObject.FindWithTag("C4") != null && Object.FindObjectsOfType<UnityEngine.UI.Text>().Any(t => t.text == "BombPlanted" && t.gameObject.activeInHierarchy));
        Assert.Equal(1100, InGameDollarManager.Instance.DollarBalance - cash);
        Engine.RunFrames(1100);
        Assert.Equal((0, false), (PlayerStatManager.Instance.GetTeamRoundScore(2), room.ourPlayer.playerKilled));
        Engine.RunFrames(130);
        // The bomb (40 s) has gone off: the round is the Terrorists', and its planter beside it is killed.
        Assert.Equal((1, true, "0"), (PlayerStatManager.Instance.GetTeamRoundScore(2), room.ourPlayer.playerKilled, room.RoomHud.HPText.text));
        Assert.Equal(1100 + 3200, InGameDollarManager.Instance.DollarBalance - cash);
    }

    [Fact]
    public void BotPlantsAtASiteThatTheCounterTerroristWalksToAndDefusesForHisSidesRoundAndPay()
    {
        Launch();
        // A Defuse room of another player, joined as Counter-Terrorist; the bot's joining the Terrorists restarts the game with two players.
        Host.Run("room Bombsite DEFUSE Dust2 10 1", "call MainMenuPanel.Click_ModeSelect", "call ModePanel.Click_RoomListButton", "frames 100",
            "call RoomListPanel.Click_RoomListItem_JoinRoom Bombsite", "frames 60", "call RoomUI.Click_PauseMenu_CounterButton", "frames 150",
            "bot Zed", "team Zed RedTeam", "frames 450", "plant Zed A");
        RoomController room = RoomController.Instance;
        Assert.True(GameObject.FindWithTag("C4") != null && PlayerPrefsStore.CurrentRoundPhase == RoundPhase.Playing);
        int cash = InGameDollarManager.Instance.DollarBalance;
        // The Counter-Terrorist walks to site A until the bomb's trigger shows him the defuse button, and holds it.
        Transform player = room.ourPlayer.transform;
        System.Func<bool> defuseShown = () => Object.FindObjectsOfType<UnityEngine.UI.Image>().Any(i => i.name == "_defuseButton" && i.gameObject.activeInHierarchy);
        Face(Yaw(-player.position.x, 20f - player.position.z));
        Hold("Vertical", 1f, defuseShown);
        Assert.True(defuseShown());
        Host.Run("call DefuseUI.Click_DefuseButton true", "frames 160");
        Assert.Equal((1, 0, 3200 + 1100), (PlayerStatManager.Instance.GetTeamRoundScore(1), PlayerStatManager.Instance.GetTeamRoundScore(2), InGameDollarManager.Instance.DollarBalance - cash));
    }
}
