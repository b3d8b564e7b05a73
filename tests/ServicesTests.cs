using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : Stage
{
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

    static void Phases(params RoundPhase[] phases)
    {
        foreach (RoundPhase phase in phases)
            MessageBus.Publish(BindingPair.CreateBindingValue(phase));
    }

    [Fact]
    public void RoundEndAsksTheAgentForAnInterstitialAndReloadsOnlyWithinTheRoundsBudget()
    {
        int loads = 0, shows = 0;
        Action<CodedMessage> load = e => loads++, show = e => shows++;
        IronSourceEvents.onInterstitialAdLoadFailedEvent += load;
        IronSourceEvents.onInterstitialAdShowFailedEvent += show;
        new GameObject("Ads").AddComponent<CriticalStrike.AdManager>();
        Engine.RunFrame();
        Phases(RoundPhase.RoundStart, RoundPhase.Playing);
        Assert.Equal(5, loads);
        string log = Captured(() => Phases(RoundPhase.RoundEnd, RoundPhase.RoundStart));
        Assert.Contains("Interstitial Shown Now.", log);
        Assert.Equal(new[] { 5, 0 }, new[] { loads, shows });
        Phases(RoundPhase.Playing);
        Assert.Equal(10, loads);
        IronSourceEvents.onInterstitialAdLoadFailedEvent -= load;
        IronSourceEvents.onInterstitialAdShowFailedEvent -= show;
    }

    [Fact]
    public void FreeGoldKeepsItsButtonAndGoldWhileNoRewardedAdIsReady()
    {
        new GameObject("Ads").AddComponent<UnityAdManager>();
        new GameObject("Sound").AddComponent<SoundManager>().clickAudioSource = new GameObject("Click").AddComponent<AudioSource>();
        int gold = new GameObject("Profile").AddComponent<PlayerProfile>().Gold;
        var button = new GameObject("FreeGold");
        new GameObject("Menu").AddComponent<MainMenuPanel>().Click_FreeGold(button);
        Engine.RunFrames((int)(2f / Time.deltaTime));
        Assert.True(button.activeSelf);
        Assert.Equal(gold, PlayerProfile.Instance.Gold);
    }
}
