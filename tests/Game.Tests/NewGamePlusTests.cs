using UnityEngine;
using Xunit;

/// <summary>Job 8: New Game+ once the game is beaten.</summary>
public class NewGamePlusTests
{
    [Fact]
    public void ABeatenGameStartsNewGamePlusAndEachLevelGetsItsWrapTrack()
    {
        TestGame.NewSave();
        PlayerPrefs.SetInt("BeatGame", 1);
        PlayerPrefs.SetString("Level", "World01Level01SECTRTest02");
        TestGame.Restart();
        TestLevel.Register("World01Level01SECTRTest02");
        Assert.Equal("NEW GAME+", MainMenu.mainMenu.textPlay.text);
        EngineHost.Tap("KeyboardEnter1", 20);
        EngineHost.Tap("KeyboardEnter1", 20);
        var ngp = TestGame.Find<NewGamePlusControl>("Watermark");
        Assert.True(ngp.isNewGamePlus);
        EngineHost.Step(200);
        Assert.Equal("World01Level01SECTRTest02", TestGame.Scene);
        Assert.NotNull(GameObject.Find("WrapTrackPlane03(Clone)"));
        var watcher = GameObject.Find("CameraWatchingPlane(Clone)");
        Assert.NotNull(watcher);
        Assert.Same(watcher, TestLevel.PauseMenuObject.GetComponent<PauseMenu>().theCameraWatchingNewGamePlusPlane);
        Assert.NotNull(TestLevel.Camera.transform.Find("SPCameraCopy(Clone)"));
        TestGame.NoErrors();
    }

    [Fact]
    public void WithoutNewGamePlusALevelGetsNone()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        Assert.False(TestGame.Find<NewGamePlusControl>("Watermark").isNewGamePlus);
        Assert.Null(GameObject.Find("WrapTrackPlane03(Clone)"));
        Assert.Null(TestLevel.Camera.transform.Find("SPCameraCopy(Clone)"));
    }

    [Fact]
    public void LevelsListedAsDisabledKeepThePlainCamera()
    {
        TestGame.StartTitle();
        var ngp = TestGame.Find<NewGamePlusControl>("Watermark");
        ngp.isNewGamePlus = true;
        ngp.disableForTheseLevels = new[] { TestLevel.Scene() };
        TestLevel.Load();
        Assert.True(ngp.disableNewGamePlus);
        Assert.Null(GameObject.Find("WrapTrackPlane03(Clone)"));
    }
}
