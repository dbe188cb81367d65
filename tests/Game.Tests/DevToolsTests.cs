/*
 * Drives the developer tools through simulated key taps and checks chapter unlocking and loading,
 * New Game Plus, deleting the save, jumping between spots and the frame-time readouts. Each test
 * first gets its own PlayerPrefs file through StartTitle or NewSave. EnableDevTools finds the
 * Watermark by name, so it only works once the title is up, and it must run before the taps that
 * are meant to work.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The developer keys, the jump-to-spot tool and the frame-time displays.</summary>
public class DevToolsTests
{
    /// <summary>
    /// Clears the Watermark switches these tests need and returns it, so a caller can clear further
    /// switches such as disableDevJump.
    /// </summary>
    static Watermark EnableDevTools()
    {
        var w = TestGame.Find<Watermark>("Watermark");
        w.disableDevTools = false;
        w.displayChapterSelectText = true;
        w.disableDeleteSave = false;
        w.disableUnlockNewGamePlus = false;
        EngineHost.Step(1);   // a frame with no key down arms the one-press keys
        return w;
    }

    [Fact]
    public void ChapterKeysUnlockThenLoadOnlyWithDevTools()
    {
        TestGame.StartTitle();
        // Before EnableDevTools this tap must leave chapter 3 locked. Afterwards the first tap
        // only unlocks it and the scene stays the title; the second loads TitleScene.Chapters[2],
        // so the key for chapter 3 maps to index 2.
        EngineHost.Tap("Keyboard3", 2);
        Assert.True(GameControl.control.chapter3IsLocked);

        EnableDevTools();
        EngineHost.Tap("Keyboard3", 2);
        Assert.False(GameControl.control.chapter3IsLocked);
        Assert.Equal(TitleScene.Name, TestGame.Scene);
        EngineHost.Tap("Keyboard3", 2);
        Assert.Equal(TitleScene.Chapters[2], TestGame.Scene);
    }

    [Fact]
    public void TheNewGamePlusKeyUnlocksThenStartsIt()
    {
        TestGame.StartTitle();
        EnableDevTools();
        // The first R tap sets beatGame to 1 and unlocks New Game Plus. The second sets
        // isNewGamePlus on the NewGamePlusControl held by the Watermark object and loads
        // IntroBlackScreen.
        EngineHost.Tap("KeyboardR", 2);
        Assert.Equal(1, GameControl.control.beatGame);
        Assert.False(GameControl.control.newGamePlusIsLocked);
        EngineHost.Tap("KeyboardR", 2);
        Assert.True(TestGame.Find<NewGamePlusControl>("Watermark").isNewGamePlus);
        Assert.Equal("IntroBlackScreen", TestGame.Scene);
    }

    [Fact]
    public void TheDeleteKeyWipesTheSaveOnlyWithDevTools()
    {
        TestGame.NewSave();
        // A save at chapter 5 is written and then read back by Restart, as a second run of the
        // game would read it.
        PlayerPrefs.SetString("Level", "World02Level01SECTR");
        PlayerPrefs.SetInt("CurrentChapter", 5);
        TestGame.Restart();
        // Without dev tools the delete key must leave chapter 5 in place; with them the save falls
        // back to chapter 0 and level IntroBlackScreen.
        EngineHost.Tap("KeyboardT1", 2);
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentChapter"));
        EnableDevTools();
        EngineHost.Tap("KeyboardT1", 2);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentChapter"));
        Assert.Equal("IntroBlackScreen", PlayerPrefs.GetString("Level"));
    }

    [Fact]
    public void DevJumpSendsThePlayerToEachSpotInTurn()
    {
        TestGame.StartTitle();
        EnableDevTools().disableDevJump = false;
        TestLevel.Load(extra: () =>
        {
            // The spots sit at x 5 and x 10 (5 + 5 * i for i = 0 and 1).
            var spots = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                spots[i] = TestLevel.Make("Spot" + i);
                spots[i].transform.position = new Vector3(5 + 5 * i, 0.5f, 0);
                spots[i].AddComponent<DevJumpToSpotNew>();
            }
            TestLevel.Make("DevJump").AddComponent<DevJumpToSpotControllerNew>().devJumpToSpots = spots;
        });
        // Each Z tap moves the player to the next spot. A third tap leaves the player at the last
        // spot, x 10.
        EngineHost.Tap("KeyboardZ1", 1);
        Assert.Equal(5f, TestLevel.Player.transform.position.x, 1);
        EngineHost.Tap("KeyboardZ1", 1);
        Assert.Equal(10f, TestLevel.Player.transform.position.x, 1);
        EngineHost.Tap("KeyboardZ1", 1);
        Assert.Equal(10f, TestLevel.Player.transform.position.x, 1);
    }

    [Fact]
    public void WithDevToolsDisabledNeitherDevJumpNorNoClipWork()
    {
        // EnableDevTools is never called here, so disableDevTools keeps its starting value. Jump
        // and no-clip are enabled one by one, yet the player must stay at x 0 and noClip must stay
        // false.
        TestGame.StartTitle();
        var w = TestGame.Find<Watermark>("Watermark");
        w.disableDevJump = false;
        w.disableNoClip = false;
        TestLevel.Load(extra: () =>
        {
            var spot = TestLevel.Make("Spot0");
            spot.transform.position = new Vector3(5, 0.5f, 0);
            spot.AddComponent<DevJumpToSpotNew>();
            TestLevel.Make("DevJump").AddComponent<DevJumpToSpotControllerNew>().devJumpToSpots = new[] { spot };
        });
        EngineHost.Tap("KeyboardZ1", 1);
        Assert.Equal(0f, TestLevel.Player.transform.position.x, 1);
        EngineHost.Tap("KeyboardTab", 2);
        Assert.False(TestLevel.Player.GetComponent<PlayerMovement>().noClip);
    }

    [Fact]
    public void TheFrameTimeDisplaysCountFrames()
    {
        TestGame.StartTitle();
        var debug = TestLevel.Make("ScreenDebug").AddComponent<ScreenDebug>();
        EngineHost.Step(60);
        // Private fields are read by name through reflection, so renaming _outputStr or deltaTime
        // breaks this test. Fifty FPS and a 0.02 s frame time are the same rate, because 1 / 0.02
        // = 50.
        string shown = (string)typeof(ScreenDebug).GetField("_outputStr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(debug);
        Assert.StartsWith("FPS: 50.00", shown);
        float frameTime = (float)typeof(FPSDisplay).GetField("deltaTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TestGame.Find<FPSDisplay>("Watermark"));
        Assert.Equal(0.02f, frameTime, 3);
    }
}
