/*
 * Tests saving progress through PlayerPrefs: Level, CurrentChapter, BeatGame and SPLevel. Entering
 * a scene that holds PlayerValuesToSave writes the scene name and its chapter. Restart keeps the
 * same prefs file and rebuilds GameControl, which turns the saved values into chapter locks, the
 * saved level and the menu's flags. The tests cover these rules: chapter 10 counts only after
 * TrackPlayerZoomOut has been loaded; DeleteSave and dontSave reset to IntroBlackScreen and
 * chapter 0; a level reached from level select does not overwrite; SaveAndLoadManager stores
 * SPLevel.
 */
using UnityEngine;
using Xunit;

/// <summary>Progress saved through GameControl and PlayerValuesToSave, loaded on the next run.</summary>
public class SaveLoadTests
{
    /// <summary>
    /// Each call builds a scene that holds only a PlayerValuesToSave with the given chapter, so
    /// loading the scene is what saves.
    /// </summary>
    static void EnterChapterLevel(string scene, int chapter) =>
        TestGame.Level(scene, () => new GameObject("SaveSpot").AddComponent<PlayerValuesToSave>().theCurrentChapter = chapter);

    [Fact]
    public void ALevelsChapterIsSavedAndUnlocksItOnTheNextRun()
    {
        TestGame.StartTitle();
        EnterChapterLevel("World01Level02SECTR", 3);
        Assert.Equal("World01Level02SECTR", PlayerPrefs.GetString("Level"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentChapter"));

        // Restart does not call NewSave, so the next run reads the same PlayerPrefs file.
        TestGame.Restart();
        var control = GameControl.control;
        Assert.Equal("World01Level02SECTR", control.savedLevel);
        // Saving chapter 3 unlocks chapters up to 3, leaves chapter 4 locked and opens Continue.
        // The menu's flags agree with this.
        Assert.False(control.chapter3IsLocked);
        Assert.True(control.chapter4IsLocked);
        Assert.False(control.continueIsLocked);
        Assert.True(TestGame.Find<MainMenuControls>("MainMenuControls").chapter04Locked);
        Assert.False(TestGame.Find<MainMenuControls>("MainMenuControls").chapter03Locked);
    }

    [Fact]
    public void TheFinalChapterIsOnlyTakenAfterTheFinalLevel()
    {
        TestGame.StartTitle();
        EnterChapterLevel("World01Level02SECTR", 3);
        // Reaching the credits scene directly with chapter 10 changes nothing: the saved chapter
        // stays 3 and New Game+ stays locked.
        EnterChapterLevel("CreditsGarroTo", 10);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentChapter"));
        Assert.True(GameControl.control.newGamePlusIsLocked);

        // Once TrackPlayerZoomOut has been loaded, the same chapter-10 entry unlocks New Game+.
        TestGame.SceneManagerLoad("TrackPlayerZoomOut");
        EnterChapterLevel("CreditsGarroTo", 10);
        Assert.False(GameControl.control.newGamePlusIsLocked);

        // Chapter 10 is a finished run: the next run starts over at the intro.
        TestGame.Restart();
        Assert.Equal(0, GameControl.control.currentChapter);
        Assert.Equal("IntroBlackScreen", PlayerPrefs.GetString("Level"));
    }

    [Fact]
    public void AGameBeatenAndLeftOnTheCreditsKeepsItsProgressOnTheNextRun()
    {
        TestGame.NewSave();
        // A save that was left on a credits scene with chapter 10 and the game beaten.
        PlayerPrefs.SetString("Level", "CreditsLudoLand");
        PlayerPrefs.SetInt("CurrentChapter", 10);
        PlayerPrefs.SetInt("BeatGame", 1);
        TestGame.Restart();
        Assert.Equal(1, PlayerPrefs.GetInt("BeatGame"));
        // The next run moves the saved level to World01Level01SECTRTest02 and keeps BeatGame and
        // the unlocked New Game+.
        Assert.Equal("World01Level01SECTRTest02", PlayerPrefs.GetString("Level"));
        Assert.False(GameControl.control.newGamePlusIsLocked);
    }

    [Fact]
    public void DeleteSaveResetsEveryKey()
    {
        TestGame.StartTitle();
        EnterChapterLevel("World02Level01SECTR", 5);
        // DeleteSave resets both PlayerPrefs and GameControl's saved level, and locks New Game+
        // again.
        GameControl.control.DeleteSave();
        Assert.Equal("IntroBlackScreen", PlayerPrefs.GetString("Level"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentChapter"));
        Assert.Equal("IntroBlackScreen", GameControl.control.savedLevel);
        Assert.True(GameControl.control.newGamePlusIsLocked);
    }

    [Fact]
    public void DontSaveWipesTheSaveOnEveryLoad()
    {
        TestGame.StartTitle();
        EnterChapterLevel("World01Level02SECTR", 3);
        // dontSave is set after one real save. The next load then wipes that save, instead of
        // writing chapter 5.
        GameControl.control.dontSave = true;
        EnterChapterLevel("World02Level01SECTR", 5);
        Assert.Equal("IntroBlackScreen", PlayerPrefs.GetString("Level"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentChapter"));
    }

    [Fact]
    public void ALevelReachedFromLevelSelectDoesNotOverwriteProgress()
    {
        TestGame.StartTitle();
        EnterChapterLevel("World01Level03SECTR", 4);
        // Set between the two loads, so only the second entry comes from level select, and the
        // chapter 4 save survives it.
        MainMenu.mainMenu.LoadedfromLevelSelect = true;
        EnterChapterLevel("World01Level02SECTR", 3);
        Assert.Equal("World01Level03SECTR", PlayerPrefs.GetString("Level"));
        Assert.Equal(4, PlayerPrefs.GetInt("CurrentChapter"));
    }

    [Fact]
    public void SaveAndLoadManagerKeepsTheSinglePlayerLevel()
    {
        TestGame.StartTitle();
        TestGame.SceneManagerLoad("World03Level01SECTR");
        var manager = TestGame.Find<SaveAndLoadManager>("SaveAndLoadManager");
        // Stores the active scene's name both under SPLevel and in spSavedLevel.
        manager.SaveCurrentSPLevel();
        Assert.Equal("World03Level01SECTR", PlayerPrefs.GetString("SPLevel"));
        Assert.Equal("World03Level01SECTR", manager.spSavedLevel);
    }
}
