/*
 * Builds the title scene in code and starts the game from it. Start registers Build under the
 * scene name and then loads that name. Build makes every object, adds components through With and
 * fills their linked fields inside With's callback, so each component is wired right after it is
 * added. Make, With and Texts are the small builders everything goes through, and TrackPlane and
 * CameraPrefab make the New Game+ prefabs. Chapters feeds both GameControl's chapter scenes and
 * the menus' fade lists, so one edit there changes all of them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Kino;

/// <summary>
/// What the title scene file would hold: its objects, their components and the inspector fields
/// that link them, each set as the scene sets it.
/// </summary>
public static class TitleScene
{
    /// <summary>
    /// The one name used both to register and load the scene and as Watermark.theMainMenuName, so
    /// the two always agree.
    /// </summary>
    public const string Name = "MainMenuTestScene01";

    /// <summary>The chapter scenes, in the order of LevelSelect's entries.</summary>
    public static readonly string[] Chapters =
    {
        "IntroBlackScreen", "World01Level01SECTRTest02", "World01Level02SECTR", "World01Level03SECTR", "World02Level01SECTR",
        "World03Level01SECTR", "World04Level01SECTR", "World04Level02SECTR", "ShrinkScreenEnding02", "CreditsGarroTo"
    };

    /// <summary>Registers the title scene and loads it, as the engine loads the first scene at start.</summary>
    public static void Start()
    {
        // Build is registered under Name before Start asks for that name, so the load can find the
        // builder.
        EngineHost.RegisterScene(Name, Build);
        EngineHost.Start(Name);
    }

    /// <summary>
    /// Parents with worldPositionStays false, so the child keeps its own local position. The active
    /// flag is applied after parenting, and components added later by With go onto an object
    /// already in that state.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds one component of type T and runs set on it straight away, so inspector-style fields are
    /// filled in the same call; with set null it only adds the component.
    /// </summary>
    static T With<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Makes count children of parent, each named name plus its index and holding one Text:
    /// Texts(canvas, "Headline", 2) gives Headline0 and Headline1.
    /// </summary>
    static Text[] Texts(Transform parent, string name, int count)
    {
        var texts = new Text[count];
        for (int i = 0; i < count; i++) texts[i] = With<Text>(Make(name + i, parent));
        return texts;
    }

    // Prefabs the Watermark links for New Game+: blank art, the components its scripts use.
    static GameObject TrackPlane(string name)
    {
        var plane = EngineHost.Prefab(name);
        With<MeshRenderer>(plane);
        With<MoveTextureWithPlayer>(plane);
        return plane;
    }

    static GameObject CameraPrefab(string name)
    {
        var cam = EngineHost.Prefab(name);
        With<Camera>(cam);
        // Matches SPCameraCopy and its four Split copies but not CameraWatchingPlane. So five
        // prefabs get a Vignetting and a NewGamePlusCameraControl, whose two glitch fields point
        // at two separate AnalogGlitch components on the same camera.
        if (name.StartsWith("SPCameraCopy"))
        {
            With<Vignetting>(cam);
            With<NewGamePlusCameraControl>(cam, c => { c.theScreenLockAnalogGlitch = With<AnalogGlitch>(cam); c.theDeathAnalogGlitch = With<AnalogGlitch>(cam); });
        }
        return cam;
    }

    public static void Build()
    {
        // GameControl is built first, with every chapter and New Game+ locked. Each chapterNNScene
        // is set from Chapters by index: chapter01Scene is IntroBlackScreen and chapter10Scene is
        // CreditsGarroTo.
        var persistent = Make("GameControl");
        With<GameControl>(persistent, g =>
        {
            g.simpleSave = true;
            g.chapter1IsLocked = g.chapter2IsLocked = g.chapter3IsLocked = g.chapter4IsLocked = g.chapter5IsLocked = true;
            g.chapter6IsLocked = g.chapter7IsLocked = g.chapter8IsLocked = g.chapter9IsLocked = g.chapter10IsLocked = true;
            g.newGamePlusIsLocked = true;
            g.chapter01Scene = Chapters[0]; g.chapter02Scene = Chapters[1]; g.chapter03Scene = Chapters[2];
            g.chapter04Scene = Chapters[3]; g.chapter05Scene = Chapters[4]; g.chapter06Scene = Chapters[5];
            g.chapter07Scene = Chapters[6]; g.chapter08Scene = Chapters[7]; g.chapter09Scene = Chapters[8];
            g.chapter10Scene = Chapters[9];
        });

        var watermark = Make("Watermark");
        With<NewGamePlusControl>(watermark, n =>
        {
            n.theWrapTrackPlane = TrackPlane("WrapTrackPlane");
            n.theWrapTrackPlaneSplit1 = TrackPlane("WrapTrackPlaneSplit1");
            n.theWrapTrackPlaneSplit2 = TrackPlane("WrapTrackPlaneSplit2");
            n.theWrapTrackPlaneSplit3 = TrackPlane("WrapTrackPlaneSplit3");
            n.theWrapTrackPlaneSplit4 = TrackPlane("WrapTrackPlaneSplit4");
            n.theWrapTrackCam = CameraPrefab("CameraWatchingPlane");
            // CameraPrefab only adds Vignetting to names starting with SPCameraCopy, so the
            // plane-watching camera gets its one here.
            With<Vignetting>(n.theWrapTrackCam);
            n.spCamCopy = CameraPrefab("SPCameraCopy");
            n.spCamCopySplit1 = CameraPrefab("SPCameraCopySplit1");
            n.spCamCopySplit2 = CameraPrefab("SPCameraCopySplit2");
            n.spCamCopySplit3 = CameraPrefab("SPCameraCopySplit3");
            n.spCamCopySplit4 = CameraPrefab("SPCameraCopySplit4");
        });
        With<Watermark>(watermark, w =>
        {
            w.theMainMenuName = Name;
            w.watermarkText = "";
            // Every dev and debug switch on the Watermark is turned off.
            w.disableDevTools = true;
            w.disableDeleteSave = true;
            w.disableChapterSelect = true;
            w.disableUnlockNewGamePlus = true;
            w.disableNoClip = true;
            w.disableDevJump = true;
            w.disableDevMusicMute = true;
        });
        With<FPSDisplay>(watermark);

        var tracker = Make("InputMethodTracker");
        With<DontDestroyThisOnLoad>(tracker);
        With<InputMethodTracker>(tracker);
        var saveAndLoad = Make("SaveAndLoadManager");
        With<DontDestroyThisOnLoad>(saveAndLoad);
        With<SaveAndLoadManager>(saveAndLoad);
        With<InputBroker>(Make("InputBroker"));

        var camera = Make("SPCamera1");
        // Tagged MainCamera, so Camera.main resolves to this camera.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        With<Camera>(camera);
        With<AudioListener>(camera);
        With<FadeInOutGUI>(camera);
        With<SunShafts>(camera);
        // The glitch, grayscale, vignette and noise effects sit on CameraPlane, a child of the
        // camera, and the grayscale one starts disabled. MainMenu and LevelSelect both get this
        // same object as cameraPlane.
        var plane = Make("CameraPlane", camera.transform);
        With<AnalogGlitch>(plane);
        With<GrayscaleEffect>(plane, g => g.enabled = false);
        With<Vignetting>(plane);
        With<NoiseAndGrain>(plane);

        var track = Make("WrapTrackPlane03(Clone)");
        With<MeshRenderer>(track);
        With<TextureScroll>(track);
        // Two looping music objects, each with a fader held back by dontStartFadeYet and set to
        // fade out at speed 0.5.
        foreach (var music in new[] { "level1_melodic", "ambience-summer-mainmenu" })
        {
            var m = Make(music);
            With<AudioSource>(m, a => a.loop = true);
            With<MusicAndSoundFadeIn>(m, f => { f.dontStartFadeYet = true; f.fadeOut = true; f.audioFadeOutSpeed = 0.5f; });
        }

        // Built inactive, as are the four menu handles other than HandleLogo and the Goodbye text
        // under HandleQuit.
        var noWrap = Make("NoWrapSound", null, false);
        With<AudioSource>(noWrap);
        var tvOff = Make("TurnOffTVAnimation", null, false);
        With<MeshRenderer>(tvOff);

        var menuObject = Make("MainMenu");
        var canvas = menuObject.transform;
        var logo = Make("Logo", canvas);
        With<Text>(logo, t => t.text = "LOGO");
        With<OnOffFlicker>(logo, f => { f.isMenuText = true; f.turningOn = true; f.turnOnDelay = 0.5f; f.speedZeroToHundred = 200; });
        var handleLogo = Make("HandleLogo", canvas);
        var handleIcons = Make("HandleIcons", canvas, false);
        var handleCredits = Make("HandleCredits", canvas, false);
        var handleLevel = Make("HandleLevel", canvas, false);
        var handleQuit = Make("HandleQuit", canvas, false);
        var goodbye = Make("Goodbye", handleQuit.transform, false);
        // Blink on HandleQuit is given Goodbye as its only child, with a 0.5 delay.
        With<Blink>(handleQuit, b => { b.children = new[] { goodbye }; b.Delay = 0.5f; });

        With<AudioSource>(menuObject, a => a.playOnAwake = false);
        With<MainMenu>(menuObject, m =>
        {
            m.cameraPlane = plane;
            m.logo = logo;
            m.handleLogo = handleLogo; m.handleIcons = handleIcons; m.handleCredits = handleCredits;
            m.handleLevel = handleLevel; m.handleQuit = handleQuit;
            m.watermark = watermark;
            m.noWrap = noWrap;
            m.theTurnOffTVAnimation = tvOff;
            m.textPlay = With<Text>(Make("TextPlay", handleIcons.transform));
            // playText and textPlay hold the same Text component, not two.
            m.playText = m.textPlay;
            m.levelText = With<Text>(Make("LevelText", handleIcons.transform));
            m.creditsText = With<Text>(Make("CreditsText", handleIcons.transform));
            m.quitText = With<Text>(Make("QuitText", handleIcons.transform));
            m.goodbyeText = With<Text>(goodbye);
            m.quitBG = With<Image>(handleQuit);
            m.border = With<Image>(Make("Border", canvas));
            m.headlineTexts = Texts(canvas, "Headline", 2);
            m.newGamePlusUnlockedText = Texts(canvas, "NewGamePlusUnlocked", 1);
            // Ten diamonds, one per entry of Chapters, built as Diamond0 to Diamond9 directly
            // under the menu object.
            m.levelDiamonds = new Image[10];
            for (int i = 0; i < 10; i++) m.levelDiamonds[i] = With<Image>(Make("Diamond" + i, canvas));
            m.fadeToWhiteTexture = new Texture2D(1, 1) { name = "FadeToWhite" };
            m.fadeToBlackTexture = new Texture2D(1, 1) { name = "FadeToBlack" };
            // Assigns the Chapters array itself, not a copy. MainMenu, LevelSelect and
            // TitleScene.Chapters therefore share one array, and a change made through any of them
            // shows in all.
            m.fadeToBlackLevels = Chapters;
        });

        With<AudioSource>(handleLevel, a => a.playOnAwake = false);
        With<LevelSelect>(handleLevel, l =>
        {
            l.cameraPlane = plane;
            l.noWrap = noWrap;
            l.bgImages = new Image[10];
            for (int i = 0; i < 10; i++) l.bgImages[i] = With<Image>(Make("LevelBG" + i, handleLevel.transform));
            l.levelTexts = Texts(handleLevel.transform, "LevelText", 10);
            // Thirteen screenshot sprites against ten background images and ten level texts; each
            // sprite is a fresh object with only a name set.
            l.screenshotSprites = new Sprite[13];
            for (int i = 0; i < 13; i++) l.screenshotSprites[i] = new Sprite { name = "Screenshot" + i };
            l.screenshot = With<Image>(Make("Screenshot", handleLevel.transform));
            l.channel = With<Text>(Make("Channel", handleLevel.transform));
            l.levelselectBG = With<Image>(Make("LevelSelectBG", handleLevel.transform));
            l.newGamePlusTogglePrompt = With<Text>(Make("NewGamePlusPrompt", handleLevel.transform));
            l.fadeToWhiteTexture = new Texture2D(1, 1) { name = "FadeToWhite" };
            l.fadeToBlackTexture = new Texture2D(1, 1) { name = "FadeToBlack" };
            l.fadeToBlackLevels = Chapters;
            l.staticAnimTimerBase = 0.1f;
        });

        var controls = Make("MainMenuControls");
        With<MainMenuControls>(controls, c =>
        {
            // A new game starts at Chapters[0], IntroBlackScreen, the same scene as
            // GameControl.chapter01Scene.
            c.levelToStartGameAt = Chapters[0];
            c.toggleOnWhenPressPlay = Make("PressPlayIcon", controls.transform);
            // The press-play icon is a child of the controls object, and its renderer starts
            // hidden.
            With<MeshRenderer>(c.toggleOnWhenPressPlay, r => r.enabled = false);
        });
    }
}
