using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TitleSingletonsSurviveALoadAndSecondCopiesGo()
    {
        TestGame.StartTitle();
        var control = GameControl.control;
        TestGame.SceneManagerLoad(TitleScene.Chapters[1]);
        foreach (var name in new[] { "GameControl", "Watermark", "InputMethodTracker", "SaveAndLoadManager", "InputBroker" })
            Assert.NotNull(GameObject.Find(name));
        Assert.Null(GameObject.Find("MainMenu"));

        // Back at the title, its scene brings new copies of the singletons; only the first ones stay.
        TestGame.SceneManagerLoad(TitleScene.Name);
        EngineHost.Step(2);
        Assert.Same(control, GameControl.control);
        Assert.Single(Object.FindObjectsOfType<GameControl>());
        Assert.Single(Object.FindObjectsOfType<Watermark>());
        Assert.Single(Object.FindObjectsOfType<InputBroker>());
        // A SaveAndLoadManager copy goes only once the kept one holds a saved level.
        Assert.Equal(2, Object.FindObjectsOfType<SaveAndLoadManager>().Length);
        GameObject.Find("SaveAndLoadManager").GetComponent<SaveAndLoadManager>().SaveCurrentSPLevel();
        TestGame.SceneManagerLoad(TitleScene.Name);
        EngineHost.Step(2);
        Assert.Equal(2, Object.FindObjectsOfType<SaveAndLoadManager>().Length);
        TestGame.NoErrors();
    }

    /// <summary>Starts the title on a fullscreen display of the given size.</summary>
    static void StartOnScreen(int width, int height)
    {
        TestGame.NewSave();
        EngineHost.Reset();
        Screen.width = width;
        Screen.height = height;
        Screen.fullScreen = true;
        TitleScene.Start();
        EngineHost.Step(2);
    }

    [Fact]
    public void AnUltrawideScreenGetsTheSixteenByNineSizeMadeForIt()
    {
        StartOnScreen(3440, 1440);
        Assert.Equal(1920, Screen.width);
        Assert.Equal(1080, Screen.height);
    }

    [Fact]
    public void ACommonSixteenByNineLaptopScreenKeepsItsSizeAndFullScreen()
    {
        StartOnScreen(1366, 768);
        Assert.Equal(1366, Screen.width);
        Assert.True(Screen.fullScreen);
    }
}
