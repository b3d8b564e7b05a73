using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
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
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
    }

    /// <summary>Connects afresh to the Photon stand-in and joins (or creates) a room as its master.</summary>
    protected static void EnterRoom(string name, RoomOptions options = null)
    {
        NetworkClient2.Disconnect();
        Engine.RunFrames(3);
        NetworkClient2.ConnectUsingSettings("1");
        Engine.RunFrames(3);
        NetworkClient2.JoinOrCreateRoom(name, options, null);
        Engine.RunFrames(3);
    }

    public void Dispose()
    {
        foreach (GameObject go in Engine.AllObjects())
        {
            UnityEngine.Object.DestroyImmediate(go);
        }
        if (Directory.Exists(DataPath))
        {
            Directory.Delete(DataPath, true);
        }
    }
}
