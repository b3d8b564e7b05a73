/*
 * Tests three core parts: the message bus reaching only handlers that are still subscribed, region
 * parsing from the text before a comma, and the player profile's cash, XP and level. The profile
 * values are also saved to the prefs file that ReadSavedPref reads.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreTests : Stage
{
    [Fact]
    public void MessageBusDeliversToSubscribersUntilUnsubscribed()
    {
        var seen = new List<int>();
        System.Action<Placement> handler = p => seen.Add(p.ReadOffset());
        MessageBus.Subscribe(handler);
        MessageBus.Publish(Placement.CreatePlacement(7, 1, false));
        MessageBus.Unsubscribe(handler);
        MessageBus.Publish(Placement.CreatePlacement(9, 1, false));
        Assert.Equal(new[] { 7 }, seen);
    }

    [Fact]
    public void RegionIsParsedFromTheTextBeforeTheComma()
    {
        Assert.Equal(Region.eu, TimedEntry.ParseRegionBeforeComma("EU,extra"));
    }

    [Fact]
    public void ProfileCashLevelAndXpAreKeptInPrefs()
    {
        var profile = new GameObject("Profile").AddComponent<PlayerProfile>();
        Assert.Same(profile, PlayerProfile.Instance);
        Assert.Equal(1000, profile.Cash);
        // Taking 1500 from 1000 cash is expected to leave 0, not a negative balance.
        profile.SubCash(1500);
        Assert.Equal(0, profile.Cash);
        profile.AddCash(250);
        Assert.Equal(1, profile.CurrentLevel);
        for (int i = 0; i < 8; i++)
        {
            profile.IncreaseTotalGamePlayed();
        }
        Assert.Equal(80, profile.CurrentXp);
        Assert.Equal(3, profile.CurrentLevel);
        Assert.True(profile.LevelUpPending);
        Assert.Equal("250", ReadSavedPref("PlayerCurrentCash"));
    }

    /// <summary>
    /// Each line in prefs.txt splits on tabs into the key, a second field, then the value; a key
    /// that is not found gives null.
    /// </summary>
    string ReadSavedPref(string key)
    {
        foreach (string line in System.IO.File.ReadAllLines(System.IO.Path.Combine(DataPath, "prefs.txt")))
        {
            string[] parts = line.Split('\t');
            if (parts[0] == key)
            {
                return parts[2];
            }
        }
        return null;
    }
}
