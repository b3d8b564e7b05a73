using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test its own PlayerPrefs folder and a fresh launch's flags; afterwards leaves the server,
/// lifts the fingers and clears the stand-in engine's objects.
/// </summary>
public abstract class Stage : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>The game's static flags as a fresh launch has them, given back before each test.</summary>
    static readonly (FieldInfo Field, object Value)[] AtLaunch = typeof(PlayerPrefsStore).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected Stage()
    {
        foreach ((FieldInfo field, object value) in AtLaunch)
        {
            field.SetValue(null, value);
        }
        // Photon's callbacks reach every script again, and the screen has its size, as at launch.
        NetworkClient2.CacheSendMonoMessageTargets(null);
        Screen.SetResolution(1280, 720, true);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
    }

    /// <summary>Starts the menu, leaving the server first; a returning player has been through the
    /// tutorials and played that many games (the first three are AI matches).</summary>
    protected static CriStrike_MainMenu Launch(bool returning = true, int gamesPlayed = 3)
    {
        Leave();
        foreach (string key in returning ? new[] { "FirstBoot", "FreeWeaponsGiven", "NameTutorial", "PlayTutorial", "Is_PlayerFirstBoot" } : new string[0])
        {
            PlayerPrefs.SetInt(key, 0);
        }
        PlayerPrefs.SetInt("AI_GameModeCount", returning ? gamesPlayed : 0);
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.RunFrames(3);
        return CriStrike_MainMenu.Instance;
    }

    /// <summary>Starts the menu as a returning player and, through the menu's own join, makes a room of
    /// that mode on that map; runs until the map's scene holds the room, whose controller it returns.</summary>
    protected static RoomController EnterMatch(string mode, string map = "PoolDay")
    {
        CriStrike_MainMenu menu = Launch();
        menu.StartCoroutine(menu.JoinOrCreateRoom(Guid.NewGuid().ToString("N"), map, 8, mode, "CLOSE", 300f, -1));
        Engine.RunFrames(150);
        return RoomController.Instance;
    }

    /// <summary>Leaves the server, however a test left it (a match's scripts may have paused the queue).</summary>
    protected static void Leave()
    {
        NetworkClient2.IsMessageQueueRunning = true;
        NetworkClient2.Disconnect();
        NetworkClient2.networkingPeer.SendOutgoingCommands();
        while (NetworkClient2.networkingPeer.DispatchIncomingCommands())
        {
        }
    }

    public void Dispose()
    {
        Leave();
        // The next test starts with the network settings at launch: no latency, the default LAN ports.
        foreach (string setting in new[] { "PHOTON_LATENCY", "UNET_PORT", "UNET_DISCOVERY_PORT" })
        {
            Environment.SetEnvironmentVariable(setting, null);
        }
        foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y", "Fire1" })
        {
            CF2Input.SetAxis(axis, 0f);
        }
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null))
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
        if (Directory.Exists(DataPath))
        {
            Directory.Delete(DataPath, true);
        }
    }
}
