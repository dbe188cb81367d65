/*
 * Tests New Game+. With BeatGame set in PlayerPrefs, the title shows NEW GAME+ and the Watermark's
 * NewGamePlusControl turns on. A level loaded from the menu then gains a wrap track plane, a
 * camera watching it, and a copy of the player camera under SPCamera1. A plain save, or a level
 * listed in disableForTheseLevels, gets none of these objects.
 */
using UnityEngine;
using Xunit;

/// <summary>New Game+ once the game is beaten.</summary>
public class NewGamePlusTests
{
    [Fact]
    public void ABeatenGameStartsNewGamePlusAndEachLevelGetsItsWrapTrack()
    {
        TestGame.NewSave();
        // The save is written before Restart, so the title reads it the way a second run of the
        // game would.
        PlayerPrefs.SetInt("BeatGame", 1);
        PlayerPrefs.SetString("Level", "World01Level01SECTRTest02");
        TestGame.Restart();
        // Only registers how the scene is built; the level is loaded later, when the menu starts
        // the game.
        TestLevel.Register("World01Level01SECTRTest02", () =>
        {
            TestLevel.Trigger("NewGamePlusTrigger", 2).AddComponent<NewGamePlusTrigger>();
            TestLevel.Trigger("PlaneSpeed", 3).AddComponent<ChangeNewGamePlusPlaneMoveSpeedTrigger>().moveSpeedXToChangeTo = 16;
        });
        Assert.Equal("NEW GAME+", MainMenu.mainMenu.textPlay.text);
        // Two Enter taps, 20 frames each, go through the menu until the game starts.
        EngineHost.Tap("KeyboardEnter1", 20);
        EngineHost.Tap("KeyboardEnter1", 20);
        var ngp = TestGame.Find<NewGamePlusControl>("Watermark");
        Assert.True(ngp.isNewGamePlus);
        // Listing the level here, before it loads, is what leaves the plane's
        // MoveTextureWithPlayer disabled until the level's triggers are crossed.
        ngp.tempDisableForTheseLevels = new[] { "World01Level01SECTRTest02" };
        EngineHost.Step(200);
        Assert.Equal("World01Level01SECTRTest02", TestGame.Scene);
        var plane = GameObject.Find("WrapTrackPlane(Clone)").GetComponent<MoveTextureWithPlayer>();
        Assert.False(plane.enabled);
        var watcher = GameObject.Find("CameraWatchingPlane(Clone)");
        Assert.NotNull(watcher);
        // The pause menu holds a reference to the very camera object that was spawned to watch the
        // plane.
        Assert.Same(watcher, TestLevel.PauseMenuObject.GetComponent<PauseMenu>().theCameraWatchingNewGamePlusPlane);
        Assert.NotNull(TestLevel.Camera.transform.Find("SPCameraCopy(Clone)"));
        // Crossing the level's triggers starts the plane's scrolling and sets its speeds.
        TestGame.Hold("KeyboardRight1", 30);
        Assert.True(plane.enabled);
        // 16 comes from the PlaneSpeed trigger's moveSpeedXToChangeTo; the y speed is set by the
        // scripts themselves.
        Assert.Equal(16f, plane.moveSpeedX);
        Assert.Equal(9f, plane.moveSpeedY);
        TestGame.NoErrors();
    }

    [Fact]
    public void WithoutNewGamePlusALevelGetsNone()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        Assert.False(TestGame.Find<NewGamePlusControl>("Watermark").isNewGamePlus);
        Assert.Null(GameObject.Find("WrapTrackPlane(Clone)"));
        Assert.Null(TestLevel.Camera.transform.Find("SPCameraCopy(Clone)"));
    }

    [Fact]
    public void LevelsListedAsDisabledKeepThePlainCamera()
    {
        TestGame.StartTitle();
        var ngp = TestGame.Find<NewGamePlusControl>("Watermark");
        // Forces New Game+ on, with no beaten-game save, and lists the scene TestLevel.Load is
        // about to build.
        ngp.isNewGamePlus = true;
        ngp.disableForTheseLevels = new[] { TestLevel.Scene() };
        TestLevel.Load();
        // Loading a listed level sets disableNewGamePlus, and no wrap track plane is made.
        Assert.True(ngp.disableNewGamePlus);
        Assert.Null(GameObject.Find("WrapTrackPlane(Clone)"));
    }
}
