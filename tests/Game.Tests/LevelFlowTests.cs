/*
 * Loads levels that end in a LevelEnd trigger and checks the scene that follows: directly, through
 * a transition scene, from a preload, or back in the hub. It then cycles attract mode from the
 * title and plays the end of the game. The hub tests build a HubManager, its camera and the
 * turning cube in code and steer them with taps of the keyboard keys. GameControl, PlayerPrefs and
 * objects kept with DontDestroyOnLoad carry state from one scene to the next, so several
 * assertions read them after a load.
 */
using UnityEngine;
using Xunit;

/// <summary>Level ends, transitions, preloading, the hub, attract mode and the game's end.</summary>
public class LevelFlowTests
{
    /// <summary>
    /// Builds a level end trigger at x 4 with a LevelManager beside it; the player running right
    /// reaches it within the 60 held frames the tests use.
    /// </summary>
    static LevelEnd EndTrigger(string next, string transition = "None", bool keep = false)
    {
        new GameObject("LevelManager").AddComponent<LevelManager>();
        var end = TestLevel.Box("LevelEndSP", new Vector3(4, 0.5f, 0), new Vector3(1, 2, 2), null, true);
        // keep adds DontDestroyThisOnLoad; even so the transition test finds the trigger gone
        // after ten frames.
        if (keep) end.AddComponent<DontDestroyThisOnLoad>();
        var levelEnd = end.AddComponent<LevelEnd>();
        levelEnd.levelEndPlayerNum = -2;
        levelEnd.levelToSwitchTo = next;
        levelEnd.transitionScene = transition;
        levelEnd.transitionSceneTimer = 2f;
        return levelEnd;
    }

    [Fact]
    public void TheLevelEndLoadsTheNextLevelAndItIsSaved()
    {
        TestGame.StartTitle();
        TestLevel.Load("World01Level02SECTR", () => EndTrigger("World01Level03SECTR"));
        TestGame.Hold("KeyboardRight1", 60);
        Assert.Equal("World01Level03SECTR", TestGame.Scene);
        // The level reached is saved under the PlayerPrefs key Level.
        Assert.Equal("World01Level03SECTR", PlayerPrefs.GetString("Level"));
        TestGame.NoErrors();
    }

    [Fact]
    public void ATransitionSceneWaitsThenLoadsTheDestination()
    {
        TestGame.StartTitle();
        // The transition scene holds only a GoToLevelAfterXTime object.
        EngineHost.RegisterScene("Transition01", () => new GameObject("Transition").AddComponent<GoToLevelAfterXTime>());
        TestLevel.Load("World01Level02SECTR", () => EndTrigger("World01Level03SECTR", "Transition01", keep: true));
        TestGame.Hold("KeyboardRight1", 60);
        Assert.Equal("Transition01", TestGame.Scene);
        EngineHost.Step(10);
        // Ten frames in, the 2-second transition timer has not run out.
        Assert.Equal("Transition01", TestGame.Scene);
        Assert.Null(GameObject.Find("LevelEndSP"));
        EngineHost.Step(100);
        // After 100 more frames the timer has run out and the destination loads.
        Assert.Equal("World01Level03SECTR", TestGame.Scene);
    }

    [Fact]
    public void APreloadedLevelWaitsForTheLevelEnd()
    {
        TestGame.StartTitle();
        TestLevel.Load("World01Level02SECTR", () =>
        {
            EndTrigger("World01Level03SECTR");
            new GameObject("PreLoadManager").AddComponent<PreLoadManager>().levelToPreLoad = "World01Level03SECTR";
        });
        EngineHost.Step(60);
        Assert.Equal("World01Level02SECTR", TestGame.Scene);
        // The preload is still held back, not finished, while the player has not reached the end.
        Assert.False(TestGame.Find<PreLoadManager>("PreLoadManager").theAsync.isDone);
        TestGame.Hold("KeyboardRight1", 60);
        Assert.Equal("World01Level03SECTR", TestGame.Scene);
    }

    [Fact]
    public void TheEndOfAWorldMarksItDoneInTheHubAndTheHubKeyReturns()
    {
        TestGame.StartTitle();
        var hubObject = new GameObject("HubManager");
        // Kept across loads so the same hub sees both the world end and the return.
        Object.DontDestroyOnLoad(hubObject);
        var hub = hubObject.AddComponent<HubManager>();
        hub.hubLevel = "CubeHub01";
        hub.selection = 2;
        hub.currentWorld = 2;
        TestLevel.Load("World02Level02SECTR", () => EndTrigger("World02Level03SECTR").endOfWorld = true);
        Assert.True(hub.enabled);
        TestGame.Hold("KeyboardRight1", 60);
        Assert.Equal("World02Level03SECTR", TestGame.Scene);
        Assert.True(hub.doneWithWorld2);
        Assert.Equal(1, hub.world2Level);
        // The end of world 2 marks it done, sets world2Level to 1 and flags the world achievement.
        Assert.True(GlobalControls.UnlockWorldAchievement);

        EngineHost.Tap("KeyboardBackspace1", 2);
        Assert.Equal("CubeHub01", TestGame.Scene);
        // The hub remembers the level left in world 2.
        Assert.Equal("World02Level03SECTR", hub.savedLevelWorld2);
        // In the hub itself the key does nothing.
        EngineHost.Tap("KeyboardBackspace1", 2);
        Assert.Equal("CubeHub01", TestGame.Scene);
    }

