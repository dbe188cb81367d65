/*
 * Checks running, jumping, walls, the screen lock and wrap, and the camera, and in a second class
 * the two pause menus, all through held or tapped keys on a test level. Positions are checked
 * against ranges and not exact values, because they come out of many physics frames. Each test
 * starts with StartTitle, so save state and GameControl counters such as totalScreenLocks and
 * totalScreenWraps begin fresh.
 */
using UnityEngine;
using Xunit;

/// <summary>Running and jumping, the screen lock and wrap, the camera.</summary>
public class PlayerTests
{
    /// <summary>
    /// Reads the position again on every access, so a value needed for a before-and-after
    /// comparison has to be copied into a local.
    /// </summary>
    static Vector3 PlayerAt => TestLevel.Player.transform.position;

    [Fact]
    public void ThePlayerStandsRunsJumpsAndLands()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        var physics = TestLevel.Player.GetComponent<PlayerPhysics>();
        Assert.True(physics.grounded);
        // The player is expected to rest at y 0.5, and it must land back at that height after the
        // jump.
        Assert.Equal(0.5f, PlayerAt.y, 2);

        TestGame.Hold("KeyboardRight1", 30);
        Assert.InRange(PlayerAt.x, 2f, 6f);
        // The release is measured as a difference from this copy, so the slide after letting go
        // must be under one unit.
        float x = PlayerAt.x;
        EngineHost.Step(30);
        Assert.InRange(PlayerAt.x - x, 0f, 1f);   // slows to a stop when released

        // The jump key is held for 10 frames. Five frames later the player must be airborne above
        // y 1.5, and after 80 more it must be grounded at 0.5.
        TestGame.Hold("KeyboardSpace1", 10);
        EngineHost.Step(5);
        Assert.False(physics.grounded);
        Assert.True(PlayerAt.y > 1.5f);
        EngineHost.Step(80);
        Assert.True(physics.grounded);
        Assert.Equal(0.5f, PlayerAt.y, 2);
        // On failure NoErrors lists each distinct exception type, its message and the first two
        // lines of its stack.
        TestGame.NoErrors();
    }

    [Fact]
    public void AWallStopsTheRun()
    {
        TestGame.StartTitle();
        // An extra box is placed at x 3 in the run's path. After 60 frames of holding right the
        // player must be stopped short of it, between 1.5 and 2.5, with movementStopped set.
        TestLevel.Load(extra: () => TestLevel.Ground(new Vector3(3, 1, 0), new Vector3(1, 3, 2)));
        TestGame.Hold("KeyboardRight1", 60);
        Assert.InRange(PlayerAt.x, 1.5f, 2.5f);
        Assert.True(TestLevel.Player.GetComponent<PlayerPhysics>().movementStopped);
    }

    [Fact]
    public void WithTheScreenLockedThePlayerWrapsToTheOppositeEdge()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        // The lock key is pressed and kept down; the lock must raise totalScreenLocks to exactly
        // 1.
        EngineHost.Press("KeyboardLeftCtrl1");
        EngineHost.Step(3);
        Assert.True(TestLevel.Player.GetComponent<PlayerMovement>().cameraFrozen);
        Assert.Equal(1, GameControl.control.totalScreenLocks);
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(120);
        // The camera (half width about 10.3 at this distance) stayed; the player left the right
        // edge and came in at the left one, still moving right.
        Assert.Equal(0f, TestLevel.Camera.transform.position.x, 1);
        // The player must come back in on the left half of the frozen view, from -10.3 to 0.
        Assert.InRange(PlayerAt.x, -10.3f, 0f);
        Assert.Equal(1, GameControl.control.totalScreenWraps);
        TestGame.NoErrors();
    }

    [Fact]
    public void AFakeWallOfTheMultiplayerKindLastsOnlyWhileTheScreenIsLocked()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        EngineHost.Press("KeyboardLeftCtrl1");
        EngineHost.Step(3);
        var wall = TestLevel.Make("FakeWall");
        // With singlePlayerWall false, the wall must survive the locked frames.
        wall.AddComponent<FakeWallCube>().singlePlayerWall = false;
        EngineHost.Step(3);
        Assert.True(wall != null);
        TestGame.NoErrors();
        // Releasing the lock key and then holding it again for three frames ends the lock, and the
        // wall must then be destroyed. Unity's overloaded == makes a destroyed object compare
        // equal to null, which is what these asserts read.
        EngineHost.Release("KeyboardLeftCtrl1");
        TestGame.Hold("KeyboardLeftCtrl1", 3);
        EngineHost.Step(2);
        Assert.True(wall == null);
    }

    [Fact]
    public void UnlockedTheCameraFollowsAndNothingWraps()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(120);
        // Unlocked, the camera trails the player by at most half a unit, keeps z at -10, and no
        // wrap is counted.
        Assert.InRange(PlayerAt.x, 13f, 20f);
        Assert.InRange(TestLevel.Camera.transform.position.x, PlayerAt.x - 0.5f, PlayerAt.x);
        Assert.Equal(-10f, TestLevel.Camera.transform.position.z, 2);
        Assert.Equal(0, GameControl.control.totalScreenWraps);

        // Letting go of the lock key unlocks the camera again.
        EngineHost.Release("KeyboardRight1");
        TestGame.Hold("KeyboardLeftCtrl1", 3);
        EngineHost.Step(2);
        Assert.False(TestLevel.Player.GetComponent<PlayerMovement>().cameraFrozen);
    }
}

