/*
 * Follows a first-time player's quick play from the main menu into the offline AI match, calling
 * the menu's and room's click methods directly and stepping frames with Engine. It checks the mode
 * and offline flags, a spawn on a team A point, a red-team bot, and that a single frame of fire
 * spends a round and shows a tracer.
 */
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The host's match scenes: a new player's quick play from the menu into the offline AI match on PoolDay.</summary>
public class HostTests : Stage
{
    [Fact]
    public void FirstGamesQuickPlayIsAnOfflineAiMatchOnPoolDayWhereThePlayerSpawnsWithTheBotsAndTheFireButtonShoots()
    {
        // With no games played, quick play picks the AI practice mode instead of an online room.
        Launch(gamesPlayed: 0);
        CriStrike_MainMenu.Instance.mainMenuPanel.Click_ModeSelect();
        CriStrike_MainMenu.Instance.modePanel.Click_PlayButton();
        Engine.RunFrames(150);
        Assert.Equal(GameMode2.AiPractice, PlayerPrefsStore.CurrentGameMode.gameMode);
        Assert.True(NetworkClient2.OfflineMode && PlayerPrefsStore.IsAiEverPlayed);
        RoomController room = RoomController.Instance;
        Assert.Equal(2, room.teamBSpawnPoints.Count);
        room.RoomHud.Click_PauseMenu_CounterButton();
        Engine.RunFrames(400);
        Assert.Equal("PoolDay", SceneManager.GetActiveScene().name);
        Assert.True(room.ourPlayer.IsSpawned);
        Vector3 at = room.ourPlayer.transform.position;
        // Only x and z are compared, so a spawn at another height over the same point still
        // matches.
        Assert.Contains(room.teamASpawnPoints, p => p.transform.position.x == at.x && p.transform.position.z == at.z);
        Assert.Contains(Object.FindObjectsOfType<TacticalAI.BaseScript>(), b => b.MyTeam == TeamSide.RedTeam);
        // Fire1 is set through the ControlFreak2 input layer, as a touch button would set it, and
        // the clip is read after a single frame.
        CF2Input.SetAxis("Fire1", 1f);
        Engine.RunFrames(1);
        Assert.Equal(29, Inventory.Instance.CurrentWeapon.AmmoData.Clip);
        // The shot's bullet trace shows, drawn from the muzzle.
        Engine.RunFrames(1);
        Assert.Contains(Object.FindObjectsOfType<LineRenderer>(), l => l.enabled);
    }
}