    [Fact]
    public void AttractModeCyclesItsLevelsAndReturnsToTheTitle()
    {
        TestGame.StartTitle();
        var attract = new GameObject("AttractMode");
        Object.DontDestroyOnLoad(attract);
        var control = attract.AddComponent<AttractModeControl>();
        // Timer bases of 1 make each wait short: 60 frames reach the first attract level, and 55
        // more the next.
        control.goToAttractModeTimerBase = 1;
        control.attractLevelTimerBase = 1;
        control.attractLevels = new[] { "AttractA", "AttractB" };
        EngineHost.Step(60);
        Assert.Equal("AttractA", TestGame.Scene);
        EngineHost.Step(55);
        Assert.Equal("AttractB", TestGame.Scene);
        EngineHost.Step(55);
        // After the last level the cycle returns to the title, then starts over at AttractA.
        Assert.Equal(TitleScene.Name, TestGame.Scene);

        // Any key in an attract level goes back at once.
        EngineHost.Step(55);
        Assert.Equal("AttractA", TestGame.Scene);
        EngineHost.Tap("KeyboardSpace1", 1);
        Assert.Equal(TitleScene.Name, TestGame.Scene);
    }

    [Fact]
    public void TheEndOfTheGameMarksItBeatenThenQuitsOrRestarts()
    {
        TestGame.StartTitle();
        TestGame.SceneManagerLoad("TrackPlayerZoomOut");
        TestGame.Level("CreditsEnd", () => new GameObject("End").AddComponent<EndGame>().delay = 0.5f);
        // Entering the credits records the beaten game in GameControl and in PlayerPrefs.
        Assert.Equal(1, GameControl.control.beatGame);
        Assert.Equal(1, PlayerPrefs.GetInt("BeatGame"));
        EngineHost.Step(40);
        // After the 0.5 s delay, with restartGame unset, EndGame asks to quit.
        Assert.True(EngineHost.QuitRequested);

        TestGame.Restart();
        // A beaten game relabels the play button NEW GAME+ after the restart.
        Assert.Equal("NEW GAME+", MainMenu.mainMenu.textPlay.text);
        TestGame.Level("CreditsEnd", () => { var e = new GameObject("End").AddComponent<EndGame>(); e.delay = 0.5f; e.restartGame = true; });
        EngineHost.Step(40);
        Assert.Equal(TitleScene.Name, TestGame.Scene);
        // With restartGame set, the same end goes to the title instead of quitting.
        Assert.False(EngineHost.QuitRequested);
    }
}

/// <summary>The hub's cube and cameras.</summary>
public class HubTests
{
    /// <summary>
    /// A hub past its intro with the given world selected.
    /// </summary>
    static HubManager Hub(int selection)
    {
        var hub = new GameObject("HubManager").AddComponent<HubManager>();
        hub.selection = selection;
        hub.doneWithHubIntro = true;
        return hub;
    }

    static GameObject Scenery(string name)
    {
        var s = new GameObject(name);
        s.AddComponent<MeshRenderer>();
        // Scenery objects need only a renderer and a FadeInOut that the cube can fade in and out.
        s.AddComponent<FadeInOut>().justUseCurrentShader = true;
        return s;
    }

