/*
 * Tests the title menu and its chapter select by tapping keys on a running game and then checking
 * the loaded scene, the PlayerPrefs save values and which menu panels are active. Tests that need
 * a particular save call TestGame.NewSave, then SaveProgress, and only then open the menu, so the
 * title starts with those values. The main entries used here are 0 play, 1 level select, 2 credits
 * and 3 quit.
 */
using UnityEngine;
using Xunit;

/// <summary>The title menu and the chapter select, driven by key presses.</summary>
public class TitleMenuTests
{
    static void LeaveLogo() => EngineHost.Tap("KeyboardEnter1", 20);

    /// <summary>
    /// Writes both save keys that the title reads and then restarts the game, so the menu starts
    /// with this level and chapter.
    /// </summary>
    static void SaveProgress(string level, int chapter)
    {
        PlayerPrefs.SetString("Level", level);
        PlayerPrefs.SetInt("CurrentChapter", chapter);
        TestGame.Restart();
    }

    [Fact]
    public void PlayOnANewSaveStartsTheIntroAndSavesIt()
    {
        TestGame.StartTitle();
        LeaveLogo();
        // With no saved level, Play loads the intro scene and also stores it as the saved level.
        EngineHost.Tap("KeyboardEnter1", 200);
        Assert.Equal("IntroBlackScreen", TestGame.Scene);
        Assert.Equal("IntroBlackScreen", PlayerPrefs.GetString("Level"));
        TestGame.NoErrors();
    }

    [Fact]
    public void PlayContinuesFromTheSavedLevel()
    {
        TestGame.NewSave();
        SaveProgress("World01Level02SECTR", 3);
        LeaveLogo();
        // Play resumes the stored level and leaves the stored chapter at 3.
        EngineHost.Tap("KeyboardEnter1", 200);
        Assert.Equal("World01Level02SECTR", TestGame.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentChapter"));
    }

    [Fact]
    public void QuitNeedsASecondConfirmation()
    {
        TestGame.StartTitle();
        LeaveLogo();
        EngineHost.Tap("KeyboardUp1", 5);          // 0 -> 3: quit
        EngineHost.Tap("KeyboardEnter1", 20);      // opens the quit panel
        Assert.True(GameObject.Find("HandleQuit").activeSelf);
        Assert.False(EngineHost.QuitRequested);
        // The first Enter only opens the quit panel. This second Enter confirms, and the test then
        // expects the goodbye text.
        EngineHost.Tap("KeyboardEnter1", 200);
        Assert.True(EngineHost.QuitRequested);
        Assert.Equal("GOODBYE", TestGame.Find<UnityEngine.UI.Text>("Goodbye").text);
    }

    [Fact]
    public void CreditsOpenAndCancelBackToTheEntries()
    {
        TestGame.StartTitle();
        LeaveLogo();
        EngineHost.Tap("KeyboardDown1", 5);
        EngineHost.Tap("KeyboardDown1", 5);       // 2: credits
        EngineHost.Tap("KeyboardEnter1", 10);
        Assert.True(GameObject.Find("HandleCredits").activeSelf);
        // Escape removes the credits panel and brings the entry icons back.
        EngineHost.Tap("KeyboardEsc1", 10);
        Assert.Null(GameObject.Find("HandleCredits"));
        Assert.True(GameObject.Find("HandleIcons").activeSelf);
    }

    /// <summary>
    /// Every chapter-select test starts with chapter 1 selected. Each Down moves one chapter.
    /// </summary>
    static void OpenChapterSelect()
    {
        LeaveLogo();
        EngineHost.Tap("KeyboardDown1", 5);       // 1: level select
        EngineHost.Tap("KeyboardEnter1", 10);
        Assert.True(GameObject.Find("HandleLevel").activeSelf);
    }

    [Fact]
    public void AnUnlockedChapterLoadsItsScene()
    {
        TestGame.NewSave();
        SaveProgress("World01Level03SECTR", 3);
        OpenChapterSelect();
        EngineHost.Tap("KeyboardDown1", 5);
        EngineHost.Tap("KeyboardDown1", 5);       // chapter 3
        // With chapter 3 unlocked, chapter 3 loads World01Level02SECTR, one level behind the
        // stored World01Level03SECTR.
        EngineHost.Tap("KeyboardEnter1", 200);
        Assert.Equal("World01Level02SECTR", TestGame.Scene);
        // A level picked in the chapter select does not overwrite the real progress.
        Assert.Equal("World01Level03SECTR", PlayerPrefs.GetString("Level"));
    }

    [Fact]
    public void TheSelectionStaysOnTheConfirmedChapterWhileItLoads()
    {
        TestGame.NewSave();
        SaveProgress("World01Level03SECTR", 3);
        OpenChapterSelect();
        EngineHost.Tap("KeyboardDown1", 5);       // chapter 2
        EngineHost.Tap("KeyboardEnter1", 5);
        // This Down comes after the Enter. If it moved the selection during the load, chapter 3's
        // scene would load instead of chapter 2's World01Level01SECTRTest02.
        EngineHost.Tap("KeyboardDown1", 200);
        Assert.Equal("World01Level01SECTRTest02", TestGame.Scene);
    }

    [Fact]
    public void ALockedChapterDoesNotLoad()
    {
        TestGame.NewSave();
        SaveProgress("World01Level01SECTRTest02", 2);
        OpenChapterSelect();
        EngineHost.Tap("KeyboardUp1", 5);         // wraps to chapter 10, still locked
        // Chapter 10 is past the stored chapter 2, so Enter keeps the title scene.
        EngineHost.Tap("KeyboardEnter1", 200);
        Assert.Equal(TitleScene.Name, TestGame.Scene);
        Assert.Equal("- ??? -", TestGame.Find<UnityEngine.UI.Text>("LevelText9").text);
    }

    [Fact]
    public void NewGamePlusToggleOnlyOnceTheGameIsBeaten()
    {
        TestGame.NewSave();
        // A beaten game turns the play label into NEW GAME+ and makes Q toggle the watermark's
        // flag. The first Q turns it off, so it starts on.
        PlayerPrefs.SetInt("BeatGame", 1);
        SaveProgress("CreditsGarroTo", 10);
        Assert.Equal("NEW GAME+", MainMenu.mainMenu.textPlay.text);
        OpenChapterSelect();
        var ngp = TestGame.Find<NewGamePlusControl>("Watermark");
        EngineHost.Tap("KeyboardQ1", 2);
        Assert.False(ngp.isNewGamePlus);
        EngineHost.Tap("KeyboardQ1", 2);
        Assert.True(ngp.isNewGamePlus);

        // After StartTitle, Q leaves the flag off and the play label reads PLAY GAME.
        TestGame.StartTitle();
        OpenChapterSelect();
        EngineHost.Tap("KeyboardQ1", 2);
        Assert.False(TestGame.Find<NewGamePlusControl>("Watermark").isNewGamePlus);
        Assert.Equal("PLAY GAME", MainMenu.mainMenu.textPlay.text);
    }
}
