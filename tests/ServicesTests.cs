/*
 * Checks the ad, store and free-gold services by running menu or match steps while capturing
 * console output and counting exact log lines. Each test starts a fresh launch, and a first launch
 * uses zero games played.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServicesTests : Stage
{
    static string Captured(Action act)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        // The finally restores the console even when the action throws, so later tests keep their
        // output.
        try { act(); } finally { Console.SetOut(old); }
        return writer.ToString();
    }

    /// <summary>
    /// Trimming each line drops a trailing carriage return and spaces, so only whole-line matches
    /// count.
    /// </summary>
    static int Count(string log, string line) => log.Split('\n').Count(l => l.Trim() == line);

    [Fact]
    public void InAMatchTheAdManagerLoadsEachRoundAndAsksForAnInterstitialAtRoundEnd()
    {
        Launch(gamesPlayed: 0);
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
        // Counting only from the interstitial message onward shows that the next round loads
        // again: five more failed loads.
        Assert.Equal(5, Count(end.Substring(end.IndexOf("Interstitial Shown Now.")), "Ads: interstitial load failed, 509 : No fill"));
    }

    [Fact]
    public void RateUsOpensTheStorePageOfThisApplication()
    {
        Launch();
        Assert.Contains("OpenURL: market://details?id=com.example.game", Captured(() => Host.Run("call CriStrike_MainMenu.Click_MainMenu_RateUs")));
    }

    [Fact]
    public void FreeGoldKeepsItsButtonAndGoldWhileNoRewardedAdIsReady()
    {
        Launch(gamesPlayed: 0);
        Host.Run("frames 70");
        int gold = PlayerProfile.Instance.Gold;
        GameObject button = GameObject.Find("FreeGoldButton");
        Host.Run("press FreeGoldButton");
        Engine.RunFrames((int)(2f / Time.deltaTime));
        // With no rewarded ad ready after two seconds, the button stays visible and no gold is
        // granted.
        Assert.True(button.activeSelf);
        Assert.Equal(gold, PlayerProfile.Instance.Gold);
    }
}
