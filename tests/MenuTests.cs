/*
 * Drives the main menu scene: the splash and the first-launch tutorial, the name field, weapon
 * shop and skins, locked modes, quick play and the room list, and the options. Rooms that the menu
 * joins are made first on the in-process server through ServerRoom. Find searches every root
 * object together with its inactive children, so hidden panels can still be found and then checked
 * with Shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The player's menu jobs, on the host's menu scene (start/Scenes.cs).</summary>
public class MenuTests : Stage
{
    /// <summary>A room on the in-process server with a bot in it, as another player would have made.</summary>
    static void ServerRoom(string name, string map, string mode)
    {
        // The words after "room" are name, mode, map, capacity 6 and one player; joining adds the
        // local player, so the room then counts 2.
        Host.Run("room " + name + " " + mode + " " + map + " 6 1");
    }

    static T Find<T>(string name = null) where T : Component
    {
        // FindObjectsOfType returns only active objects, so the search starts at each active root
        // and collects children with includeInactive. First throws when nothing matches, and a
        // null name takes the first component of the type.
        return Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null)
            .SelectMany(g => g.GetComponentsInChildren<T>(true)).First(c => name == null || c.name == name);
    }

    static bool Shown(string name)
    {
        // activeInHierarchy is false when any parent is off, so a panel under a closed parent
        // counts as hidden.
        return Find<Transform>(name).gameObject.activeInHierarchy;
    }

    [Fact]
    public void FirstLaunchShowsTheSplashAndBuildsTheOfflineTutorialRoom()
    {
        Launch(false);
        Assert.True(Shown("SplashPanel") && !Shown("MainMenuPanel"));
        // 30 frames after the splash, the tutorial scene is active and run offline with no main
        // menu instance, and the FirstBoot pref reads 0.
        Engine.RunFrames(30);
        RoomController room = Object.FindObjectOfType<RoomController>();
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);
        Assert.True(room.IsTutorialRoom && NetworkClient2.OfflineMode && CriStrike_MainMenu.Instance == null);
        Assert.Equal("SpawnPoint", room.tutorialSpawnPoint.name);
        Assert.Equal(0, PlayerPrefs.GetInt("FirstBoot"));
    }

    [Fact]
    public void BackFromTheTutorialTheWeaponsAreGivenAndTheNameTutorialClosesAfterFiveSeconds()
    {
        Launch(false);
        Engine.RunFrames(30);
        // Build index 0 is loaded as the way back from the tutorial; 3 frames later the AWP is
        // unlocked and the first name tutorial panel shows.
        SceneManager.LoadScene(0);
        Engine.RunFrames(3);
        Assert.True(Find<WeaponMenuItem>("AWP").IsUnlocked && Shown("NameTutorialPanel1"));
        Engine.RunFrames(151);
        // After 151 more frames the name tutorial is gone, the main menu and its first play hint
        // show, and NameTutorial reads 0.
        Assert.True(Shown("MainMenuPanel") && Shown("PlayHint1") && !Shown("NameTutorialPanel1"));
        Assert.Equal(0, PlayerPrefs.GetInt("NameTutorial"));
    }

    [Fact]
    public void LeavingTheSplashConnectsAndShowsAPendingLevelUp()
    {
        // A level-up stored in prefs before Launch is shown once the splash passes in 70 frames,
        // and showing it clears the pending flag.
        PlayerPrefs.SetInt("PlayerLevelUp", 1);
        Launch();
        Engine.RunFrames(70);
        Assert.True(Shown("LevelUpPanel") && !PlayerProfile.Instance.LevelUpPending);
        Assert.Equal("LEVEL 1", Find<Text>("LevelUpInfo").text);
        Assert.Equal(ConnectionPhase.Connected, NetworkClient2.ConnectionState);
    }

    [Fact]
    public void LaterLaunchOpensOnTheSplashWhichGoesOnByItself()
    {
        Launch();
        Assert.True(Shown("SplashPanel") && !Shown("MainMenuPanel"));
        Engine.RunFrames(70);
        Assert.True(!Shown("SplashPanel") && Shown("MainMenuPanel"));
    }

    [Fact]
    public void QuickPlayRightAfterTheTutorialGoesOnlineAndStartsItsRound()
    {
        Launch(false);
        Engine.RunFrames(30);
        // Leaving the tutorial room turns offline mode off before quick play is tried.
        NetworkClient2.LeaveRoom();
        Engine.RunFrames(10);
        Assert.False(NetworkClient2.OfflineMode);
        CriStrike_MainMenu.Instance.mainMenuPanel.Click_ModeSelect();
        CriStrike_MainMenu.Instance.modePanel.Click_PlayButton();
        Engine.RunFrames(250);
        Assert.NotEqual(" ∆ ", RoomController.Instance.RoomHud.roundTimeText.text);
    }

    [Fact]
    public void PlayerNameIsCutTo15AndABlankEntryKeepsIt()
    {
        TopPanel top = Launch().topPanel;
        // Twenty letters are typed and the saved name keeps the first 15, "ABCDEFGHIJKLMNO"; the
        // blank entry that follows leaves that saved name as it is.
        Find<Text>("PlayerNameInput").text = "ABCDEFGHIJKLMNOPQRST";
        top.ChangeEnd_PlayerName();
        Find<Text>("PlayerNameInput").text = "  ";
        top.ChangeEnd_PlayerName();
        Assert.Equal("ABCDEFGHIJKLMNO", PlayerPrefs.GetString("PlayerName"));
    }

    [Fact]
    public void WeaponIsBoughtOnceWithCashAndNotWithTooLittleGoldAndTheTopPanelShowsTheCash()
    {
        Launch().mainMenuPanel.Click_WeaponShop();
        Engine.RunFrames(35);
        // The AWP is priced in gold alone: it has no cash button.
        Host.Run("press M4 Cash", "press M4 Cash", "press AWP Gold", "press AWP Cash");
        // Only one M4 purchase is paid: 500 in cash is left, the top panel's label shows the same,
        // the M4 is stored as Unlocked and the AWP stays locked.
        Assert.Equal(500, PlayerProfile.Instance.Cash);
        Assert.Equal("500", Find<Text>("Cash").text);
        Assert.Equal("Unlocked", PlayerPrefs.GetString("PREFS_WEAPON_M4"));
        Assert.False(Find<WeaponMenuItem>("AWP").IsUnlocked);
    }

    [Fact]
    public void SkinChosenInTheShopIsEquippedForItsWeapon()
    {
        CriStrike_MainMenu menu = Launch();
        menu.mainMenuPanel.Click_WeaponShop();
        Engine.RunFrames(35);
        // The rifle tab, the gold AK47 skin and equip are pressed in turn; Skin_AK47 then stores 1
        // and the title reads SkinEquipped.
        Host.Run("press rifleButton", "press AK47Gold", "press equipButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Skin_AK47"));
        Assert.Equal("SkinEquipped", Find<Text>("Title").text);
    }

    [Fact]
    public void SecondWeaponBrowsedInTheShopShowsItsSkins()
    {
        CriStrike_MainMenu menu = Launch();
        menu.mainMenuPanel.Click_WeaponShop();
        Engine.RunFrames(35);
        Host.Run("press M4");
        // After pressing M4 the skin list holds only the M4's three skins, in this order.
        Assert.Equal(new[] { "M4Default", "M4Gold", "M4Neon" }, menu.weaponPanel.GetComponentsInChildren<SkinMenuItem>().Select(k => k.SkinData.name));
    }

    [Fact]
    public void LockedModeShowsTheLevelItNeeds()
    {
        Launch().mainMenuPanel.Click_ModeSelect();
        // KNIFE's button opens the unlock panel instead of selecting the mode, and the panel shows
        // level 3 as needed.
        Find<GameModeButton>("KNIFE").OnClick();
        Assert.True(Shown("UnlockGameModePanel"));
        Assert.Equal("3", Find<Text>("LevelToUnlock").text);
    }

    [Fact]
    public void QuickPlayJoinsAMatchingRoomAndLoadsItsMap()
    {
        ServerRoom("QuickRoom", "Dust2", "TeamDeathmatch");
        CriStrike_MainMenu menu = Launch();
        menu.mainMenuPanel.Click_ModeSelect();
        menu.modePanel.Click_PlayButton();
        // With no mode picked, quick play finds the server's team deathmatch room and loads Dust2
        // within 200 frames.
        Engine.RunFrames(200);
        Assert.Equal("Dust2", SceneManager.GetActiveScene().name);
        Assert.Equal(2, NetworkClient2.Room.PlayerCount);
        Assert.Equal("QuickRoom", NetworkClient2.Room.Name);
        Assert.Equal(GameMode2.TeamDeathmatch, PlayerPrefsStore.CurrentGameMode.gameMode);
        Assert.Equal(2, Object.FindObjectOfType<RoomController>().teamASpawnPoints.Count);
        // The scoreboard is opened by hand and given 3 frames to fill its room line before it is
        // read.
        Object.FindObjectOfType<Scoreboard>().ChangeActivation(true);
        Engine.RunFrames(3);
        Assert.Equal("QuickRoom - 1/6", Object.FindObjectOfType<Scoreboard>()._textRoomInfo.text);
    }

    [Fact]
    public void RoomPickedFromTheListIsJoined()
    {
        ServerRoom("ListRoom", "Italy", "FreeForAll");
        CriStrike_MainMenu menu = Launch();
        // The room list is opened straight from the mode panel, and 100 frames let the list
        // arrive.
        menu.modePanel.Click_RoomListButton();
        Engine.RunFrames(100);
        // The row is found by its room name, so other rows do not matter, and its Join button is
        // clicked as a tap would.
        Object.FindObjectsOfType<RoomListItem>().First(r => r.roomNameText.text == "ListRoom").joinButton.onClick.Invoke();
        Engine.RunFrames(60);
        Assert.Equal("Italy", SceneManager.GetActiveScene().name);
        Assert.Equal("ListRoom", NetworkClient2.Room.Name);
        Assert.Equal(2, NetworkClient2.Room.PlayerCount);
    }

    [Fact]
    public void CancelledQuickPlayStaysInTheMenu()
    {
        CriStrike_MainMenu menu = Launch();
        menu.mainMenuPanel.Click_ModeSelect();
        menu.modePanel.Click_PlayButton();
        Engine.RunFrames(5);
        // Loading is stopped 5 frames after play, before any room is joined.
        menu.StopLoading_BackToQuickPlayPanel();
        Engine.RunFrames(150);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // Find<CanvasGroup>() with no name takes the first canvas group found, whose alpha must be
        // 0 with the mode panel shown.
        Assert.True(Shown("ModePanel") && Find<CanvasGroup>().alpha == 0f);
    }

    [Fact]
    public void LanguageQualityMusicAndTouchSpeedAreSaved()
    {
        Launch().ActivatePanel(CriStrike_MainMenu.MenuPanel.Options);
        // Two steps forward and one back leave the language one step on, stored as 1.
        Host.Run("press LanguageNext", "press LanguageNext", "press LanguagePrevious", "set QualitySlider 0", "set MusicSlider 0.3", "set TouchSlider 0.7");
        Assert.Equal(0.3f, SoundManager.Instance.MainThemeSource.volume);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("MouseSensitivity"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLanguages"));
        Assert.Equal("Turkish", I2.Loc.LocalizationManager.CurrentLanguage);
        Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
        // Quality 0 sets the screen width to 0.6 of the stored original: 1920 gives 1152.
        Assert.Equal((int)(PlayerPrefs.GetInt("OriginalWidth") * 0.6f), Screen.width);
    }
}
