using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the title scene as the engine does when the game starts, then runs frames,
/// pressing the buttons named on the command line in turn (each held for one frame, then
/// --frames-between frames to let the game react), and prints the scene loads, the game's log,
/// the saved progress and a quit. Options: --frames N (frames to run after the last press, default 400).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        int framesAfter = 400, between = 30;
        var presses = new System.Collections.Generic.List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames") framesAfter = int.Parse(args[++i]);
            else if (args[i] == "--frames-between") between = int.Parse(args[++i]);
            else presses.Add(args[i]);
        }

        EngineHost.Reset();
        EngineHost.SceneLoaded += name => Console.WriteLine("[scene] " + name);
        TitleScene.Start();
        EngineHost.Step(60);
        foreach (var button in presses)
        {
            Console.WriteLine("[press] " + button);
            EngineHost.Tap(button, between);
        }
        EngineHost.Step(framesAfter);

        Console.WriteLine("[saved] Level=" + PlayerPrefs.GetString("Level") + " CurrentChapter=" + PlayerPrefs.GetInt("CurrentChapter") + " (" + PlayerPrefs.FilePath + ")");
        Console.WriteLine(EngineHost.QuitRequested ? "[quit]" : "[end] " + Time.frameCount + " frames");
        return EngineHost.Exceptions.Count == 0 ? 0 : 1;
    }
}
