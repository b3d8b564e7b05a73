using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : Stage, IDisposable
{
    void IDisposable.Dispose()
    {
        NetworkClient2.IsMessageQueueRunning = true;
        NetworkClient2.Disconnect();
        NetworkClient2.networkingPeer.SendOutgoingCommands();
        while (NetworkClient2.networkingPeer.DispatchIncomingCommands())
        {
        }
        Dispose();
    }

    static string Captured(Action act)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { act(); } finally { Console.SetOut(old); }
        return writer.ToString();
    }

    [Fact]
    public void AnalyticsEventReachesTheConsoleThroughAppMetricaInstance()
    {
        string log = Captured(() =>
        {
            AppMetrica.Instance.ReportEvent("Map Click", new Dictionary<string, object> { { "map", "Dust" }, { "players", 4 } });
            AppMetrica.Instance.SetEnvironmentValue("environment", "test");
        });
        Assert.IsType<NoOpMetricaReporter>(AppMetrica.Instance);
        Assert.Contains("AppMetrica event: Map Click {\"map\":\"Dust\",\"players\":4}", log);
        Assert.Contains("AppMetrica environment: environment = test", log);
    }

    [Fact]
    public void ForcedUpdateVersionFallsBackToZeroWithoutRemoteSettings()
    {
        var test = new GameObject("Version").AddComponent<TestVersion>();
        test.Input_ApplicationVersion = new GameObject("App").AddComponent<Text>();
        test.Input_RemoteVersion = new GameObject("Remote").AddComponent<Text>();
        Engine.RunFrame();
        Assert.Equal("1", test.Input_ApplicationVersion.text);
        Assert.Equal("0", test.Input_RemoteVersion.text);
    }

    static void Menu()
    {
        foreach (string key in new[] { "FirstBoot", "FreeWeaponsGiven", "NameTutorial", "PlayTutorial", "Is_PlayerFirstBoot", "AI_GameModeCount" })
        {
            PlayerPrefs.SetInt(key, 0);
        }
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.RunFrames(3);
    }

    static int Count(string log, string line) => log.Split('\n').Count(l => l.Trim() == line);

    [Fact]
    public void InAMatchTheAdManagerLoadsEachRoundAndAsksForAnInterstitialAtRoundEnd()
    {
        Menu();
        string start = Captured(() =>
        {
            CriStrike_MainMenu.Instance.mainMenuPanel.Click_ModeSelect();
            CriStrike_MainMenu.Instance.modePanel.Click_PlayButton();
            Engine.RunFrames(150);
            RoomController.Instance.RoomHud.Click_PauseMenu_CounterButton();
            Engine.RunFrames(100);
        });
        Assert.Equal(5, Count(start, "Ads: interstitial load failed, 509 : No fill"));
        string end = Captured(() => Engine.RunFrames((int)(135f / Time.deltaTime)));
        Assert.Contains("Interstitial Shown Now.", end);
        Assert.Equal(5, Count(end.Substring(end.IndexOf("Interstitial Shown Now.")), "Ads: interstitial load failed, 509 : No fill"));
    }

    [Fact]
    public void FreeGoldKeepsItsButtonAndGoldWhileNoRewardedAdIsReady()
    {
        Menu();
        int gold = PlayerProfile.Instance.Gold;
        GameObject button = GameObject.Find("FreeGoldButton");
        CriStrike_MainMenu.Instance.mainMenuPanel.Click_FreeGold(button);
        Engine.RunFrames((int)(2f / Time.deltaTime));
        Assert.True(button.activeSelf);
        Assert.Equal(gold, PlayerProfile.Instance.Gold);
    }
}
