using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program afresh for a test: its own PlayerPrefs file, then the title scene.</summary>
static class TestGame
{
    public static void NewSave()
    {
        string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        PlayerPrefs.DeleteAll();
    }

    /// <summary>A fresh program from the same save: what a second run of the game does.</summary>
    public static void Restart()
    {
        EngineHost.Reset();
        TitleScene.Start();
        EngineHost.Step(40);
    }

    /// <summary>Holds a button down for some frames, then lets it go.</summary>
    public static void Hold(string button, int frames) { EngineHost.Press(button); EngineHost.Step(frames); EngineHost.Release(button); }

    public static void StartTitle() { NewSave(); Restart(); }

    /// <summary>Loads a scene holding only what build makes, as a level's scene file would.</summary>
    public static void Level(string name, Action build)
    {
        EngineHost.RegisterScene(name, build);
        SceneManagerLoad(name);
    }

    public static void SceneManagerLoad(string name) { UnityEngine.SceneManagement.SceneManager.LoadScene(name); EngineHost.Step(2); }

    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static void NoErrors() =>
        Assert.True(EngineHost.Exceptions.Count == 0, string.Join("\n", EngineHost.Exceptions.Select(e => e.GetType().Name + ": " + e.Message + " " + string.Join(" / ", e.StackTrace.Split((char)10).Take(2))).Distinct()));
}