    /// <summary>The hub's camera "Camera" with its control, and the cube turning to the worlds.</summary>
    static HubCameraControl HubCamera()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        var hubCamera = camera.AddComponent<HubCameraControl>();
        var cube = new GameObject("HubCube").AddComponent<HubCubeRotate>();
        TestLevel.LinkAssets(cube, 3, "theHubManager", "theHubCamera", "world1Sound", "world2Sound", "world3Sound", "world4Sound",
            "theControllerJumpIcon", "theKeyboardJumpIcon");
        foreach (var arrow in new[] { cube.leftArrow, cube.rightArrow })
        {
            var holder = TestLevel.Make(arrow.name + "Holder");
            holder.AddComponent<LerpMove>();
            // Each arrow moves into a holder with a LerpMove, keeping its local position.
            arrow.transform.SetParent(holder.transform, false);
        }
        cube.theHubCamera = camera;
        hubCamera.theHubCube = cube.gameObject;
        // Only worlds 1 and 2 get scenery, one tree each.
        cube.world1Scenery = new[] { Scenery("World1Tree") };
        cube.world2Scenery = new[] { Scenery("World2Tree") };
        return hubCamera;
    }

    [Fact]
    public void TheCubeShowsTheSelectedWorldAndFadesItOutForTheLoadAnimation()
    {
        TestGame.StartTitle();
        HubCameraControl hubCamera = null;
        TestGame.Level("CubeHub01", () =>
        {
            var hub = Hub(2);
            hub.doneWithWorld1 = true;
            hub.doneWithWorld2 = true;
            hubCamera = HubCamera();
            hubCamera.loadLevelAnimationTime = 10;
        });
        EngineHost.Step(2);
        var hubManager = TestGame.Find<HubManager>("HubManager");
        Assert.False(hubManager.world3Locked);
        // Finishing worlds 1 and 2 unlocks worlds 3 and 4.
        Assert.False(hubManager.world4Locked);
        Assert.True(TestGame.Find<FadeInOut>("World2Tree").fadeIn);
        // Only the selected world's scenery fades in.
        Assert.False(TestGame.Find<FadeInOut>("World1Tree").fadeIn);

        hubCamera.doLoadLevelAnimation = true;
        EngineHost.Step(1);
        // Starting the load animation fades the selected scenery out on the next frame.
        Assert.False(TestGame.Find<FadeInOut>("World2Tree").fadeIn);
        TestGame.NoErrors();
    }

    [Fact]
    public void RightThenConfirmEntersWorldTwoALockedWorldIsRefused()
    {
        TestGame.StartTitle();
        HubCameraControl hubCamera = null;
        TestGame.Level("CubeHub01", () =>
        {
            var hub = Hub(0);
            hub.world4Locked = true;
            hub.gameObject.AddComponent<DontDestroyThisOnLoad>();
            hub.theStartLevelIcon = EngineHost.Prefab("StartLevelIcon");
            hubCamera = HubCamera();
            hubCamera.world2FirstLevel = "World02Level01";
            hubCamera.loadLevelAnimationTime = 0.5f;
        });
        // Registers the first level of world 2 so the hub can load it.
        TestLevel.Register("World02Level01");
        var hubManager = TestGame.Find<HubManager>("HubManager");
        EngineHost.Tap("KeyboardLeft1", 10);        // world 1 -> world 4, which is locked
        Assert.Equal(4, hubManager.selection);
        EngineHost.Tap("KeyboardEnter1", 40);
        // A locked world refuses the confirm: no animation and no load.
        Assert.False(hubCamera.doLoadLevelAnimation);
        Assert.Equal("CubeHub01", TestGame.Scene);

        EngineHost.Tap("KeyboardRight1", 10);       // 4 -> 1
        EngineHost.Tap("KeyboardRight1", 10);       // 1 -> 2
        Assert.Equal(2, hubManager.selection);
        EngineHost.Tap("KeyboardEnter1", 10);
        // The load waits for the 0.5 s animation; the scene is still the hub right after
        // confirming.
        Assert.True(hubCamera.doLoadLevelAnimation);
        Assert.Equal("CubeHub01", TestGame.Scene);
        EngineHost.Step(30);
        Assert.Equal("World02Level01", TestGame.Scene);
        Assert.Equal(2, hubManager.currentWorld);
        // The new level's camera gets a StartLevelIcon instance as a child.
        Assert.NotNull(TestLevel.Camera.transform.Find("StartLevelIcon(Clone)"));
        TestGame.NoErrors();
    }

    [Fact]
    public void ADestroyTriggerCanHandTheViewToTheOtherHubCamera()
    {
        TestGame.StartTitle();
        Camera first = null, second = null;
        TestLevel.Load("CubeHub01", () =>
        {
            Hub(1);
            var hubCamera = HubCamera();
            first = hubCamera.GetComponent<Camera>();
            var b = new GameObject("Camera2");
            second = b.AddComponent<Camera>();
            second.enabled = false;
            hubCamera.theOtherCamera = b;
            var trigger = TestLevel.Trigger("Gate", 2).AddComponent<DestroyObjectTrigger>();
            trigger.objectToDestroy = TestLevel.Box("Wall", new Vector3(8, 1, 0), Vector3.one);
            trigger.swapCameras = true;
        });
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(20);
        Assert.Null(GameObject.Find("Wall"));
        Assert.False(first.enabled);
        // swapCameras disables the hub camera and enables theOtherCamera as the wall is destroyed.
        Assert.True(second.enabled);
    }
}
