using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test its own PlayerPrefs folder and clears the stand-in engine's objects afterwards.
/// </summary>
public abstract class Stage : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Stage()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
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
