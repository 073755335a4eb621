using System;
using System.Globalization;
using System.IO;
using UnityEngine;

// Each test starts from a reset stand-in: fresh scenes, a temporary PlayerPrefs file.
public abstract class TestScene : IDisposable
{
    readonly string prefsDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    readonly CultureInfo culture = CultureInfo.CurrentCulture;

    protected TestScene()
    {
        StandIn.Reset();
        Directory.CreateDirectory(prefsDir);
        StandIn.PlayerPrefsPath = Path.Combine(prefsDir, "PlayerPrefs.json");
        Scenes.Register();
    }

    // Loads a scene of the example and runs a few frames so that Start has run.
    protected static void Load(string scene, int frames = 2)
    {
        StandIn.LoadScene(scene);
        StandIn.Run(frames);
    }

    public void Dispose()
    {
        StandIn.Reset();
        Directory.Delete(prefsDir, true);
        CultureInfo.CurrentCulture = culture;
    }
}
