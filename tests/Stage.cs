using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test its own PlayerPrefs folder and clears the stand-in engine's objects afterwards.
/// </summary>
public abstract class Stage : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>The game's static flags as a fresh launch has them, given back before each test.</summary>
    static readonly (FieldInfo Field, object Value)[] Launch = typeof(PlayerPrefsStore).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected Stage()
    {
        foreach ((FieldInfo field, object value) in Launch)
        {
            field.SetValue(null, value);
        }
        // Photon's callbacks reach every script again, as at launch.
        NetworkClient2.CacheSendMonoMessageTargets(null);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
    }

    /// <summary>Starts the menu as a returning player and, through the menu's own join, makes a room of
    /// that mode on that map; runs until the map's scene holds the room, whose controller it returns.</summary>
    protected static RoomController EnterMatch(string mode, string map = "PoolDay")
    {
        NetworkClient2.Disconnect();
        Engine.RunFrames(3);
        foreach (string key in new[] { "FirstBoot", "FreeWeaponsGiven", "NameTutorial", "PlayTutorial", "Is_PlayerFirstBoot" })
        {
            PlayerPrefs.SetInt(key, 0);
        }
        PlayerPrefs.SetInt("AI_GameModeCount", 3);
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.RunFrames(3);
        CriStrike_MainMenu menu = CriStrike_MainMenu.Instance;
        menu.StartCoroutine(menu.JoinOrCreateRoom(Guid.NewGuid().ToString("N"), map, 8, mode, "CLOSE", 300f, -1));
        Engine.RunFrames(150);
        return RoomController.Instance;
    }

    public void Dispose()
    {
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