/// <summary>The pause menu.</summary>
public class PauseTests
{
    /// <summary>
    /// The music object gets a PauseVolumeController. While paused its volume must drop to 0.5 and
    /// its pitch to 1/3, and both must return to 1 on resume, along with Time.timeScale.
    /// </summary>
    [Fact]
    public void PausingStopsTimeAndDucksTheMusicResumingRestoresThem()
    {
        TestGame.StartTitle();
        AudioSource music = null;
        TestLevel.Load(extra: () =>
        {
            var m = new GameObject("Music");
            music = m.AddComponent<AudioSource>();
            m.AddComponent<PauseVolumeController>();
        });
        var menu = TestLevel.PauseMenuObject.GetComponent<PauseMenu>();
        EngineHost.Tap("KeyboardEsc1", 60);
        Assert.True(menu.isPaused);
        Assert.Equal(0f, Time.timeScale);
        // GameObject.Find returns only active objects, so finding the menu already shows it is
        // shown.
        Assert.True(GameObject.Find("PauseMenu").activeSelf);
        Assert.Equal(0.5f, music.volume, 2);
        Assert.Equal(1f / 3, music.pitch, 2);

        EngineHost.Tap("KeyboardEsc1", 60);
        Assert.False(menu.isPaused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, music.volume, 2);
        Assert.Equal(1f, music.pitch, 2);
        TestGame.NoErrors();
    }

    [Fact]
    public void MainMenuFromPauseLoadsTheTitleAfterConfirming()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        EngineHost.Tap("KeyboardEsc1", 5);
        EngineHost.Tap("KeyboardRight1", 30);         // RESUME -> MAIN MENU
        Assert.Equal("MAIN MENU", GameObject.Find("IconText").GetComponent<UnityEngine.UI.Text>().text);
        EngineHost.Tap("KeyboardEnter1", 60);         // asks to confirm
        // After the first Enter the level must still be loaded while the menu asks for
        // confirmation.
        Assert.Equal(TestLevel.Scene(), TestGame.Scene);
        EngineHost.Tap("KeyboardEnter1", 120);
        Assert.Equal(TitleScene.Name, TestGame.Scene);
        // Back at the title, time must run again and only one InputMethodTracker may exist.
        Assert.Equal(1f, Time.timeScale);
        Assert.Single(Object.FindObjectsOfType<InputMethodTracker>());
    }

    [Fact]
    public void TheSecondPauseOfThePauseManagerStillReachesTheMenu()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            // The level's own PauseMenu is turned off, so only the PauseManager answers Esc. It is
            // added bare, and every speed and fade rate is set by hand to the values the tap
            // lengths below rely on.
            TestLevel.PauseMenuObject.SetActive(false);
            var p = TestLevel.Make("PauseManager").AddComponent<PauseManager>();
            p.thePauseAmbience = p.gameObject.AddComponent<AudioSource>();
            p.theMainMenuToGoTo = TitleScene.Name;
            p.menuIconScale = 1;
            p.iconMovementSpacing = 0.25f;
            p.optionsOpenMenuSpeed = p.quitOpenMenuSpeed = p.menuOpenMenuSpeed = 5000;
            p.resumeMoveSpeed = p.menuMoveSpeed = p.quitMoveSpeed = p.optionsMoveSpeed = 5000;
            p.greenBoxGrowSpeed = p.greenBoxHeightGrowSpeed = 20000;
            p.greenBoxAlphaFadeSpeed = p.darkenScreenAlphaFadeSpeed = 10;
        });
        var pause = TestGame.Find<PauseManager>("PauseManager");
        EngineHost.Tap("KeyboardEsc1", 30);
        EngineHost.Tap("KeyboardEnter1", 60);      // RESUME
        Assert.False(pause.paused);
        Assert.Equal(1f, Time.timeScale);
        EngineHost.Tap("KeyboardEsc1", 30);
        EngineHost.Tap("KeyboardUp1", 30);         // RESUME -> MENU
        // After Up from RESUME, selected reads 1, which is MENU; Enter on it must load the title.
        Assert.Equal(1f, pause.selected);
        EngineHost.Tap("KeyboardEnter1", 60);
        Assert.Equal(TitleScene.Name, TestGame.Scene);
    }
}
