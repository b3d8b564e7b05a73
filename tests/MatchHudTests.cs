/*
 * Plays matches that the main menu's quick play starts for a returning player, and checks the HUD
 * jobs inside them: buying with or without match money, picking up and throwing grenades, the
 * high-ping warning and disconnect, and the round-end sound. QuickPlay selects the mode and waits
 * for the room. Play goes on to the counter side and a spawn, and PickUpGrenades walks the spawned
 * player over every grenade spot. High ping comes from the PHOTON_LATENCY environment variable,
 * set before the match starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The match's HUD jobs on the host's scenes: the buy menu, grenades, the ping check, the win sound.</summary>
public class MatchHudTests : Stage
{
    /// <summary>A returning player of level 4 (in his first games for the AI match) quick-plays that mode until its map loads.</summary>
    static RoomController QuickPlay(GameMode2 mode)
    {
        // The level is written to prefs before Launch, so the menu has it when it starts.
        PlayerPrefs.SetInt("PlayerCurrentLevel", 4);
        Launch(gamesPlayed: mode == GameMode2.AiPractice ? 0 : 3);
        CriStrike_MainMenu.Instance.mainMenuPanel.Click_ModeSelect();
        // SingleOrDefault gives null when the mode has no button, and ?. then skips the click,
        // leaving the menu's current mode; two buttons for one mode would throw.
        Object.FindObjectsOfType<GameModeButton>().SingleOrDefault(b => b.gameMode == mode)?.OnClick();
        CriStrike_MainMenu.Instance.modePanel.Click_PlayButton();
        // Waits at most 400 frames for the room; if none appears, null is returned and the caller
        // fails on it.
        for (int i = 0; i < 400 && RoomController.Instance == null; i++)
        {
            Engine.RunFrame();
        }
        return RoomController.Instance;
    }

    /// <summary>Quick play, then the counter team and a spawn.</summary>
    static RoomController Play(GameMode2 mode)
    {
        RoomController room = QuickPlay(mode);
        Engine.RunFrames(10);
        room.RoomHud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(300);
        // Unity's bool test on ourPlayer is false while no player exists, so the spawn button is
        // only clicked when no spawn happened in the 300 frames.
        if (!room.ourPlayer)
        {
            room.Click_SpawnPlayerButton();
        }
        Engine.RunFrames(100);
        return room;
    }

    [Fact]
    public void DefuseRoundBuysAWeaponWithTheMatchMoneyAndRefusesOneItCannotPay()
    {
        RoomController room = Play(GameMode2.DEFUSE);
        int cash = InGameDollarManager.Instance.DollarBalance;
        room.BuyMenuPanel.Click_OpenBuyMenu();
        // The rifle type button filters the buy list; only buttons still active in the hierarchy
        // after it count as shown.
        Object.FindObjectsOfType<WeaponTypeButton>().Single(b => b.MyType == WeaponType.Rifle).Button.onClick.Invoke();
        WeaponBuyButton[] shown = Object.FindObjectsOfType<WeaponBuyButton>().Where(b => b.gameObject.activeInHierarchy).ToArray();
        Assert.Equal(new[] { "AK47", "M4" }, shown.Select(b => b.Weapon.name).OrderBy(n => n));
        shown.Single(b => b.Weapon.name == "M4").Button.onClick.Invoke();
        Engine.RunFrames(3);
        Assert.Equal("M4", Inventory.Instance.CurrentWeapon.name);
        // The M4 costs 400 of the match money, and a bought weapon closes the buy menu.
        Assert.Equal(cash - 400, InGameDollarManager.Instance.DollarBalance);
        Assert.False(room.BuyMenuPanel.buyMenuPanel.activeSelf);
        // The rest of the money goes on AK47s (800 each) until one can't be paid.
        for (cash -= 400; cash >= 800; cash -= 800)
        {
            // Worked case: starting from 2000, the M4 leaves 1600, two AK47s bring it to 800 and
            // then 0, and the loop stops with cash 0. The shown buttons found before the first buy
            // are reused on each reopened menu.
            room.BuyMenuPanel.Click_OpenBuyMenu();
            shown.Single(b => b.Weapon.name == "AK47").Button.onClick.Invoke();
            Engine.RunFrames(3);
            Assert.Equal(cash - 800, InGameDollarManager.Instance.DollarBalance);
        }
        room.BuyMenuPanel.Click_OpenBuyMenu();
        shown.Single(b => b.Weapon.name == "AK47").Button.onClick.Invoke();
        Engine.RunFrames(3);
        // The last AK47 costs more than what is left, so the balance stays at cash and the buy
        // menu stays open.
        Assert.Equal(cash, InGameDollarManager.Instance.DollarBalance);
        Assert.True(room.BuyMenuPanel.buyMenuPanel.activeSelf);
    }

    [Fact]
    public void TeamDeathmatchGivesABuyMenuWeaponWithoutMatchMoney()
    {
        RoomController room = Play(GameMode2.TeamDeathmatch);
        room.BuyMenuPanel.Click_OpenBuyMenu();
        Object.FindObjectsOfType<WeaponTypeButton>().Single(b => b.MyType == WeaponType.SniperRifle).Button.onClick.Invoke();
        Object.FindObjectsOfType<WeaponBuyButton>().Single(b => b.Weapon.name == "AWP").Button.onClick.Invoke();
        Engine.RunFrames(3);
        Assert.Equal("AWP", Inventory.Instance.CurrentWeapon.name);
        // In team deathmatch the AWP is given while the match balance stays 0.
        Assert.Equal(0, InGameDollarManager.Instance.DollarBalance);
    }

    /// <summary>Walks the player over the level's grenade spots, which gives him their grenades.</summary>
    static void PickUpGrenades(RoomController room)
    {
        foreach (GrenadeSpot spot in Object.FindObjectsOfType<GrenadeSpot>())
        {
            // Two frames at each spot let the pickup run before the player is moved on.
            room.ourPlayer.transform.position = spot.transform.position;
            Engine.RunFrames(2);
        }
    }

    [Fact]
    public void GrenadePickedUpAtASpotIsThrownAndHurtsThePlayerNearIt()
    {
        RoomController room = Play(GameMode2.AiPractice);
        GameObject grenade = room.RoomHud.grenadeButton;
        Assert.False(grenade.activeSelf);
        PickUpGrenades(room);
        // Two spots, two grenades: the button shows until both are thrown.
        Host.Run("press grenadeButton");
        // The first throw leaves a Grenade in the scene and the button still shown for the second
        // grenade.
        Assert.True(grenade.activeSelf && Object.FindObjectOfType<Grenade>() != null);
        Host.Run("press grenadeButton");
        Assert.False(grenade.activeSelf);
        Engine.RunFrames((int)(3f / Time.deltaTime));
        // The player stays near the throw, and within 3 s his HP must fall under 100; the HP text
        // is the assert's message on failure.
        Assert.True(int.Parse(room.RoomHud.HPText.text) < 100, room.RoomHud.HPText.text);
    }

    [Fact]
    public void FlashbangThrownInFrontOfThePlayerFlashesHisScreen()
    {
        RoomController room = Play(GameMode2.TeamDeathmatch);
        PickUpGrenades(room);
        CanvasGroup flash = GameObject.Find("FlashBang").GetComponent<CanvasGroup>();
        // The flash overlay starts fully clear; the flash button throws and 2.5 s later the
        // overlay's alpha is above 0.5.
        Assert.Equal(0f, flash.alpha);
        room.RoomHud.flashButton.GetComponent<Button>().onClick.Invoke();
        Engine.RunFrames((int)(2.5f / Time.deltaTime));
        Assert.True(flash.alpha > 0.5f);
    }

    [Fact]
    public void HighPingShowsTheWarningThenTakesThePlayerBackToTheMenuWhichShowsTheNotice()
    {
        // The latency is set before QuickPlay, so the match runs with it from its start.
        System.Environment.SetEnvironmentVariable("PHOTON_LATENCY", "1000");
        QuickPlay(GameMode2.TeamDeathmatch);
        Image warning = Object.FindObjectOfType<PingIndicator>().GetComponent<Image>();
        Assert.False(warning.enabled);
        // The warning is on by 6 s; 9 s more bring the player back to the menu scene with its
        // theme playing, and 70 frames later the ping notice panel exists.
        Engine.RunFrames((int)(6f / Time.deltaTime));
        Assert.True(warning.enabled);
        Engine.RunFrames((int)(9f / Time.deltaTime));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.True(SoundManager.Instance.MainThemeSource.isPlaying);
        Engine.RunFrames(70);
        Assert.NotNull(GameObject.Find("DisconnectedByPingPanel"));
    }

    [Fact]
    public void PingBackUnderTheLimitHidesTheWarningAndKeepsThePlayerInTheMatch()
    {
        System.Environment.SetEnvironmentVariable("PHOTON_LATENCY", "1000");
        QuickPlay(GameMode2.TeamDeathmatch);
        Image warning = Object.FindObjectOfType<PingIndicator>().GetComponent<Image>();
        Engine.RunFrames((int)(6f / Time.deltaTime));
        Assert.True(warning.enabled);
        // Passing null removes the variable, so within 12 s the warning is hidden and the map
        // scene is kept.
        System.Environment.SetEnvironmentVariable("PHOTON_LATENCY", null);
        Engine.RunFrames((int)(12f / Time.deltaTime));
        Assert.False(warning.enabled);
        Assert.NotEqual("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RoundEndPlaysTheWinnersSound()
    {
        Play(GameMode2.DEFUSE);
        // 125 s of play take the defuse round to its end, where the clip ctWin must be the one
        // loaded and playing.
        Engine.RunFrames((int)(125f / Time.deltaTime));
        Assert.Same(SoundManager.Instance.ctWin, SoundManager.Instance.ZeroStrikeX.clip);
        Assert.True(SoundManager.Instance.ZeroStrikeX.isPlaying);
    }
}
