/*
 * Builds test levels by registering scene-build callbacks with EngineHost. Ground, BuildCamera and
 * BuildPlayer create the objects, Link wires the camera and player scripts to each other, and
 * LinkAssets fills the remaining unset fields by reflection. The static fields Player, Camera,
 * Detector and PauseMenuObject hold the objects of the latest build, and every build replaces
 * them. Link needs both the camera and the player to exist already, and extra runs after Link, so
 * it can move the player or add objects that find it wired. Load and LoadSplit register, load and
 * then step 30 frames so scripts settle before a test asserts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Kino;

/// <summary>
/// A small level as a level's scene file would hold it: the player SPPlayer1 with its scripts and
/// child sprites, the camera SPCamera1 following it with its OnCamDetector and pause menu, and
/// ground boxes tagged Ground on the ground layer.
/// </summary>
static class TestLevel
{
    /// <summary>
    /// Ground and platforms go on layer 8. The player's PlayerPhysics masks collisions with 1
    /// &lt;&lt; 8 = 256.
    /// </summary>
    public const int GroundLayer = 8;
    /// <summary>
    /// Replaced by every build. In a split level, Camera, Detector and PauseMenuObject end up as
    /// SPSplitCamera1's objects, because that camera is built last.
    /// </summary>
    public static GameObject Player, Camera, Detector, PauseMenuObject;

    /// <summary>
    /// The same scene name that Load uses by default, so tests can name the level before loading
    /// it.
    /// </summary>
    public static string Scene() => "World01Level02SECTR";

    /// <summary>
    /// SetParent with false keeps the new object's local position, rotation and scale, so a child
    /// starts at its parent's origin.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Every box gets a MeshRenderer and a BoxCollider. The layer defaults to 0 unless the caller
    /// passes GroundLayer.
    /// </summary>
    public static GameObject Box(string name, Vector3 position, Vector3 size, string tag = null, bool trigger = false, int layer = 0)
    {
        var go = Make(name, null, tag);
        go.layer = layer;
        go.transform.position = position;
        go.transform.localScale = size;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        go.AddComponent<MeshRenderer>();
        return go;
    }

    /// <summary>A trigger box across the player's path at x, crossed by walking right from the start.</summary>
    public static GameObject Trigger(string name, float x, string tag = null) => Box(name, new Vector3(x, 0.5f, 0), new Vector3(0.5f, 2, 2), tag, true);

    /// <summary>
    /// Every ground box gets a renderer child and a trigger child tagged NoUnlockCamZone. Its
    /// GroundEdgeControl has its unset asset fields filled.
    /// </summary>
    public static GameObject Ground(Vector3 position, Vector3 size)
    {
        var ground = Box("Ground", position, size, "Ground", false, GroundLayer);
        Make("GroundVisuals", ground.transform).AddComponent<MeshRenderer>();
        var zone = Make("NoUnlockCamZone", ground.transform, "NoUnlockCamZone");
        zone.AddComponent<BoxCollider>().isTrigger = true;
        LinkAssets(ground.AddComponent<GroundEdgeControl>());
        return ground;
    }

    /// <summary>A blank stand-in for a prefab or art asset that the inspector would link: inactive, with the parts effects use.</summary>
    public static GameObject Prefab(string name)
    {
        // EngineHost makes the object; each effect part is then added, so a script that reads any
        // of them finds one.
        var go = EngineHost.Prefab(name);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<ParticleSystem>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Light>();
        go.AddComponent<TextMesh>();
        go.AddComponent<StopParticleAfterXSeconds>();
        return go;
    }

    /// <summary>Links every unset GameObject, Material[], Texture2D and pool field of a script to blank assets, but those named in keep.</summary>
    public static void LinkAssets(Component c, int poolSize = 3, params string[] keep)
    {
        // Walks the component's public fields. A matching field that is unset or empty gets a
        // blank asset: a prefab for a GameObject; a named material or a 1×1 texture; two textures
        // or four materials (name plus 0 to 3) for an array; a null-filled array of poolSize for a
        // GameObject[] whose name starts with pooled; a new component on the same object for a
        // camera-effect type from the AnalogGlitch assembly; and a prefab's AudioSource, alone or
        // in a one-element array.
        foreach (var f in c.GetType().GetFields())
        {
            // Names in keep are skipped even when unset, so callers can leave fields null or keep
            // the ones they set by hand.
            if (Array.IndexOf(keep, f.Name) >= 0) continue;
            object v = f.GetValue(c);
            // Casting to GameObject makes == use Unity's equality, so a destroyed object also
            // counts as unset.
            if (f.FieldType == typeof(GameObject) && (GameObject)v == null) f.SetValue(c, Prefab(f.Name));
            else if (f.FieldType == typeof(Material) && v == null) f.SetValue(c, new Material((Shader)null) { name = f.Name });
            else if (f.FieldType == typeof(Texture2D) && v == null) f.SetValue(c, new Texture2D(1, 1) { name = f.Name });
            else if (f.FieldType == typeof(Texture2D[]) && ((Array)v).Length == 0) f.SetValue(c, new[] { new Texture2D(1, 1), new Texture2D(1, 1) });
            else if (f.FieldType == typeof(Material[]) && ((Array)v).Length == 0)
                f.SetValue(c, new[] { new Material((Shader)null) { name = f.Name + "0" }, new Material((Shader)null) { name = f.Name + "1" }, new Material((Shader)null) { name = f.Name + "2" }, new Material((Shader)null) { name = f.Name + "3" } });
            else if (f.FieldType == typeof(GameObject[]) && ((Array)v).Length == 0 && f.Name.StartsWith("pooled")) f.SetValue(c, new GameObject[poolSize]);
            else if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(AnalogGlitch).Assembly && (UnityEngine.Object)v == null)
                f.SetValue(c, c.gameObject.AddComponent(f.FieldType));   // a camera effect the script drives
            else if (f.FieldType == typeof(AudioSource) && v == null) f.SetValue(c, Prefab(f.Name).GetComponent<AudioSource>());
            else if (f.FieldType == typeof(AudioSource[]) && ((Array)v).Length == 0) f.SetValue(c, new[] { Prefab(f.Name).GetComponent<AudioSource>() });
        }
    }

    /// <summary>Registers a level with the player standing at the origin on a wide ground box; extra adds the level's own objects.</summary>
    public static void Register(string scene, Action extra = null) =>
        EngineHost.RegisterScene(scene, () =>
        {
            // Builds in order: ground, camera, player, Link, then extra. The player starts at y
            // 0.5 on a ground box whose top is at y -0.5, half a unit of skin away.
            Ground(new Vector3(0, -1.5f, 0), new Vector3(40, 2, 2));
            BuildCamera("SPCamera1", new Vector3(0, 0, -10), new Rect(0, 0, 1, 1), 0);
            BuildPlayer();
            Link();
            extra?.Invoke();
        });

    /// <summary>
    /// Set only by LoadSplit; single-camera builds leave them as they were.
    /// </summary>
    public static GameObject SplitCamera1, SplitCamera2;

    /// <summary>A vertically split level: SPSplitCamera1 on the left half around x 0, SPSplitCamera2 on the right half around x 30.</summary>
    public static void LoadSplit(string scene = "World03Level02SECTR", Action extra = null)
    {
        // SPSplitCamera2 is built and linked first, so the later SPSplitCamera1 leaves the static
        // fields, and the wrap's theCamera, on the left-hand camera.
        EngineHost.RegisterScene(scene, () =>
        {
            Ground(new Vector3(0, -1.5f, 0), new Vector3(40, 2, 2));
            Ground(new Vector3(30, -1.5f, 0), new Vector3(20, 2, 2));
            // The right half of the screen, watching the second ground at x 30, with detector ID
            // 2.
            SplitCamera2 = BuildCamera("SPSplitCamera2", new Vector3(30, 0.5f, -10), new Rect(0.5f, 0, 0.5f, 1), 2);
            SplitCamera1 = BuildCamera("SPSplitCamera1", new Vector3(0, 0.5f, -10), new Rect(0, 0, 0.5f, 1), 1);
            BuildPlayer();
            Link(SplitCamera2);
            Link(SplitCamera1);
            var wrap = Player.GetComponent<SinglePlayerWrap>();
            wrap.SPSplitScreen = true;
            wrap.theSplitCam01 = wrap.thePrimarySplitCam = SplitCamera1;
            wrap.theSplitCam02 = SplitCamera2;
            // A large check buffer, the same value Link gives teleportCheckBuffer.
            wrap.splitScreenCheckBuffer = 100;
            wrap.inCam01 = true;
            // Only SPSplitCamera1 follows the player at the start; camera 2 stays over its own
            // ground.
            SplitCamera2.GetComponent<SPCameraFollowObject>().cameraFollowing = false;
            foreach (var cam in new[] { SplitCamera1, SplitCamera2 })
            {
                var follow = cam.GetComponent<SPCameraFollowObject>();
                follow.theCam1 = SplitCamera1;
                follow.theCam2 = SplitCamera2;
            }
            extra?.Invoke();
        });
        TestGame.SceneManagerLoad(scene);
        EngineHost.Step(30);
    }

    /// <summary>Registers the level and loads it.</summary>
    public static void Load(string scene = "World01Level02SECTR", Action extra = null)
    {
        // Registers the scene anew on every call, so each test's extra replaces the last test's
        // build for the same scene name.
        Register(scene, extra);
        TestGame.SceneManagerLoad(scene);
        EngineHost.Step(30);
    }

    /// <summary>A collectible as its prefab holds it: particles, icon, a light that lingers, a rigidbody.</summary>
    public static GameObject Collectible(Vector3 position, int number, bool prefab = false)
    {
        // With prefab set, the collectible comes from EngineHost.Prefab instead of being a plain
        // scene object.
        var c = prefab ? EngineHost.Prefab("Collectible") : Make("Collectible");
        c.tag = "Collectible";
        c.transform.position = position;
        c.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        c.AddComponent<BoxCollider>().isTrigger = true;
        // Kinematic with no gravity, so the collectible's trigger collider reports contacts
        // without falling.
        c.AddComponent<Rigidbody>(r => { r.isKinematic = true; r.useGravity = false; });
        foreach (var part in new[] { "InnerParticle", "OuterParticle" }) Make(part, c.transform).AddComponent<ParticleSystem>();
        Make("BatteryIcon", c.transform).AddComponent<MeshRenderer>();
        var light = Make("Light", c.transform);
        light.AddComponent<Light>();
        // The light's timed destroy and intensity change start disabled, so the collectible's own
        // code decides when they run.
        light.AddComponent<DestroyAfterXSeconds>().enabled = false;
        light.AddComponent<LightIntensityChange>().enabled = false;
        // resetsOnDeath is on, and the light child is the only entry in theLights.
        c.AddComponent<Collectible>(k => { k.collectibleNumber = number; k.theLights = new[] { light }; k.resetsOnDeath = true; });
        return c;
    }

    /// <summary>A no-wrap zone that opens for the given number of collectibles.</summary>
    public static GameObject NoWrapZone(Vector3 position, Vector3 size, int required)
    {
        // A trigger box tagged NoWrapZone. Holder 1 has bar 1, and holder 2 has bars 2 and 3.
        var zone = Box("NoWrapZone", position, size, "NoWrapZone", true);
        zone.AddComponent<NoWrapZone>(z =>
        {
            z.collectiblesRequired = required;
            z.colorBarHolder01 = Make("ColorBarHolder01", zone.transform);
            z.colorBarHolder02 = Make("ColorBarHolder02", zone.transform);
            z.colorBar01 = Make("ColorBar01", z.colorBarHolder01.transform);
            z.colorBar02 = Make("ColorBar02", z.colorBarHolder02.transform);
            z.colorBar03 = Make("ColorBar03", z.colorBarHolder02.transform);
        });
        return zone;
    }

    /// <summary>A player camera: its effects, the follow script, its OnCamDetector and its pause menu.</summary>
    static GameObject BuildCamera(string name, Vector3 position, Rect rect, int detectorId)
    {
        // Each call replaces the static Camera with this new object. The component type is written
        // as UnityEngine.Camera on the next line because the field's name hides the type inside
        // this class.
        Camera = Make(name, null, "MainCamera");
        Camera.transform.position = position;
        Camera.AddComponent<UnityEngine.Camera>().rect = rect;
        // The camera effects are added by type, so scripts that look up any of them find one.
        foreach (var t in new[] { typeof(AudioListener), typeof(NoiseEffect), typeof(GrayscaleEffect), typeof(AnalogGlitch), typeof(DigitalGlitch),
                                  typeof(Vignetting), typeof(Fisheye), typeof(Bloom), typeof(CameraMotionBlur), typeof(BlurEffect), typeof(SunShafts),
                                  typeof(ColorCorrectionCurves), typeof(FadeInOutGUI), typeof(AudioSource) })
            Camera.AddComponent(t);
        // Added on its own line because Link passes it to the follow script as
        // thePaperTextureOverlay.
        Camera.AddComponent<ScreenOverlay>();
        Camera.AddComponent<SPCameraFollowObject>().distanceFromPlayer = 10;

        // Ten units in front of a camera at z -10 puts the detector on the z 0 plane. It is 20 ×
        // 11 for a full view and 10 × 11 for a half-width split camera.
        Detector = Make("OnCamDetector", Camera.transform);
        Detector.transform.localPosition = new Vector3(0, 0, 10);
        Detector.transform.localScale = new Vector3(20 * rect.width, 11 * rect.height, 4);
        Detector.AddComponent<BoxCollider>().isTrigger = true;
        Detector.AddComponent<Rigidbody>().isKinematic = true;
        // The ID is 0 for the single camera, and 1 or 2 for the split cameras.
        Detector.AddComponent<OnCamDetector>().uniqueID = detectorId;

        PauseMenuObject = Make("GUI - PauseMenu", Camera.transform);
        var menu = Make("PauseMenu", PauseMenuObject.transform);
        // The menu starts inactive, so the level starts unpaused; its children are built under it
        // anyway.
        menu.SetActive(false);
        PauseMenuObject.AddComponent<AudioSource>();
        PauseMenuObject.AddComponent<Blink>();
        PauseMenuObject.AddComponent<PauseMenu>(p =>
        {
            p.pauseMenu = menu;
            p.playerCamera = Camera;
            p.iconHandle = Make("IconHandle", menu.transform);
            p.iconText = Make("IconText", menu.transform);
            p.iconText.AddComponent<Text>();
            p.confirmationText = Make("ConfirmationText", menu.transform);
            p.confirmationText.SetActive(false);
            p.blackBar = Make("BlackBar", menu.transform);
            p.blackBar2 = Make("BlackBar2", menu.transform);
            p.timeStamp = Make("TimeStamp", menu.transform);
            p.pauseText = Make("PauseText", menu.transform);
            p.iconImage = Make("IconImage", menu.transform).AddComponent<Image>();
            p.resumeHandle = Make("ResumeHandle", menu.transform);
            p.spriteList = new[] { new Sprite(), new Sprite(), new Sprite() };
            p.wrapCount = Make("WrapCount", menu.transform).AddComponent<Text>();
            p.lockCount = Make("LockCount", menu.transform).AddComponent<Text>();
            p.theTVTurnOffAnimation = Prefab("TVTurnOffAnimation");
        });
        return Camera;
    }

    /// <summary>
    /// Links the camera from the latest BuildCamera call.
    /// </summary>
    static void Link() => Link(Camera);

    /// <summary>
    /// Needs BuildCamera and BuildPlayer to have run: it finds OnCamDetector under the camera and
    /// the four copies under Player. The follow script's asset fill keeps followObject and the
    /// camera, copy, watermark and detector fields that are either set here or left for scripts to
    /// fill.
    /// </summary>
    static void Link(GameObject camera)
    {
        var follow = camera.GetComponent<SPCameraFollowObject>();
        follow.thePlayer = Player;
        follow.followObject = Player;
        follow.cameraFollowing = true;
        follow.thePaperTextureOverlay = camera.GetComponent<ScreenOverlay>();
        follow.theOnCamDetector = camera.transform.Find("OnCamDetector").gameObject;
        LinkAssets(follow, 3, "followObject", "offsetObject", "theCam1", "theCam2", "theWatermark", "theSPCamCopy", "theSplitCam01Copy",
            "theSplitCam02Copy", "thePauseMenu", "theOnCamDetector01", "theOnCamDetector02");
        follow.theOnCamDetector.GetComponent<OnCamDetector>().thePlayer = Player;
        var wrap = Player.GetComponent<SinglePlayerWrap>();
        wrap.theCamera = camera;
        wrap.thePlayer = Player;
        wrap.hasAbility = true;
        // The large buffer also appears as splitScreenCheckBuffer in LoadSplit.
        wrap.teleportCheckBuffer = 100;
        Player.GetComponent<PlayerControls>().playerNum = 1;
        wrap.characterCopyTop = Player.transform.Find("CharacterCopyTop").gameObject;
        wrap.characterCopyRight = Player.transform.Find("CharacterCopyRight").gameObject;
        wrap.characterCopyBottom = Player.transform.Find("CharacterCopyBottom").gameObject;
        wrap.characterCopyLeft = Player.transform.Find("CharacterCopyLeft").gameObject;
        foreach (var light in new[] { "topLight", "rightLight", "bottomLight", "leftLight" })
        {
            var l = Make(light, Player.transform);
            l.AddComponent<Light>();
            // The four light fields are set by name through reflection, one child light per side.
            typeof(SinglePlayerWrap).GetField(light).SetValue(wrap, l);
        }
        foreach (var sound in new[] { "enterNoWrapZoneSound", "exitNoWrapZoneSound", "screenCannotLockSound" })
            typeof(SinglePlayerWrap).GetField(sound).SetValue(wrap, Prefab(sound));
        wrap.lockScreenSound = Prefab("lockScreenSound").GetComponent<AudioSource>();
        wrap.unlockScreenSound = Prefab("unlockScreenSound").GetComponent<AudioSource>();
        LinkAssets(Player.GetComponent<PlayerParticles>());
        LinkAssets(Player.GetComponent<PlayerSounds>());
        foreach (var anim in Player.GetComponentsInChildren<AnimationControl>())
        {
            LinkAssets(anim);
            // All five animation speed bases get the same 0.1.
            anim.anim01SpeedBase = anim.anim02SpeedBase = anim.anim03SpeedBase = anim.anim04SpeedBase = anim.anim05SpeedBase = 0.1f;
        }
        // Keeps the fields that point at scene objects, so only asset fields are filled.
        LinkAssets(Player.GetComponent<CharacterSwapController>(), 3, "theChangeCharToggleVisibilityController", "theWatermark", "theGameControl");
        // The kept fields are checkpoint, camera, music, watermark, sprite and copy references,
        // which stay unset or are filled by the game's own code.
        LinkAssets(Player.GetComponent<PlayerDeathControl>(), 3, "currentCheckpoint", "theCamera", "theSplitCam01", "theSplitCam02", "theCurrentMusic",
            "theSummerNightMusic", "theWatermark", "theCharacterSprite", "charCopyTop", "charCopyRight", "charCopyBottom", "charCopyLeft",
            "theSPCamCopy", "theSplitCam01Copy", "theSplitCam02Copy", "instanceScreenshot");
    }

    static void BuildPlayer()
    {
        // The sprite children come first in the scene, so their scripts start before the player's.
        var sprite = Make("CharacterSprite");
        // The sprite is scaled to 0.15 on every axis.
        sprite.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
        sprite.AddComponent<MeshRenderer>();
        sprite.AddComponent<AnimationControl>(a =>
        {
            a.ignoreInCamFlag = true;
            a.doIdleAnim = a.doWalkAnim = a.doJumpAnim = a.doFallAnim = a.doLandAnim = a.allowIdleAfterLand = true;
            a.loopAnim01 = a.loopAnim02 = true;
        });
        // ToList runs the lazy Select at once, so the four copies exist before Player is made,
        // keeping the children-first order.
        var copies = new[] { "CharacterCopyTop", "CharacterCopyRight", "CharacterCopyBottom", "CharacterCopyLeft" }.Select(copy =>
        {
            var c = Make(copy);
            c.AddComponent<MeshRenderer>();
            c.AddComponent<AnimationControl>().isCharacterCopy = true;
            return c;
        }).ToList();
        Player = Make("SPPlayer1", null, "Player");
        Player.transform.position = new Vector3(0, 0.5f, 0);
        // The children are parented only after Player exists. With false, each keeps its local
        // values.
        sprite.transform.SetParent(Player.transform, false);
        foreach (var c in copies) c.transform.SetParent(Player.transform, false);
        // A 0.6 by 1 by 0.6 collider: half a unit from centre to feet, which is what the ground
        // and platform heights above are laid out for.
        Player.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1, 0.6f);
        // Kinematic with no engine gravity, so only PlayerMovement and PlayerPhysics move the
        // player.
        Player.AddComponent<Rigidbody>(r => { r.isKinematic = true; r.useGravity = false; });
        Player.AddComponent<AudioSource>();
        // Collides only with the ground layer, 1 << 8.
        Player.AddComponent<PlayerPhysics>(p => p.collisionMask = 1 << GroundLayer);
        Player.AddComponent<PlayerMovement>(m =>
        {
            m.speed = 8; m.acceleration = 30; m.gravity = 40; m.jumpSpeed = 1.5f; m.maxFallSpeed = 20;
            m.variableJumpTimeBase = 0.2f; m.ledgeDropTimerBase = 0.1f; m.singlePlayerCharacter = true;
        });
        Player.AddComponent<PlayerControls>();
        Player.AddComponent<SinglePlayerWrap>();
        Player.AddComponent<CharacterSwapController>().allowCharSwapOnWrap = true;
        // The inventory's asset fields are filled as soon as it is added, unlike the scripts Link
        // fills later.
        LinkAssets(Player.AddComponent<PlayerInventory>());
        Player.AddComponent<PlayerParticles>();
        Player.AddComponent<PlayerSounds>();
        Player.AddComponent<PlayerDeathControl>();
        Player.AddComponent<GenericSpringInteraction>();
    }

    /// <summary>
    /// Adds the component, then lets set configure it before returning it, so callers can set
    /// fields in a single expression.
    /// </summary>
    static T AddComponent<T>(this GameObject go, Action<T> set) where T : Component
    {
        var c = go.AddComponent<T>();
        set(c);
        return c;
    }
}
