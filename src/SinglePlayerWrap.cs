/*
 * Teleports the player across screen edges while the camera is frozen. It handles one full-screen
 * camera, a pair of cameras split at half width, and a pair split at half height. Each FixedUpdate
 * first places preview lights and character copies on the opposite edges and advances the lock
 * crossfade, light fades and fuzz timer. TrackPlayerInCamSpace then turns the player position into
 * screen pixels, and ScreenWrapTeleport tests them against edge bands given at a 1280 by 720
 * reference and scaled by GetValueAdjustedBasedOnResolution. Every teleport goes through
 * DoThisEveryWrap, TeleportCollectibleParticles and wrapToggleTracker, and may also flip gravity,
 * swap characters or switch between the foreground and background depth planes. The trigger
 * callbacks turn no-wrap zones and an ability pickup into camera effects and lock-state changes
 * that the next FixedUpdate acts on.
 */
using UnityEngine;

/// <summary>
/// Expects to sit on the player object next to PlayerMovement, PlayerPhysics, PlayerInventory,
/// PlayerParticles and CharacterSwapController, because the methods below reach them through
/// GetComponent without null checks.
/// </summary>
public class SinglePlayerWrap : MonoBehaviour
{
    public float playerPosWorld;
    public float playerPosScreen;
    /// <summary>
    /// Camera used in single screen. In the half-width split layout, the centre and outer crossings
    /// point it at the split camera the player just entered, and the top and bottom checks in that
    /// layout project through it. Start and FixedUpdate fall back to an object named SPCamera1 when
    /// it is unassigned.
    /// </summary>
    public GameObject theCamera;
    public GameObject thePlayer;
    /// <summary>
    /// While true, FixedUpdate clears the camera's follow target and sets cameraFrozen on every
    /// step, so the screen stays locked. The GainAbilityObject trigger clears it, and Start copies
    /// it from GameControl when resuming at a checkpoint.
    /// </summary>
    public bool permaLockMode = false;
    /// <summary>
    /// Set false on entering a no-wrap zone the player cannot clear, and true on leaving any
    /// no-wrap zone.
    /// </summary>
    public bool hasAbility = false;
    public bool inNoWrapZone = false;
    /// <summary>
    /// When true, FixedUpdate skips both TrackPlayerInCamSpace and ScreenWrapTeleport.
    /// camera01Space and camera02Space then stop updating, and neither teleports nor lock and
    /// unlock sounds happen.
    /// </summary>
    public bool noWrapping = false;
    public GameObject enterNoWrapZoneSound;
    public GameObject exitNoWrapZoneSound;
    public GameObject screenCannotLockSound;
    /// <summary>
    /// Player position in screen pixels from WorldToScreenPoint: x and y measured from the
    /// bottom-left corner, z the distance in front of the camera. Single screen fills only this
    /// field; split screen fills it from theSplitCam01 and camera02Space from theSplitCam02.
    /// </summary>
    public Vector3 camera01Space;
    public Vector3 camera02Space;
    public Collider[] objectsCollidingNormal;
    /// <summary>
    /// Destination computed by the edge check that fired last. A blocked direction still computes
    /// it, so it can hold a target the player never moved to.
    /// </summary>
    public Vector3 aboutToTeleportToPos;

    public float sphereRadius;
    public float xCheckForSolidBuffer;
    public float yCheckForSolidBuffer;
    public float xFakeWallBuffer;
    public float yFakeWallBuffer;

    public bool continueFakeWallCheck = false;
    public float fakeWallLength;
    public float fakeWallPos;

    /// <summary>
    /// Depth, in pixels at the 1280 by 720 reference, of the band past an edge where a crossing is
    /// detected. It is scaled per axis through GetValueAdjustedBasedOnResolution before every
    /// comparison.
    /// </summary>
    public float teleportCheckBuffer = 0f;
    public float splitHorizontalTeleportCheckBuffer;
    public float splitHorizontalTeleportCheckOffset = 0f;
    public float splitHorizontalSpecialTeleportCheckBuffer;
    public float splitHorizontalTeleportVerticalCheckOffset = 0f;
    public float stSplitHorizontalTeleportVerticalCheckOffset;
    public float splitHorizontalTeleportVerticalLocationOffset = 0f;
    public float stSplitHorizontalTeleportVerticalLocationOffset;
    public float splitVerticalTeleportVerticalCheckOffset = 0f;
    public float stSplitVerticalTeleportVerticalCheckOffset;
    public float splitVerticalTeleportVerticalLocationOffset = 0f;
    public float stSplitVerticalTeleportVerticalLocationOffset;
    /// <summary>
    /// Moves the single-screen left and right detection bands inward by this many reference pixels.
    /// With offset 10 and buffer 30 at 1280 wide, the right band is x from 1270 to 1300 and the
    /// left band x from -20 to 10.
    /// </summary>
    public float horizontalTeleportCheckOffset;
    /// <summary>
    /// Added to the destination x after a right-edge crossing and subtracted after a left-edge one.
    /// It is applied in world units after ScreenToWorldPoint, so screen resolution does not scale
    /// it.
    /// </summary>
    public float horizontalTeleportLocationOffset = 0f;
    /// <summary>
    /// Vertical versions of the horizontal check and location offsets. They are hidden from the
    /// inspector and read only by the single-screen top and bottom checks.
    /// </summary>
    [HideInInspector]
    public float verticalTeleportCheckOffset;
    [HideInInspector]
    public float verticalTeleportLocationOffset = 0f;
    public float snVerticalTeleportCheckOffset;
    public float snVerticalTeleportLocationOffset = 0f;
    public float stVerticalTeleportCheckOffset;
    public float stVerticalTeleportLocationOffset;

    /// <summary>
    /// When set, every single-screen wrap lands at controlledZValue. It takes precedence over the
    /// foreground and background toggle, so no plane switch happens while it is on.
    /// </summary>
    public bool controlledZ;
    public float controlledZValue;

    public float colorSeparationAmount;
    public float theGrainIntensityMin;
    public float theGrainIntensityMax;

    public AudioSource lockScreenSound;
    /// <summary>
    /// ScreenWrapTeleport keeps playedLockScreenSound and playedUnlockScreenSound opposite, so each
    /// freeze plays the lock sound once and each thaw plays the unlock sound once, not on every
    /// step.
    /// </summary>
    public bool playedLockScreenSound;
    public AudioSource unlockScreenSound;
    public bool playedUnlockScreenSound;
    /// <summary>
    /// Suppresses exactly one lock sound: the first freeze clears this flag instead of playing
    /// lockScreenSound, and later freezes play normally.
    /// </summary>
    public bool dontPlayFirstLockScreenSound;

    /// <summary>
    /// Turns each single-screen wrap into a move between two depth planes at z BGZ and FGZ.
    /// inForeground records which plane the player is on, and the preview lights, copies and plane
    /// lights follow it.
    /// </summary>
    public bool backgroundForegroundWrap;
    public float BGZ;
    public float FGZ;
    /// <summary>
    /// True while the player is on the FGZ plane. Only the single-screen wraps toggle it, and only
    /// in the directions their no-wrap flags allow.
    /// </summary>
    public bool inForeground;
    public bool transparentForeground;
    public float foregroundAlpha;
    public GameObject theFGLight;
    public GameObject theBGLight;
    /// <summary>
    /// Intensity change per second for theFGLight and theBGLight. Speed 2 with a 0.02 fixed step
    /// moves intensity 0.04 per step until it reaches FGBGLightMin or FGBGLightMax.
    /// </summary>
    public float FGBGLightChangeSpeed;
    public float FGBGLightMin;
    public float FGBGLightMax;
    
    public Texture2D screenLockBorder;
    
    /// <summary>
    /// Selects the two-camera split layouts. horizontalSplit then decides whether the split is at
    /// half width or at half height.
    /// </summary>
    public bool SPSplitScreen;
    public GameObject theSplitCam01;
    public GameObject theSplitCam02;
    /// <summary>
    /// Set each step only when the player is in exactly one split camera, so it keeps its last
    /// value while the player is in both or neither. The unfrozen branch of ScreenWrapTeleport
    /// sends that camera back to the player.
    /// </summary>
    public GameObject thePrimarySplitCam;
    public Vector3 splitCam01Space;
    public Vector3 splitCam02Space;
    /// <summary>
    /// Read here to choose the split camera, battery icon and crossing checks; this class never
    /// assigns inCam01 or inCam02.
    /// </summary>
    public bool inCam01;
    public bool inCam02;

    /// <summary>
    /// Seconds for crossFadeTimeRatio to travel the full range between 0 and 1.
    /// </summary>
    private float crossFadeTime = 0.75f;
    public Texture2D splitScreenLine;
    public Texture2D dashSplitScreenLine;
    public Texture2D horizontalSplitScreenLine;
    public Texture2D horizontalDashSplitScreenLine;
    public Texture2D splitScreenFuzz01;
    public Texture2D splitScreenFuzz02;
    public Texture2D splitScreenFuzz03;
    public Texture2D splitScreenFuzz01Horizontal;
    public Texture2D splitScreenFuzz02Horizontal;
    public Texture2D splitScreenFuzz03Horizontal;
    /// <summary>
    /// Period of the divider fuzz animation. Start copies it from the inspector value of
    /// splitScreenFuzzAnimTimer; that timer then counts down to zero and is refilled from this
    /// base.
    /// </summary>
    public float splitScreenFuzzAnimTimerBase;
    public float splitScreenFuzzAnimTimer;
    public bool dontShowSplitScreenFuzz;


    /// <summary>
    /// Full width, in reference pixels, of the band around the vertical divider where a crossing
    /// between split cameras is detected. Each side of the centre uses half of it.
    /// </summary>
    public float splitScreenCheckBuffer;  


    /// <summary>
    /// When true, every allowed single-screen wrap calls FlipTheGravity before moving the player.
    /// </summary>
    public bool wrapFlipsGravity;
    public GameObject particleToToggleWithGrav01;
    /// <summary>
    /// Emission rate given to each particle set when its gravity direction becomes active. The
    /// inactive set is always set to zero.
    /// </summary>
    public float emissionParticleToToggleWithGrav01;
    public GameObject particleToToggleWithGrav02;
    public float emissionParticleToToggleWithGrav02;

    public float momentumModifier;
    public GameObject leftEdgeCamTrigger;
    public GameObject rightEdgeCamTrigger;
    public GameObject topEdgeCamTrigger;
    public GameObject bottomEdgeCamTrigger;

    public bool showCharacterCopies;
    public float horizontalCharCopyDistance;
    public float verticalCharCopyDistance;
    public GameObject characterCopyRight;
    public GameObject characterCopyLeft;
    public GameObject characterCopyTop;
    public GameObject characterCopyBottom;
    public float characterCopyZOffset;

    /// <summary>
    /// false splits the screen at half width with cam01 on the left; true splits at half height
    /// with cam01 above cam02.
    /// </summary>
    public bool horizontalSplit;

    /// <summary>
    /// Counts the teleports performed here. Every wrap branch increments it once, and this class
    /// never resets it.
    /// </summary>
    public int wrapToggleTracker = 0;
    public CharacterSwapController theCharSwapController;

    public bool showFakeWrapLights = false;
    public GameObject topLight;
    public GameObject rightLight;
    public GameObject bottomLight;
    public GameObject leftLight;
    public float horizontalLightCopyDistance;
    public float verticalLightCopyDistance;
    public float splitVerticalLightXDistance;
    public float splitVerticalLightYDistance;
    public float splitHorizontalLightXDistance;
    public float splitHorizontalLightYDistance;

    /// <summary>
    /// Countdown in seconds. FixedUpdate lowers it while it is positive, so it can end slightly
    /// below zero.
    /// </summary>
    public float delayAllowLockAndUnlockScreenSounds;

    public GameObject theShrinkScreenTrigger;
    /// <summary>
    /// Single-screen gates: noRToLWrap blocks crossings of the right edge, noLToRWrap the left,
    /// noTToBWrap the top and noBToTWrap the bottom. A blocked crossing still computes
    /// aboutToTeleportToPos, but it neither moves the player nor toggles the plane.
    /// </summary>
    public bool noLToRWrap;
    public bool noRToLWrap;
    public bool noTToBWrap;
    public bool noBToTWrap;

    public float fogStartZTarget;
    public float fogEndZTarget;
    public float fogStartZCurrent;
    public float fogEndZCurrent;
    public float fogOffStartZ;
    public float fogOffEndZ;
    public float fogFadeInOutSpeed;

    public GameObject theWatermark;
    public GameObject theSPCamCopy;
    public GameObject theSplitCam01Copy;
    public GameObject theSplitCam02Copy;
    public GameObject theDog;

    /// <summary>
    /// Progress from 0 to 1 of the lock crossfade, derived from crossFadeTimePassed. It rises while
    /// the camera is frozen and falls back only while PlayerMovement.firstLockUnlockTracker equals
    /// 2.
    /// </summary>
    public float crossFadeTimeRatio;
    public float crossFadeTimePassed;

    /// <summary>
    /// When true, the unfrozen branch of ScreenWrapTeleport leaves the split cameras alone even
    /// when the player is in neither.
    /// </summary>
    public bool endingSplitVertSpecial;
    public GameObject theCurrentNoWrapZone;

    /// <summary>
    /// Resolution-scaled values from the last frozen single-screen pass, stored before the
    /// right-edge test.
    /// </summary>
    public float horizontalTeleportCheckOffsetAdjusted;
    public float teleportCheckBufferAdjusted;

    /// <summary>
    /// Assigned in Awake, and only when 16:10 support is on; they are children named BlackBar of
    /// the active cameras.
    /// </summary>
    public GameObject sixteenTenBlackBar01;
    public GameObject sixteenTenBlackBar02;
    public GameObject sixteenTenBlackBar03;
    public GameObject sixteenTenBlackBar04;
    public bool specialForFirstSplitScreenLevel;
    /// <summary>
    /// Height, in reference pixels, removed from the vertical divider graphics in 16:10 mode. Half
    /// of it comes off the top.
    /// </summary>
    public float stSplitScreenGraphicsHeightDifference;

    /// <summary>
    /// Runs before Start, so on the 16:10 path theCamera or both split cameras must already be
    /// assigned in the scene. Start's SPCamera1 fallback comes too late for the lookups here.
    /// </summary>
    void Awake()
    {
        // Creates a Watermark from PlayerMovement's prefab only when none exists under that name.
        // The clone is renamed because Instantiate appends (Clone), and the lookup below searches
        // for the plain name.
        if (GameObject.Find("Watermark") == null)
        {
            GameObject theWatermark = Instantiate(GetComponent<PlayerMovement>().theWatermarkToInstantiate, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            theWatermark.name = "Watermark";
        }

        // Finds the object again by name, so the field points to either the existing Watermark or
        // the one just created. The variable declared in the block above is a local that shadows
        // the field, so the field is set only here.
        if (GameObject.Find("Watermark") != null)
        {
            theWatermark = GameObject.Find("Watermark");
        }

        // Black bars are fetched only when 16:10 is supported and switched on, either by the
        // developer toggle or by the detected monitor. Single screen takes two named children of
        // theCamera; split screen takes one child from each split camera.
        if (theWatermark.GetComponent<Watermark>().supportingSixteenTen)
        {
            if (theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor)
            {
                if (GetComponent<SinglePlayerWrap>().SPSplitScreen == false)
                {
                    sixteenTenBlackBar01 = theCamera.transform.Find("BlackBar").gameObject;
                    sixteenTenBlackBar02 = theCamera.transform.Find("BlackBar (1)").gameObject;
                }
                else
                {
                    sixteenTenBlackBar01 = theSplitCam01.transform.Find("BlackBar").gameObject;
                    sixteenTenBlackBar02 = theSplitCam02.transform.Find("BlackBar").gameObject;
                }
            }
        }
    }


    void Start()
    {
        theCharSwapController = GetComponent<CharacterSwapController>();

        // Captures the inspector value as the fuzz period before FixedUpdate starts counting the
        // timer down.
        splitScreenFuzzAnimTimerBase = splitScreenFuzzAnimTimer;

        // Without an assigned camera, the scene object named SPCamera1 is used; FixedUpdate
        // repeats this lookup every step while it stays null.
        if (theCamera == null)
        {
            if (GameObject.Find("SPCamera1") != null)
            {
                theCamera = GameObject.Find("SPCamera1");
            }
        }

        // A zero distance leaves the copies where the scene placed them. Otherwise the left and
        // right copies are mirrored to minus and plus the distance on local x, keeping their y and
        // z.
        if (horizontalCharCopyDistance != 0)
        {
            characterCopyLeft.transform.localPosition = new Vector3(-horizontalCharCopyDistance, characterCopyLeft.transform.localPosition.y, characterCopyLeft.transform.localPosition.z);
            characterCopyRight.transform.localPosition = new Vector3(horizontalCharCopyDistance, characterCopyRight.transform.localPosition.y, characterCopyRight.transform.localPosition.z);
        }

        // Top and bottom copies get mirrored local y. Their z is replaced by characterCopyZOffset
        // instead of kept.
        if (verticalCharCopyDistance != 0)
        {
            characterCopyTop.transform.localPosition = new Vector3(characterCopyTop.transform.localPosition.x, verticalCharCopyDistance, characterCopyZOffset);
            characterCopyBottom.transform.localPosition = new Vector3(characterCopyBottom.transform.localPosition.x, -verticalCharCopyDistance, characterCopyZOffset);
        }

        // Switches off the Light components once when preview lights are hidden. FixedUpdate only
        // touches them while showFakeWrapLights is true, so they stay off.
        if (showFakeWrapLights == false)
        {
            topLight.GetComponent<Light>().enabled = false;
            rightLight.GetComponent<Light>().enabled = false;
            bottomLight.GetComponent<Light>().enabled = false;
            leftLight.GetComponent<Light>().enabled = false;
        }

        // The initial light layout runs only when both distances are nonzero. In plane mode it is
        // followed by the projection correction and the copy placement, so the first frame already
        // shows aligned copies.
        if (horizontalLightCopyDistance != 0 && verticalLightCopyDistance != 0)
        {
            ChangeLightCopyDistances();

            if(backgroundForegroundWrap == true)
            {
                ChangeLightCopyDistances();
                CorrectFGBGLightAndCharacterCopyPositions();
                ChangeCharacterCopyDistances();
            }
        }

        // Resuming from a checkpoint restores the saved permaLockMode instead of the value set in
        // the scene.
        if(GameControl.control != null)
        {
            if(GameControl.control.startingFromCheckpoint)
            {
                permaLockMode = GameControl.control.permaLockMode;
            }
        }
    }


    /// <summary>
    /// Per-physics-step driver. Previews and cosmetic timers come first, and TrackPlayerInCamSpace
    /// then ScreenWrapTeleport come last. As a result, the fake-light placement earlier in this
    /// method reads camera01Space and camera02Space from the previous step.
    /// </summary>
    void FixedUpdate()
    {
        // Order matters in plane mode. ChangeLightCopyDistances sets each light's distance and
        // depth. CorrectFGBGLightAndCharacterCopyPositions then overwrites the cross-axis world
        // coordinate with the player's projection. The character copies are placed last from the
        // finished light positions.
        if (backgroundForegroundWrap == true)
        {
            ChangeLightCopyDistances();
            CorrectFGBGLightAndCharacterCopyPositions();
            ChangeCharacterCopyDistances();
        }

        // Forward crossfade. With a 0.02 fixed step, time grows 0.02 per step and the ratio about
        // 0.027, reaching 1 after 38 steps. The ratio is tested before adding time, so once it
        // reaches 1 the time stops growing; an overshoot such as 0.76 seconds, ratio 1.013, is
        // clamped to 1 on the next step.
        if (thePlayer.GetComponent<PlayerMovement>().cameraFrozen == true)
        {
            if (crossFadeTimeRatio < 1)
            {
                crossFadeTimePassed += Time.fixedDeltaTime;
            }

            if (crossFadeTimeRatio < 1)
            {
                crossFadeTimeRatio = crossFadeTimePassed / crossFadeTime;
            }
            else
            {
                crossFadeTimeRatio = 1;
            }
        }
        else if (GetComponent<PlayerMovement>().firstLockUnlockTracker == 2)
        {
            // Reverse fade, which runs only at this tracker value; in other unfrozen states the
            // ratio holds. It subtracts from the same crossFadeTimePassed, so a fade reversed at
            // 0.3 seconds returns to 0 in 0.3 seconds, not 0.75. A slightly negative result is
            // clamped to 0 one step later.
            if (crossFadeTimeRatio > 0)
            {
                crossFadeTimePassed -= Time.fixedDeltaTime;
            }

            if (crossFadeTimeRatio > 0)
            {
                crossFadeTimeRatio = crossFadeTimePassed / crossFadeTime;
            }
            else
            {
                crossFadeTimeRatio = 0;
            }
        }

        // In New Game Plus, the copy cameras spawned under the main or split cameras are found by
        // their clone names and cached once. OnTriggerExit later zeroes their vignette. The
        // half-width split lookup is skipped while tempDisabled is set, and the half-height split
        // looks for differently numbered copies.
        if (theWatermark != null)
        {
            if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == true && theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus == false)
            {
                if (SPSplitScreen == false && theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false)
                {
                    if (theSPCamCopy == null)
                    {
                        if (theCamera.transform.Find("SPCameraCopy(Clone)") != null)
                        {
                            theSPCamCopy = theCamera.transform.Find("SPCameraCopy(Clone)").gameObject;
                        }
                    }
                }
                else
                {
                    if (horizontalSplit == false)
                    {
                        if (theWatermark.GetComponent<NewGamePlusControl>().tempDisabled == false)
                        {
                            if (theSplitCam01Copy == null)
                            {
                                theSplitCam01Copy = theSplitCam01.transform.Find("SPSplitCamera1Copy(Clone)").gameObject;
                            }

                            if (theSplitCam02Copy == null)
                            {
                                theSplitCam02Copy = theSplitCam02.transform.Find("SPSplitCamera2Copy(Clone)").gameObject;
                            }
                        }

                    }
                    else
                    {
                        if (theSplitCam01Copy == null)
                        {
                            theSplitCam01Copy = theSplitCam01.transform.Find("SPSplitCamera3Copy(Clone)").gameObject;
                        }

                        if (theSplitCam02Copy == null)
                        {
                            theSplitCam02Copy = theSplitCam02.transform.Find("SPSplitCamera4Copy(Clone)").gameObject;
                        }
                    }
                }
            }
        }
        

        // Plane lights cross-fade toward the player's plane. The light for the current plane rises
        // toward FGBGLightMax and the other falls toward FGBGLightMin, each stepping by speed
        // times the fixed step. Each snaps to its limit once it reaches or passes it.
        if (backgroundForegroundWrap == true)
        {
            if (theFGLight != null && theBGLight != null)
            {
                if (inForeground == false)
                {
                    if (theFGLight.GetComponent<Light>().intensity > FGBGLightMin)
                    {
                        theFGLight.GetComponent<Light>().intensity -= FGBGLightChangeSpeed * Time.fixedDeltaTime;
                    }
                    else
                    {
                        theFGLight.GetComponent<Light>().intensity = FGBGLightMin;
                    }

                    if (theBGLight.GetComponent<Light>().intensity < FGBGLightMax)
                    {
                        theBGLight.GetComponent<Light>().intensity += FGBGLightChangeSpeed * Time.fixedDeltaTime;
                    }
                    else
                    {
                        theBGLight.GetComponent<Light>().intensity = FGBGLightMax;
                    }
                }
                else
                {
                    if (theBGLight.GetComponent<Light>().intensity > FGBGLightMin)
                    {
                        theBGLight.GetComponent<Light>().intensity -= FGBGLightChangeSpeed * Time.fixedDeltaTime;
                    }
                    else
                    {
                        theBGLight.GetComponent<Light>().intensity = FGBGLightMin;
                    }

                    if (theFGLight.GetComponent<Light>().intensity < FGBGLightMax)
                    {
                        theFGLight.GetComponent<Light>().intensity += FGBGLightChangeSpeed * Time.fixedDeltaTime;
                    }
                    else
                    {
                        theFGLight.GetComponent<Light>().intensity = FGBGLightMax;
                    }
                }
            }
        }
        


        // Preview lights are lit only while the camera is frozen, the only state in which
        // ScreenWrapTeleport moves the player. They are enabled or disabled from cameraFrozen on
        // every step.
        if(showFakeWrapLights == true)
        {
            if (SPSplitScreen == true)
            {
                if (horizontalSplit == false)
                {
                    rightLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                    leftLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                    topLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                    bottomLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;

                    // splitX and splitY are the world offset between the two split cameras. The
                    // right light takes minus splitX and minus half of splitY, and the left light
                    // plus splitX and plus half of splitY.
                    float splitX = theSplitCam01.transform.position.x - theSplitCam02.transform.position.x;
                    float splitY = theSplitCam01.transform.position.y - theSplitCam02.transform.position.y;

                    // Screen.width / 4 is integer division, 341 at 1366 wide. A player in the
                    // leftmost quarter of cam01's screen puts the right light at plus
                    // splitVerticalLightXDistance; elsewhere it goes to minus that distance,
                    // before the split offset.
                    if(camera01Space.x < Screen.width / 4)
                    {
                        rightLight.transform.localPosition = new Vector3(splitVerticalLightXDistance - splitX, -(splitY / 2), rightLight.transform.localPosition.z);
                    }
                    else
                    {
                        rightLight.transform.localPosition = new Vector3(-splitVerticalLightXDistance - splitX, -(splitY / 2), rightLight.transform.localPosition.z);
                    }

                    // Counterpart of the right-light choice. The left light changes side when the
                    // player is past three quarters of cam02's width, 1023 at 1366 wide, because
                    // the division happens before multiplying by 3.
                    if (camera02Space.x > (Screen.width / 4 * 3))
                    {
                        leftLight.transform.localPosition = new Vector3(-splitVerticalLightXDistance + splitX, (splitY / 2), leftLight.transform.localPosition.z);
                    }
                    else
                    {
                        leftLight.transform.localPosition = new Vector3(splitVerticalLightXDistance + splitX, (splitY / 2), leftLight.transform.localPosition.z);
                    }

                    // Top and bottom lights keep fixed mirrored local y distances in the
                    // half-width layout.
                    bottomLight.transform.localPosition = new Vector3(bottomLight.transform.localPosition.x, -splitVerticalLightYDistance, bottomLight.transform.localPosition.z);
                    topLight.transform.localPosition = new Vector3(topLight.transform.localPosition.x, splitVerticalLightYDistance, topLight.transform.localPosition.z);
                }
                else
                {
                    rightLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                    leftLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                    topLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                    bottomLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;

                    float splitX = theSplitCam01.transform.position.x - theSplitCam02.transform.position.x;
                    float splitY = theSplitCam01.transform.position.y - theSplitCam02.transform.position.y;

                    // The half-height layout uses the same scheme on y. Quarter-height thresholds
                    // on cam02 and cam01 pick the sign of splitHorizontalLightYDistance, half of
                    // splitY is added or subtracted, and x follows plus or minus splitX.
                    if (camera02Space.y < Screen.height / 4)
                    {
                        topLight.transform.localPosition = new Vector3(splitX, splitHorizontalLightYDistance + (splitY / 2), topLight.transform.localPosition.z);
                    }
                    else
                    {
                        topLight.transform.localPosition = new Vector3(splitX, -splitHorizontalLightYDistance + (splitY / 2), topLight.transform.localPosition.z);
                    }

                    if (camera01Space.y > (Screen.height / 4 * 3))
                    {
                        bottomLight.transform.localPosition = new Vector3(-splitX, -splitHorizontalLightYDistance - (splitY / 2), topLight.transform.localPosition.z);
                    }
                    else
                    {
                        bottomLight.transform.localPosition = new Vector3(-splitX, splitHorizontalLightYDistance - (splitY / 2), topLight.transform.localPosition.z);
                    }

                    // Left and right lights keep fixed mirrored local x distances in the
                    // half-height layout.
                    leftLight.transform.localPosition = new Vector3(-splitHorizontalLightXDistance, leftLight.transform.localPosition.y, leftLight.transform.localPosition.z);
                    rightLight.transform.localPosition = new Vector3(splitHorizontalLightXDistance, rightLight.transform.localPosition.y, rightLight.transform.localPosition.z);
                }
            }
            else
            {
                // Single screen only switches the lights on or off here; ChangeLightCopyDistances
                // places them.
                rightLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                leftLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                topLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
                bottomLight.GetComponent<Light>().enabled = GetComponent<PlayerMovement>().cameraFrozen;
            }
        }


        // Fetches the swap controller again when it is missing, because every wrap below reads it.
        if(theCharSwapController == null)
        {
            theCharSwapController = GetComponent<CharacterSwapController>();
        }

        if(delayAllowLockAndUnlockScreenSounds > 0)
        {
            delayAllowLockAndUnlockScreenSounds -= Time.fixedDeltaTime;
        }



        // Each step undoes anything that restored the camera follow or unfroze the camera, until
        // the ability pickup clears permaLockMode.
        if (permaLockMode == true)
        {
            if(theCamera.GetComponent<SPCameraFollowObject>().followObject != null)
            {
                theCamera.GetComponent<SPCameraFollowObject>().followObject = null;
            }

            if (GetComponent<PlayerMovement>().cameraFrozen == false)
            {
                GetComponent<PlayerMovement>().cameraFrozen = true;
            }
        }

        if (SPSplitScreen == true)
        {
            
            if (inCam01 == true && inCam02 == false)
            {
                thePrimarySplitCam = theSplitCam01;
            }
            else if (inCam02 == true && inCam01 == false)
            {
                thePrimarySplitCam = theSplitCam02;
            }

            // The fuzz timer counts down by the fixed step and is refilled from the base once it
            // is at or below zero. OnGUI picks one of three frames by which third of the period
            // the timer is in.
            if (splitScreenFuzzAnimTimer > 0)
            {
                splitScreenFuzzAnimTimer -= Time.fixedDeltaTime;
            }
            else
            {
                splitScreenFuzzAnimTimer = splitScreenFuzzAnimTimerBase;
            }

            
        }
        
        if (theCamera == null)
        {
            theCamera = GameObject.Find("SPCamera1");
        }


        // Each copy's renderer follows showCharacterCopies on every step, so a change shows within
        // one physics step. The copies are still positioned while hidden.
        if (showCharacterCopies == true)
        {
            characterCopyRight.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            characterCopyRight.GetComponent<Renderer>().enabled = false;
        }

        if (showCharacterCopies == true)
        {
            characterCopyLeft.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            characterCopyLeft.GetComponent<Renderer>().enabled = false;
        }

        if (showCharacterCopies == true)
        {
            characterCopyTop.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            characterCopyTop.GetComponent<Renderer>().enabled = false;
        }

        if (showCharacterCopies == true)
        {
            characterCopyBottom.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            characterCopyBottom.GetComponent<Renderer>().enabled = false;
        }


        // With wrapping off, neither screen positions nor teleports update, and the lock and
        // unlock sounds in ScreenWrapTeleport are skipped too.
        if (noWrapping == false)
        {
            TrackPlayerInCamSpace();

            ScreenWrapTeleport();
        }
    }

    
    /// <summary>
    /// Sets each preview light's distance from the player on one axis and, in plane mode, its
    /// depth. It leaves the cross axis to CorrectFGBGLightAndCharacterCopyPositions. Nothing
    /// happens while showFakeWrapLights is false, so hidden lights keep their last layout.
    /// </summary>
    public void ChangeLightCopyDistances()
    {
        if (showFakeWrapLights == true)
        {
            // Flat mode: lights sit at fixed mirrored local offsets, plus or minus the horizontal
            // distance on x and the vertical distance on y.
            if (backgroundForegroundWrap == false)
            {
                rightLight.transform.localPosition = new Vector3(horizontalLightCopyDistance, rightLight.transform.localPosition.y, rightLight.transform.localPosition.z);
                leftLight.transform.localPosition = new Vector3(-horizontalLightCopyDistance, leftLight.transform.localPosition.y, leftLight.transform.localPosition.z);

                topLight.transform.localPosition = new Vector3(topLight.transform.localPosition.x, verticalLightCopyDistance, topLight.transform.localPosition.z);
                bottomLight.transform.localPosition = new Vector3(bottomLight.transform.localPosition.x, -verticalLightCopyDistance, bottomLight.transform.localPosition.z);
            }
            else
            {
                // Each branch below assigns a / k minus (a / k minus b / k) / 2, where a and b are
                // the camera's distances to BGZ and FGZ and k is 2.163. That equals (a + b) /
                // (2k), the mean distance divided by k: distances 20 and 10 give 15 / 2.163, about
                // 6.93.
                if(inForeground == true)
                {
                    float depthMultiplier;
                    if(theWatermark.GetComponent<Watermark>().supportingSixteenTen)
                    {
                        if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor)
                        {
                            if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == false)
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f)) / 2);
                            }
                            else
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f)) / 2);
                            }
                        }
                        else
                        {
                            if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == false)
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f)) / 2);
                            }
                            else
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f)) / 2);
                            }
                        }
                    }
                    else
                    {
                        if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == false)
                        {
                            depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f)) / 2);
                        }
                        else
                        {
                            depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f)) / 2);
                        }
                    }
                        

                    // Left and right lights take plus or minus that value on local x. Their local
                    // z is ten times the player's distance to BGZ minus 50, so a distance of 6
                    // gives 10. ChangeCharacterCopyDistances adds the 50 back for the copies.
                    rightLight.transform.localPosition = new Vector3(depthMultiplier, rightLight.transform.localPosition.y, ((Mathf.Abs(thePlayer.transform.position.z - BGZ) * 10f) - 50f));
                    leftLight.transform.localPosition = new Vector3(-depthMultiplier, leftLight.transform.localPosition.y, (Mathf.Abs(thePlayer.transform.position.z - BGZ) * 10f) - 50f);

                    // Top and bottom use the same mean-distance formula with divisor 7.872 on
                    // local y; distances 20 and 10 give 15 / 7.872, about 1.91.
                    depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - BGZ) / 7.872f) - (((Mathf.Abs(theCamera.transform.position.z - BGZ) / 7.872f) - (Mathf.Abs(theCamera.transform.position.z - FGZ) / 7.872f)) / 2);
                    topLight.transform.localPosition = new Vector3(topLight.transform.localPosition.x, depthMultiplier, (Mathf.Abs(thePlayer.transform.position.z - BGZ) * 10f) - 50f);
                    bottomLight.transform.localPosition = new Vector3(bottomLight.transform.localPosition.x, -depthMultiplier, (Mathf.Abs(thePlayer.transform.position.z - BGZ) * 10f) - 50f);
                }
                else
                {
                    // Background plane: the same mean of distances, with the operands swapped, so
                    // the magnitude matches the foreground case. Depth is negated: local z is
                    // minus (ten times the distance to FGZ plus 50), so a distance of 6 gives -110
                    // and the copies later land at -60.
                    float depthMultiplier;
                    if (theWatermark.GetComponent<Watermark>().supportingSixteenTen)
                    {
                        if (theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor)
                        {
                            if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == false)
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f)) / 2);
                            }
                            else
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f)) / 2);
                            }
                        }
                        else
                        {
                            if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == false)
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f)) / 2);
                            }
                            else
                            {
                                depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f)) / 2);
                            }
                        }
                    }
                    else
                    {
                        if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == false)
                        {
                            depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f)) / 2);
                        }
                        else
                        {
                            depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (((Mathf.Abs(theCamera.transform.position.z - FGZ) / 2.163f) - (Mathf.Abs(theCamera.transform.position.z - BGZ) / 2.163f)) / 2);
                        }
                    }
                      

                    rightLight.transform.localPosition = new Vector3(depthMultiplier, rightLight.transform.localPosition.y, -((Mathf.Abs(thePlayer.transform.position.z - FGZ) * 10f) + 50f));
                    leftLight.transform.localPosition = new Vector3(-depthMultiplier, leftLight.transform.localPosition.y, -((Mathf.Abs(thePlayer.transform.position.z - FGZ) * 10f) + 50f));

                    depthMultiplier = (Mathf.Abs(theCamera.transform.position.z - FGZ) / 7.872f) - (((Mathf.Abs(theCamera.transform.position.z - FGZ) / 7.872f) - (Mathf.Abs(theCamera.transform.position.z - BGZ) / 7.872f)) / 2);
                    topLight.transform.localPosition = new Vector3(topLight.transform.localPosition.x, depthMultiplier, -((Mathf.Abs(thePlayer.transform.position.z - FGZ) * 10f) + 50f));
                    bottomLight.transform.localPosition = new Vector3(bottomLight.transform.localPosition.x, -depthMultiplier, -((Mathf.Abs(thePlayer.transform.position.z - FGZ) * 10f) + 50f));
                }
            }
        }
    }

    /// <summary>
    /// Projects the player's screen position onto the plane the player is not on, by passing the
    /// camera's distance to that plane as the ScreenToWorldPoint depth. It then lines up the
    /// preview lights with that point in world space and finishes by placing the character copies
    /// from the corrected lights.
    /// </summary>
    public void CorrectFGBGLightAndCharacterCopyPositions()
    {
        //Correct Wrap Lights to align exactly onscreen
        if (inForeground == true)
        {
            //Determine screen position of character
            Vector3 charPos = thePlayer.transform.position;
            // Despite the variable name, WorldToScreenPoint returns pixels. Only x and y are
            // reused below, and the depth is replaced.
            Vector3 charPosViewport = theCamera.GetComponent<Camera>().WorldToScreenPoint(charPos);

            //Determine World Space of character on BG plane
            Vector3 charPosBG = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(charPosViewport.x, charPosViewport.y, Mathf.Abs(theCamera.transform.position.z - BGZ)));

            //Y is the same for left and right light
            //Then when player goes offscreen, the light copies don't align
            float yCorrection = charPosBG.y;

            leftLight.transform.position = new Vector3(leftLight.transform.position.x, yCorrection, leftLight.transform.position.z);
            rightLight.transform.position = new Vector3(rightLight.transform.position.x, yCorrection, rightLight.transform.position.z);

            //X is the same for top and bottom light
            //Then when player goes offscreen, the light copies don't align
            float xCorrection = charPosBG.x;

            topLight.transform.position = new Vector3(xCorrection, topLight.transform.position.y, topLight.transform.position.z);
            bottomLight.transform.position = new Vector3(xCorrection, bottomLight.transform.position.y, bottomLight.transform.position.z);
        }
        else
        {
            //Determine screen position of character
            Vector3 charPos = thePlayer.transform.position;
            Vector3 charPosViewport = theCamera.GetComponent<Camera>().WorldToScreenPoint(charPos);

            //Determine World Space of character on FG plane
            Vector3 charPosFG = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(charPosViewport.x, charPosViewport.y, Mathf.Abs(theCamera.transform.position.z - FGZ)));

            //Y is the same for left and right light
            //Then when player goes offscreen, the light copies don't align
            float yCorrection = charPosFG.y;

            leftLight.transform.position = new Vector3(leftLight.transform.position.x, yCorrection, leftLight.transform.position.z);
            rightLight.transform.position = new Vector3(rightLight.transform.position.x, yCorrection, rightLight.transform.position.z);

            //X is the same for top and bottom light
            //Then when player goes offscreen, the light copies don't align
            float xCorrection = charPosFG.x;

            topLight.transform.position = new Vector3(xCorrection, topLight.transform.position.y, topLight.transform.position.z);
            bottomLight.transform.position = new Vector3(xCorrection, bottomLight.transform.position.y, bottomLight.transform.position.z);
        }

        

        // Copies are derived from the lights' local positions, so they are placed again after the
        // lights move.
        ChangeCharacterCopyDistances();
    }

    /// <summary>
    /// Places each copy at its light's local position. y gains char02Offset.y while isChar02 is
    /// false and char01Offset.y otherwise. z gains 50, undoing the minus 50 in
    /// ChangeLightCopyDistances, and top and bottom copies also gain characterCopyZOffset. Any code
    /// that moves the lights should call this afterwards.
    /// </summary>
    public void ChangeCharacterCopyDistances()
    {
        if (theCharSwapController.isChar02 == false)
        {
            characterCopyRight.transform.localPosition = new Vector3(rightLight.transform.localPosition.x, rightLight.transform.localPosition.y + theCharSwapController.char02Offset.y, rightLight.transform.localPosition.z + 50f);
            characterCopyLeft.transform.localPosition = new Vector3(leftLight.transform.localPosition.x, leftLight.transform.localPosition.y + theCharSwapController.char02Offset.y, leftLight.transform.localPosition.z + 50f);

            characterCopyTop.transform.localPosition = new Vector3(topLight.transform.localPosition.x, topLight.transform.localPosition.y + theCharSwapController.char02Offset.y, topLight.transform.localPosition.z + characterCopyZOffset + 50f);
            characterCopyBottom.transform.localPosition = new Vector3(bottomLight.transform.localPosition.x, bottomLight.transform.localPosition.y + theCharSwapController.char02Offset.y, bottomLight.transform.localPosition.z + characterCopyZOffset + 50f);
        }
        else
        {
            characterCopyRight.transform.localPosition = new Vector3(rightLight.transform.localPosition.x, rightLight.transform.localPosition.y + theCharSwapController.char01Offset.y, rightLight.transform.localPosition.z + 50f);
            characterCopyLeft.transform.localPosition = new Vector3(leftLight.transform.localPosition.x, leftLight.transform.localPosition.y + theCharSwapController.char01Offset.y, leftLight.transform.localPosition.z + 50f);

            characterCopyTop.transform.localPosition = new Vector3(topLight.transform.localPosition.x, topLight.transform.localPosition.y + theCharSwapController.char01Offset.y, topLight.transform.localPosition.z + characterCopyZOffset + 50f);
            characterCopyBottom.transform.localPosition = new Vector3(bottomLight.transform.localPosition.x, bottomLight.transform.localPosition.y + theCharSwapController.char01Offset.y, bottomLight.transform.localPosition.z + characterCopyZOffset + 50f);
        }
    }
    


    /// <summary>
    /// Flips showFakeWrapLights. When it becomes false, FixedUpdate stops touching the lights, so
    /// they keep whatever enabled state they had last.
    /// </summary>
    public void ToggleLightCopies()
    {
        if (showFakeWrapLights == true)
        {
            showFakeWrapLights = false;
        }
        else
        {
            showFakeWrapLights = true;
        }
    }
        

    /// <summary>
    /// Converts the player's world position to screen pixels for each active camera. Split screen
    /// uses the two split cameras. Single screen refreshes only camera01Space, so camera02Space
    /// keeps its last value.
    /// </summary>
    void TrackPlayerInCamSpace()
    {
        if(SPSplitScreen == true)
        {
            camera01Space = theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(this.transform.position);
            camera02Space = theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(this.transform.position);
        }
        else
        {
            camera01Space = theCamera.GetComponent<Camera>().WorldToScreenPoint(this.transform.position);
        }
    }

    /// <summary>
    /// Does only sound and camera bookkeeping unless the camera is frozen. When frozen, it tests
    /// the player's screen position against narrow bands at each edge, mostly requiring motion
    /// toward that edge from PlayerPhysics. It computes the destination with ScreenToWorldPoint and
    /// moves the player there. Screen positions are not recomputed between checks, so a corner
    /// crossing can fire a horizontal and a vertical wrap in one pass.
    /// </summary>
    void ScreenWrapTeleport()
    {

        // Plays the lock sound once per freeze and arms the unlock sound, unless the one-time
        // suppression flag is consumed instead.
        if (GetComponent<PlayerMovement>().cameraFrozen == true)
        {
            if(playedLockScreenSound == false)
            {
                if (dontPlayFirstLockScreenSound == true)
                {
                    dontPlayFirstLockScreenSound = false;
                }
                else
                {
                    lockScreenSound.Play();
                }


                playedLockScreenSound = true;
                playedUnlockScreenSound = false;
            }


            // deltaX and deltaY are the player's per-step movement from PlayerPhysics, and their
            // signs decide which crossings apply. splitCam01Space and splitCam02Space come from
            // the follow components rather than from camera01Space.
            if (SPSplitScreen == true)
            {
                float playerXDeltaSP = GetComponent<PlayerPhysics>().deltaX;
                float playerYDeltaSP = GetComponent<PlayerPhysics>().deltaY;

                splitCam01Space = theSplitCam01.GetComponent<SPCameraFollowObject>().camSpace;
                splitCam02Space = theSplitCam02.GetComponent<SPCameraFollowObject>().camSpace;

                // Half-width layout, in full-screen pixels: moving right across Screen.width / 2
                // in cam01 enters cam02, and moving left across it in cam02 enters cam01. cam01's
                // left edge wraps to cam02's right edge and the reverse, and theCamera follows the
                // player each time.
                if (horizontalSplit == false)
                {
                    // The centre band is Screen.width / 2 plus or minus half of the scaled buffer.
                    // With buffer 40 at 1920 wide, half is 20 * 1920 / 1280 = 30, giving 930 to
                    // 990. The player lands at 990 in cam02, which the strict comparisons of the
                    // reverse check exclude.
                    if (theSplitCam01.GetComponent<SPCameraFollowObject>().inCam == true && splitCam01Space.x > ((Screen.width / 2) - (GetValueAdjustedBasedOnResolution(splitScreenCheckBuffer / 2, false))) && splitCam01Space.x < ((Screen.width / 2) + (GetValueAdjustedBasedOnResolution(splitScreenCheckBuffer / 2, false))) && playerXDeltaSP > 0)
                    {
                        // Depth is the player's current z distance from cam02, so the player keeps
                        // its world z.
                        aboutToTeleportToPos = theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width / 2 + GetValueAdjustedBasedOnResolution(splitScreenCheckBuffer / 2, false), splitCam01Space.y, Mathf.Abs(theSplitCam02.transform.position.z - this.gameObject.transform.position.z)));

                        // Characters swap before the move when a pending count is positive or
                        // swapping is set for every wrap.
                        if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                        {
                            theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                        }

                        transform.position = aboutToTeleportToPos;

                        DoThisEveryWrap();

                        wrapToggleTracker += 1;

                        TeleportCollectibleParticles(this.transform.position);

                        // The top and bottom checks below project through theCamera, so it must
                        // follow the player into cam02.
                        theCamera = theSplitCam02;
                    }

                    if (theSplitCam02.GetComponent<SPCameraFollowObject>().inCam == true && splitCam02Space.x < ((Screen.width / 2) + (GetValueAdjustedBasedOnResolution(splitScreenCheckBuffer / 2, false))) && splitCam02Space.x > ((Screen.width / 2) - (GetValueAdjustedBasedOnResolution(splitScreenCheckBuffer / 2, false))) && playerXDeltaSP < 0)
                    {
                        aboutToTeleportToPos = theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width / 2 - GetValueAdjustedBasedOnResolution(splitScreenCheckBuffer / 2, false), splitCam02Space.y, Mathf.Abs(theSplitCam01.transform.position.z - this.gameObject.transform.position.z)));

                        if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                        {
                            theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                        }

                        transform.position = aboutToTeleportToPos;

                        DoThisEveryWrap();

                        wrapToggleTracker += 1;

                        TeleportCollectibleParticles(this.transform.position);

                        // This extra step sets trail 01 while collectibles are held even when
                        // trailSeekingMode is on; TeleportCollectibleParticles skips that case.
                        if (GetComponent<PlayerInventory>().collectibleCount > 0)
                        {
                            GetComponent<PlayerParticles>().collectibleTrail01Pos = this.transform.position;
                            GetComponent<PlayerParticles>().collectibleTrail01Target = this.transform.position;
                        }

                        theCamera = theSplitCam01;
                    }



                    // Outer edge of cam01: x between minus the scaled teleportCheckBuffer and 0
                    // while moving left lands at cam02's x = Screen.width. The movement test is
                    // the body of this brace-less if.
                    if (inCam01 == true && splitCam01Space.x < 0 && splitCam01Space.x > 0 - GetValueAdjustedBasedOnResolution(teleportCheckBuffer, false))
                        if (playerXDeltaSP < 0)
                        {
                            aboutToTeleportToPos = theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, splitCam01Space.y, Mathf.Abs(theSplitCam02.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);

                            theCamera = theSplitCam02;
                        }

                    // Outer edge of cam02: x between Screen.width and Screen.width plus the scaled
                    // buffer while moving right lands at cam01's x = 0.
                    if (inCam02 == true && splitCam02Space.x > Screen.width && splitCam02Space.x < Screen.width + GetValueAdjustedBasedOnResolution(teleportCheckBuffer, false))
                        if (playerXDeltaSP > 0)
                        {
                            aboutToTeleportToPos = theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, splitCam02Space.y, Mathf.Abs(theSplitCam01.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);

                            theCamera = theSplitCam01;
                        }




                    // Top and bottom wraps for the left half. The top band runs from H minus the
                    // check offset to H plus the buffer minus the offset, and no movement
                    // direction is required. The player lands 15 reference pixels plus the
                    // location offset above the bottom, projected through theCamera.
                    if (camera01Space.x < Screen.width / 2 && camera01Space.x >= 0)
                    {
                        if (camera01Space.y > (Screen.height - GetValueAdjustedBasedOnResolution(splitVerticalTeleportVerticalCheckOffset, true)) && camera01Space.y < ((Screen.height + GetValueAdjustedBasedOnResolution(teleportCheckBuffer, true)) - GetValueAdjustedBasedOnResolution(splitVerticalTeleportVerticalCheckOffset, true)))
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, 0f + GetValueAdjustedBasedOnResolution(15, true) + GetValueAdjustedBasedOnResolution(splitVerticalTeleportVerticalLocationOffset, true), Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        // Bottom band just below 0 lands 15 reference pixels below the top: at 720
                        // high that is y 705, and at 1080 it is 1057.5.
                        if (camera01Space.y < 0 && camera01Space.y > 0 - GetValueAdjustedBasedOnResolution(teleportCheckBuffer, true))
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, Screen.height - GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }
                    }

                    // Top and bottom wraps for the right half, on camera02Space with x from
                    // Screen.width / 2 to Screen.width inclusive. The top band has no check offset
                    // here.
                    if (camera02Space.x >= Screen.width / 2 && camera02Space.x <= Screen.width)
                    {
                        if (camera02Space.y > Screen.height && camera02Space.y < Screen.height + GetValueAdjustedBasedOnResolution(teleportCheckBuffer, true))
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera02Space.x, 0f + GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        if (camera02Space.y < 0 && camera02Space.y > 0 - GetValueAdjustedBasedOnResolution(teleportCheckBuffer, true))
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera02Space.x, Screen.height - GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }
                    }
                }
                else
                {
                    // Half-height layout: each camera wraps left and right within itself, and
                    // vertical crossings move between cameras at y = Screen.height / 2. cam01's
                    // top edge leads to cam02's bottom and cam02's bottom to cam01's top.
                    // theCamera is not reassigned in this layout.
                    if (theSplitCam01.GetComponent<SPCameraFollowObject>().inCam == true)
                    {
                        // Left band from minus the offset to the buffer minus the offset, while
                        // moving left. With buffer 30 and offset 10 at 1280 wide that is -10 to
                        // 20, and the player lands at x = Screen.width in the same camera.
                        if (camera01Space.x < 0f + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckBuffer, false) - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && camera01Space.x > 0 - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && playerXDeltaSP < 0)
                        {
                            aboutToTeleportToPos = theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, camera01Space.y, Mathf.Abs(theSplitCam01.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        // Right band from W minus buffer plus offset to W plus offset, 1260 to
                        // 1290 with the same numbers, while moving right. The player lands at x =
                        // 0.
                        if (camera01Space.x > Screen.width - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckBuffer, false) + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && camera01Space.x < Screen.width + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && playerXDeltaSP > 0)
                        {
                            aboutToTeleportToPos = theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f, camera01Space.y, Mathf.Abs(theSplitCam01.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        // Moving down through the 15 reference pixels just below Screen.height / 2
                        // in cam01 moves the player to y = Screen.height / 2 through cam02. At
                        // 1080 high the band is 517.5 to 540.
                        if (camera01Space.y < Screen.height / 2 && (camera01Space.y > ((Screen.height / 2) - GetValueAdjustedBasedOnResolution(15f, true))) && playerYDeltaSP < 0)
                        {
                            aboutToTeleportToPos = theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, Screen.height / 2, Mathf.Abs(theSplitCam02.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        // Moving up past cam01's top band, from H minus the vertical offset to 15
                        // reference pixels above that, lands the player 15 reference pixels below
                        // y 0 in cam02, raised by the location offset.
                        if (camera01Space.y > Screen.height - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportVerticalCheckOffset, true) && camera01Space.y < Screen.height + GetValueAdjustedBasedOnResolution(15f, true) - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportVerticalCheckOffset, true) && playerYDeltaSP > 0)
                        {
                            aboutToTeleportToPos = theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, 0f - GetValueAdjustedBasedOnResolution(15f, true) + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportVerticalLocationOffset, true), Mathf.Abs(theSplitCam02.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }
                    }

                    if (theSplitCam02.GetComponent<SPCameraFollowObject>().inCam == true)
                    {
                        if (camera02Space.x < 0 + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckBuffer, false) - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && camera02Space.x > 0 - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && playerXDeltaSP < 0)
                        {
                            aboutToTeleportToPos = theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, camera02Space.y, Mathf.Abs(theSplitCam02.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        if (camera02Space.x > Screen.width - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckBuffer, false) + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && camera02Space.x < Screen.width + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportCheckOffset, false) && playerXDeltaSP > 0)
                        {
                            aboutToTeleportToPos = theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f, camera02Space.y, Mathf.Abs(theSplitCam02.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        // cam02's bottom band lies below minus the special buffer, plus the
                        // vertical offset, and is 15 reference pixels deep. Moving down through it
                        // lands the player at H minus the location offset in cam01.
                        if (camera02Space.y < 0 - GetValueAdjustedBasedOnResolution(splitHorizontalSpecialTeleportCheckBuffer, true) + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportVerticalCheckOffset, true) && camera02Space.y > 0 - GetValueAdjustedBasedOnResolution(splitHorizontalSpecialTeleportCheckBuffer, true) - GetValueAdjustedBasedOnResolution(15f, true) + GetValueAdjustedBasedOnResolution(splitHorizontalTeleportVerticalCheckOffset, true) && playerYDeltaSP < 0)
                        {
                            aboutToTeleportToPos = theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera02Space.x, Screen.height - GetValueAdjustedBasedOnResolution(splitHorizontalTeleportVerticalLocationOffset, true), Mathf.Abs(theSplitCam01.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                        // Moving up through the 15 reference pixels just above Screen.height / 2
                        // in cam02 moves the player to y = Screen.height / 2 through cam01.
                        if (camera02Space.y > Screen.height / 2 && (camera02Space.y < ((Screen.height / 2) + GetValueAdjustedBasedOnResolution(15f, true))) && playerYDeltaSP > 0)
                        {
                            aboutToTeleportToPos = theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera02Space.x, Screen.height / 2, Mathf.Abs(theSplitCam01.transform.position.z - this.gameObject.transform.position.z)));

                            if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                            {
                                theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                            }

                            transform.position = aboutToTeleportToPos;

                            DoThisEveryWrap();

                            wrapToggleTracker += 1;

                            TeleportCollectibleParticles(this.transform.position);
                        }

                    }
                }
                
            }
            else
            {
                // Scaled values are stored in the public fields for the right-edge check. The left
                // check recomputes the same scaled values inline.
                horizontalTeleportCheckOffsetAdjusted = GetValueAdjustedBasedOnResolution(horizontalTeleportCheckOffset, false);
                teleportCheckBufferAdjusted = GetValueAdjustedBasedOnResolution(teleportCheckBuffer, false);

                // Right band: with offset 10 and buffer 30 at 1280 wide, x must lie between 1270
                // and 1300 while moving right. The player lands 15 reference pixels from the left
                // edge at the same screen y.
                if (camera01Space.x > Screen.width - horizontalTeleportCheckOffsetAdjusted && camera01Space.x < Screen.width + teleportCheckBufferAdjusted - horizontalTeleportCheckOffsetAdjusted && GetComponent<PlayerPhysics>().deltaX > 0)
                {
                    // Flat mode keeps the player's depth. Plane mode projects at the opposite
                    // plane's distance, BGZ from the foreground and FGZ from the background, so x
                    // and y are where the left edge meets that plane. The z of the result is
                    // replaced below.
                    if (backgroundForegroundWrap == false)
                    {
                        aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f + GetValueAdjustedBasedOnResolution(15, false), camera01Space.y, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
                    }
                    else
                    {
                        if (inForeground == true)
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f + GetValueAdjustedBasedOnResolution(15, false), camera01Space.y, Mathf.Abs(theCamera.transform.position.z - BGZ)));
                        }
                        else
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f + GetValueAdjustedBasedOnResolution(15, false), camera01Space.y, Mathf.Abs(theCamera.transform.position.z - FGZ)));
                        }
                    }

                    // A fixed landing z takes precedence, and because the next branch is an
                    // else-if, the plane does not toggle while controlledZ is on.
                    if (controlledZ == true)
                    {
                        aboutToTeleportToPos.z = controlledZValue;
                    }

                    //Background and Foreground wrap
                    else if (backgroundForegroundWrap == true && noRToLWrap == false)
                    {
                        // inForeground is toggled here, only when this direction is allowed.
                        // FixedUpdate's light fade and ChangeLightCopyDistances both read this flag.
                        if (inForeground == true)
                        {
                            // The landing z is the plane's exact coordinate rather than the
                            // projected depth, and each allowed crossing alternates the plane, so
                            // two wraps return the player to the starting plane.
                            aboutToTeleportToPos.z = BGZ;
                            inForeground = false;
                        }
                        else
                        {
                            aboutToTeleportToPos.z = FGZ;
                            inForeground = true;
                        }
                    }


                    // Side effects run only when this direction is allowed, in this order: gravity
                    // flip, swap, scale refresh, move, bookkeeping, light realignment, platform,
                    // shrink, counter and trails. FlipTheGravity runs first, so the scale calls
                    // already see the flipped gravityInverted.
                    if (noRToLWrap == false)
                    {
                        if(wrapFlipsGravity == true)
                        {
                            FlipTheGravity();
                        }

                        if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                        {
                            theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                        }

                        transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
                        GetComponent<PlayerMovement>().DeterminePlayerObjectScaleBasedOnGrav();

                        // The location offset is added in world units after the screen projection.
                        aboutToTeleportToPos = new Vector3(aboutToTeleportToPos.x + horizontalTeleportLocationOffset, aboutToTeleportToPos.y, aboutToTeleportToPos.z);
                        transform.position = aboutToTeleportToPos;

                        DoThisEveryWrap();

                        // Lights and copies are realigned right after the plane switch instead of
                        // on the next step, so they match the new plane on the step of the
                        // teleport.
                        if(backgroundForegroundWrap == true)
                        {
                            ChangeLightCopyDistances();
                            CorrectFGBGLightAndCharacterCopyPositions();
                            ChangeCharacterCopyDistances();
                        }

                        // Only the left and right crossings carry a moving platform along; the top
                        // and bottom branches do not call WrapWithPlayer.
                        if(GetComponent<PlayerPhysics>().onMovingPlatform == true)
                        {
                            GetComponent<PlayerPhysics>().movingPlatform.GetComponent<MovingPlatformBreakWrap>().WrapWithPlayer();
                        }

                        if(theShrinkScreenTrigger != null)
                        {
                            theShrinkScreenTrigger.GetComponent<ShrinkScreenTrigger>().DoTheShrink();
                        }

                        wrapToggleTracker += 1;

                        TeleportCollectibleParticles(this.transform.position);
                    }
                }

                // Left band from minus the buffer plus the offset to the offset, -20 to 10 with
                // the numbers above, while moving left. The player lands 15 reference pixels from
                // the right edge, then moves left by horizontalTeleportLocationOffset.
                if (camera01Space.x < 0 + GetValueAdjustedBasedOnResolution(horizontalTeleportCheckOffset, false) && camera01Space.x > 0 - GetValueAdjustedBasedOnResolution(teleportCheckBuffer, false) + GetValueAdjustedBasedOnResolution(horizontalTeleportCheckOffset, false) && GetComponent<PlayerPhysics>().deltaX < 0)
                {
                    if (backgroundForegroundWrap == false)
                    {
                        aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - GetValueAdjustedBasedOnResolution(15, false), camera01Space.y, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
                    }
                    else
                    {
                        if (inForeground == true)
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - GetValueAdjustedBasedOnResolution(15, false), camera01Space.y, Mathf.Abs(theCamera.transform.position.z - BGZ)));
                        }
                        else
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - GetValueAdjustedBasedOnResolution(15, false), camera01Space.y, Mathf.Abs(theCamera.transform.position.z - FGZ)));
                        }
                    }

                    if (controlledZ == true)
                    {
                        aboutToTeleportToPos.z = controlledZValue;
                    }

                    //Background and Foreground wrap
                    else if (backgroundForegroundWrap == true && noLToRWrap == false)
                    {
                        if (inForeground == true)
                        {
                            aboutToTeleportToPos.z = BGZ;
                            inForeground = false;
                        }
                        else
                        {
                            aboutToTeleportToPos.z = FGZ;
                            inForeground = true;
                        }
                    }


                    if (noLToRWrap == false)
                    {
                        if(wrapFlipsGravity == true)
                        {
                            FlipTheGravity();
                        }

                        if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                        {
                            theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                        }

                        transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
                        GetComponent<PlayerMovement>().DeterminePlayerObjectScaleBasedOnGrav();
                        
                        aboutToTeleportToPos = new Vector3(aboutToTeleportToPos.x - horizontalTeleportLocationOffset, aboutToTeleportToPos.y, aboutToTeleportToPos.z);
                        transform.position = aboutToTeleportToPos;

                        DoThisEveryWrap();

                        if (backgroundForegroundWrap == true)
                        {
                            ChangeLightCopyDistances();
                            CorrectFGBGLightAndCharacterCopyPositions();
                            ChangeCharacterCopyDistances();
                        }

                        if (GetComponent<PlayerPhysics>().onMovingPlatform == true)
                        {
                            GetComponent<PlayerPhysics>().movingPlatform.GetComponent<MovingPlatformBreakWrap>().WrapWithPlayer();
                        }

                        if (theShrinkScreenTrigger != null)
                        {
                            theShrinkScreenTrigger.GetComponent<ShrinkScreenTrigger>().DoTheShrink();
                        }

                        wrapToggleTracker += 1;

                        TeleportCollectibleParticles(this.transform.position);
                    }
                }


                // Top band on the height scale: at 720 high with offset 0 and buffer 30 it is 720
                // to 750 while moving up. The player lands 15 reference pixels above the bottom,
                // raised by verticalTeleportLocationOffset.
                if (camera01Space.y > Screen.height - GetValueAdjustedBasedOnResolution(verticalTeleportCheckOffset, true) && camera01Space.y < (Screen.height + GetValueAdjustedBasedOnResolution(teleportCheckBuffer, true)) - GetValueAdjustedBasedOnResolution(verticalTeleportCheckOffset, true) && GetComponent<PlayerPhysics>().deltaY > 0)
                {
                    if (backgroundForegroundWrap == false)
                    {
                        aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, 0f + GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
                    }
                    else
                    {
                        if (inForeground == true)
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, 0f + GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - BGZ)));
                        }
                        else
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, 0f + GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - FGZ)));
                        }
                    }

                    if (controlledZ == true)
                    {
                        aboutToTeleportToPos.z = controlledZValue;
                    }

                    //Background and Foreground wrap
                    else if (backgroundForegroundWrap == true && noTToBWrap == false)
                    {
                        if (inForeground == true)
                        {
                            aboutToTeleportToPos.z = BGZ;
                            inForeground = false;
                        }
                        else
                        {
                            aboutToTeleportToPos.z = FGZ;
                            inForeground = true;
                        }
                    }


                    if (noTToBWrap == false)
                    {
                        if(wrapFlipsGravity == true)
                        {
                            FlipTheGravity();
                        }

                        if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                        {
                            theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                        }

                        transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
                        GetComponent<PlayerMovement>().DeterminePlayerObjectScaleBasedOnGrav();
                        
                        // Top and bottom wraps run the same sequence as the side wraps except for
                        // the moving-platform step.
                        aboutToTeleportToPos = new Vector3(aboutToTeleportToPos.x, aboutToTeleportToPos.y + verticalTeleportLocationOffset, aboutToTeleportToPos.z);
                        transform.position = aboutToTeleportToPos;

                        DoThisEveryWrap();

                        if (backgroundForegroundWrap == true)
                        {
                            ChangeLightCopyDistances();
                            CorrectFGBGLightAndCharacterCopyPositions();
                            ChangeCharacterCopyDistances();
                        }

                        if (theShrinkScreenTrigger != null)
                        {
                            theShrinkScreenTrigger.GetComponent<ShrinkScreenTrigger>().DoTheShrink();
                        }

                        wrapToggleTracker += 1;

                        TeleportCollectibleParticles(this.transform.position);
                    }
                }


                // Bottom band mirrors the top one: below the offset, no deeper than the buffer,
                // while moving down. The player lands 15 reference pixels below the top, then
                // moves down by verticalTeleportLocationOffset.
                if (camera01Space.y < 0 + GetValueAdjustedBasedOnResolution(verticalTeleportCheckOffset, true) && camera01Space.y > 0 - GetValueAdjustedBasedOnResolution(teleportCheckBuffer, true) + GetValueAdjustedBasedOnResolution(verticalTeleportCheckOffset, true) && GetComponent<PlayerPhysics>().deltaY < 0)
                {
                    if (backgroundForegroundWrap == false)
                    {
                        aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, Screen.height - GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
                    }
                    else
                    {
                        if(inForeground == true)
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, Screen.height - GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - BGZ)));
                        }
                        else
                        {
                            aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, Screen.height - GetValueAdjustedBasedOnResolution(15, true), Mathf.Abs(theCamera.transform.position.z - FGZ)));
                        }
                    }

                    if (controlledZ == true)
                    {
                        aboutToTeleportToPos.z = controlledZValue;
                    }

                    //Background and Foreground wrap
                    else if (backgroundForegroundWrap == true && noBToTWrap == false)
                    {
                        if (inForeground == true)
                        {
                            aboutToTeleportToPos.z = BGZ;
                            inForeground = false;
                        }
                        else
                        {
                            aboutToTeleportToPos.z = FGZ;
                            inForeground = true;
                        }
                    }


                    if (noBToTWrap == false)
                    {
                        if(wrapFlipsGravity == true)
                        {
                            FlipTheGravity();
                        }

                        if (theCharSwapController.willChangeOnNextWraps > 0 || theCharSwapController.swapCharEveryWrap == true)
                        {
                            theCharSwapController.GetComponent<CharacterSwapController>().SwapCharacters();
                        }

                        transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
                        GetComponent<PlayerMovement>().DeterminePlayerObjectScaleBasedOnGrav();
                        
                        aboutToTeleportToPos = new Vector3(aboutToTeleportToPos.x, aboutToTeleportToPos.y - verticalTeleportLocationOffset, aboutToTeleportToPos.z);
                        transform.position = aboutToTeleportToPos;

                        DoThisEveryWrap();

                        if (backgroundForegroundWrap == true)
                        {
                            ChangeLightCopyDistances();
                            CorrectFGBGLightAndCharacterCopyPositions();
                            ChangeCharacterCopyDistances();
                        }

                        if (theShrinkScreenTrigger != null)
                        {
                            theShrinkScreenTrigger.GetComponent<ShrinkScreenTrigger>().DoTheShrink();
                        }

                        wrapToggleTracker += 1;

                        TeleportCollectibleParticles(this.transform.position);
                    }
                }

                // Runs on every frozen step in plane mode, after all four checks, so the lights
                // follow the player's final position for this pass.
                if (backgroundForegroundWrap == true)
                {
                    CorrectFGBGLightAndCharacterCopyPositions();
                }
            }
        }
        else
        {
            // Unfrozen with the player in neither split camera: the last primary camera is marked
            // as containing the player and set moving toward it. thePrimarySplitCam must have been
            // set on an earlier step.
            if (SPSplitScreen == true && inCam01 == false && inCam02 == false && GetComponent<PlayerMovement>().cameraFrozen == false && endingSplitVertSpecial == false)
            {
                thePrimarySplitCam.GetComponent<SPCameraFollowObject>().inCam = true;
                thePrimarySplitCam.GetComponent<SPCameraFollowObject>().camMovingToPlayer = true;
            }

            // Both played flags start false unless the inspector sets them, so the first unfrozen
            // pass plays the unlock sound.
            if (playedUnlockScreenSound == false)
            {
                unlockScreenSound.Play();
                playedUnlockScreenSound = true;
                playedLockScreenSound = false;
            }
        }
    }


    /// <summary>
    /// Scales a length given in pixels at 1280 by 720 to the current screen: horizontal values by
    /// width / 1280 and vertical values by height / 720. 15 horizontal at 1920 wide gives 22.5, and
    /// 15 vertical at 1200 high gives 25. The arithmetic is float, so nothing is truncated.
    /// </summary>
    public float GetValueAdjustedBasedOnResolution(float theValue, bool isVertical)
    {
        float tempValueAdjusted;

        if (isVertical == false)
        {
            tempValueAdjusted = theValue * Screen.width / 1280;
        }
        else
        {
            tempValueAdjusted = theValue * Screen.height / 720;
        }

        return tempValueAdjusted;
    }

    /// <summary>
    /// Per-wrap bookkeeping shared by every teleport branch: raises the persistent GameControl
    /// total when GameControl exists, flips and moves the dog if one was spawned, and raises the
    /// Watermark's global counter.
    /// </summary>
    void DoThisEveryWrap()
    {
        if (GameControl.control != null)
        {
            GameControl.control.totalScreenWraps += 1;
        }

        // The dog is found by its clone name only while the cached reference is null; later wraps
        // reuse it. If no dog exists yet, the wrap skips it.
        if (GetComponent<PlayerMovement>().spawnTheDogOnStart)
        {
            if (theDog == null)
            {
                if (GameObject.Find("Dog(Clone)") != null)
                {
                    theDog = GameObject.Find("Dog(Clone)");

                    theDog.GetComponent<DogBehavior>().FlipDogY();
                    theDog.GetComponent<DogBehavior>().TeleportToPlayer();
                }
            }
            else
            {
                theDog.GetComponent<DogBehavior>().FlipDogY();
                theDog.GetComponent<DogBehavior>().TeleportToPlayer();
            }
        }

        if(theWatermark != null)
        {
            theWatermark.GetComponent<Watermark>().globalWrapCounter += 1;
        }
    }


    /// <summary>
    /// Sets both trails' position and target to the destination, so they restart at the player's
    /// new spot. It does nothing without collectibles or while trailSeekingMode sends the trails
    /// toward a zone.
    /// </summary>
    void TeleportCollectibleParticles(Vector3 posToTeleportTo)
    {
        if (GetComponent<PlayerInventory>().collectibleCount > 0 && !GetComponent<PlayerParticles>().trailSeekingMode)
        {
            GetComponent<PlayerParticles>().collectibleTrail01Pos = posToTeleportTo;
            GetComponent<PlayerParticles>().collectibleTrail01Target = posToTeleportTo;
            GetComponent<PlayerParticles>().collectibleTrail02Pos = posToTeleportTo;
            GetComponent<PlayerParticles>().collectibleTrail02Target = posToTeleportTo;
        }
    }

    /// <summary>
    /// Negates the vertical gravity and zeroes x and z, so (0, -50, 0) becomes (0, 50, 0).
    /// gravityInverted is toggled to match and the particle sets follow. The flip is relative, so
    /// two flips in one pass cancel.
    /// </summary>
    void FlipTheGravity()
    {
        Physics.gravity = new Vector3(0, Physics.gravity.y * -1, 0);

        if (GetComponent<PlayerMovement>().gravityInverted == true)
        {
            GetComponent<PlayerMovement>().gravityInverted = false;
        }
        else
        {
            GetComponent<PlayerMovement>().gravityInverted = true;
        }

        SetRainDirection();
    }

    /// <summary>
    /// Chooses the emitting particle set from gravityInverted: normal gravity runs set 01 at its
    /// stored rate and zeroes set 02, and inverted gravity does the reverse. If set 01 has
    /// children, both objects are treated as containers of ParticleSystems. Only set 01 is
    /// null-checked, so set 02 is needed whenever set 01 is assigned.
    /// </summary>
    public void SetRainDirection()
    {
        if (GetComponent<PlayerMovement>().gravityInverted == false)
        {
            if (particleToToggleWithGrav01 != null)
            {
                if (particleToToggleWithGrav01.transform.childCount > 0)
                {
                    foreach (Transform trans in particleToToggleWithGrav01.transform)
                    {
                        trans.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav01;
                    }

                    foreach (Transform trans in particleToToggleWithGrav02.transform)
                    {
                        trans.GetComponent<ParticleSystem>().emissionRate = 0;
                    }
                }
                else
                {
                    particleToToggleWithGrav01.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav01;
                    particleToToggleWithGrav02.GetComponent<ParticleSystem>().emissionRate = 0;
                }
            }
        }
        else
        {
            if (GetComponent<PlayerMovement>().gravityInverted == true)
            {
                if (particleToToggleWithGrav01 != null)
                {
                    if (particleToToggleWithGrav01.transform.childCount > 0)
                    {
                        foreach (Transform trans in particleToToggleWithGrav02.transform)
                        {
                            trans.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav02;
                        }

                        foreach (Transform trans in particleToToggleWithGrav01.transform)
                        {
                            trans.GetComponent<ParticleSystem>().emissionRate = 0;
                        }
                    }
                    else
                    {
                        particleToToggleWithGrav02.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav02;
                        particleToToggleWithGrav01.GetComponent<ParticleSystem>().emissionRate = 0;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Sets gravity to a fixed (0, -50, 0) whatever its current sign, unlike FlipTheGravity, and
    /// applies the same normal-gravity particle choice as SetRainDirection.
    /// </summary>
    public void ForceGravityDown()
    {
        Physics.gravity = new Vector3(0, 0 - 50f, 0);
        GetComponent<PlayerMovement>().gravityInverted = false;

        if (particleToToggleWithGrav01 != null)
        {
            if (particleToToggleWithGrav01.transform.childCount > 0)
            {
                foreach (Transform trans in particleToToggleWithGrav01.transform)
                {
                    trans.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav01;
                }

                foreach (Transform trans in particleToToggleWithGrav02.transform)
                {
                    trans.GetComponent<ParticleSystem>().emissionRate = 0;
                }
            }
            else
            {
                particleToToggleWithGrav01.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav01;
                particleToToggleWithGrav02.GetComponent<ParticleSystem>().emissionRate = 0;
            }
        }
    }

    /// <summary>
    /// Sets gravity to a fixed (0, 50, 0) and applies the inverted-gravity particle choice.
    /// </summary>
    public void ForceGravityUp()
    {
        Physics.gravity = new Vector3(0, 50f, 0);
        GetComponent<PlayerMovement>().gravityInverted = true;

        if (particleToToggleWithGrav01 != null)
        {
            if (particleToToggleWithGrav01.transform.childCount > 0)
            {
                foreach (Transform trans in particleToToggleWithGrav02.transform)
                {
                    trans.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav02;
                }

                foreach (Transform trans in particleToToggleWithGrav01.transform)
                {
                    trans.GetComponent<ParticleSystem>().emissionRate = 0;
                }
            }
            else
            {
                particleToToggleWithGrav02.GetComponent<ParticleSystem>().emissionRate = emissionParticleToToggleWithGrav02;
                particleToToggleWithGrav01.GetComponent<ParticleSystem>().emissionRate = 0;
            }
        }
    }
        
    /// <summary>
    /// Handles two trigger kinds: the ability pickup, matched by object name, and no-wrap zones,
    /// matched by tag.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // The pickup ends the perma-lock by clearing permaLockMode and making the camera follow
        // the player again, so FixedUpdate stops forcing the freeze.
        if (other.gameObject.name == "GainAbilityObject")
        {
            permaLockMode = false;
            theCamera.GetComponent<SPCameraFollowObject>().followObject = this.gameObject;

            Destroy(other.gameObject);

            GameObject.Find("MusicAndSoundManager").GetComponent<MusicAndSoundManager>().ManageAudioGainAbility01();
        }

        // The zone is recorded even when it is destroyed right after. With collectiblesRequired 3,
        // a count of 3 or more clears the zone and spends every collectible, while 2 leaves it in
        // place and blocks wrapping.
        if(other.gameObject.tag == "NoWrapZone")
        {
            theCurrentNoWrapZone = other.gameObject;

            if (GetComponent<PlayerInventory>().collectibleCount >= other.gameObject.GetComponent<NoWrapZone>().collectiblesRequired)
            {
                Instantiate(GetComponent<PlayerParticles>().destroyNoWrapZoneParticle, transform.position, Quaternion.identity);

                Destroy(other.gameObject.GetComponent<NoWrapZone>().colorBarHolder01);
                Destroy(other.gameObject.GetComponent<NoWrapZone>().colorBarHolder02);
                Destroy(other.gameObject);

                // The count drops to zero, not by the amount required, and all three collected
                // flags reset.
                GetComponent<PlayerInventory>().collectibleCount = 0;
                Instantiate(GetComponent<PlayerInventory>().destroyNoWrapZoneSound01, transform.position, Quaternion.identity);

                GetComponent<PlayerInventory>().collectible1Collected = false;
                GetComponent<PlayerInventory>().collectible2Collected = false;
                GetComponent<PlayerInventory>().collectible3Collected = false;

                // Trails stop seeking the destroyed zone and the constant pickup sound is muted.
                GetComponent<PlayerParticles>().trailSeekingMode = false;
                GetComponent<PlayerParticles>().noWrapZoneToSeek = null;
                GetComponent<PlayerParticles>().pickupTrailConstantSound.GetComponent<AudioSource>().mute = true;
            }
            else
            {
                // Unfreezing here makes the next ScreenWrapTeleport take its unfrozen branch,
                // which plays the unlock sound and performs no teleports.
                hasAbility = false;
                GetComponent<PlayerMovement>().cameraFrozen = false;

                inNoWrapZone = true;

                // Single screen shows the battery icon only if the camera allows it and the zone
                // has screen effects. Split screen shows it on the camera containing the player,
                // preferring cam01 when the player is in both.
                if (SPSplitScreen == false)
                {
                    if (theCamera.GetComponent<SPCameraFollowObject>().dontShowBatteryIcon == false)
                    {
                        if (other.gameObject.GetComponent<NoWrapZone>().noScreenEffects == false)
                        {
                            theCamera.GetComponent<SPCameraFollowObject>().theBatteryLowIcon.GetComponent<Renderer>().enabled = true;
                        }
                    }

                }
                else
                {
                    if (inCam01 == true)
                    {
                        theSplitCam01.GetComponent<SPCameraFollowObject>().theBatteryLowIcon.GetComponent<Renderer>().enabled = true;
                    }
                    else if (inCam02 == true)
                    {
                        theSplitCam02.GetComponent<SPCameraFollowObject>().theBatteryLowIcon.GetComponent<Renderer>().enabled = true;
                    }
                }

                if (other.gameObject.GetComponent<NoWrapZone>().noScreenEffects == false)
                {
                    Instantiate(enterNoWrapZoneSound, transform.position, Quaternion.identity);
                }

                // Vignette values come from each camera's follow component. In split screen both
                // cameras get them, and noScreenEffects is not consulted there.
                if (SPSplitScreen == false)
                {
                    if (other.gameObject.GetComponent<NoWrapZone>().noScreenEffects == false)
                    {
                        theCamera.GetComponent<Vignetting>().enabled = true;
                        theCamera.GetComponent<Vignetting>().intensity = theCamera.GetComponent<SPCameraFollowObject>().noWrapZoneVignetteAmount;
                        theCamera.GetComponent<Vignetting>().blur = theCamera.GetComponent<SPCameraFollowObject>().noWrapZoneBlurCorners;
                        theCamera.GetComponent<Vignetting>().blurDistance = theCamera.GetComponent<SPCameraFollowObject>().noWrapZoneBlurDistance;
                    }
                }
                else
                {
                    theSplitCam01.GetComponent<Vignetting>().enabled = true;
                    theSplitCam01.GetComponent<Vignetting>().intensity = theSplitCam01.GetComponent<SPCameraFollowObject>().noWrapZoneVignetteAmount;
                    theSplitCam01.GetComponent<Vignetting>().blur = theSplitCam01.GetComponent<SPCameraFollowObject>().noWrapZoneBlurCorners;
                    theSplitCam01.GetComponent<Vignetting>().blurDistance = theSplitCam01.GetComponent<SPCameraFollowObject>().noWrapZoneBlurDistance;

                    theSplitCam02.GetComponent<Vignetting>().enabled = true;
                    theSplitCam02.GetComponent<Vignetting>().intensity = theSplitCam02.GetComponent<SPCameraFollowObject>().noWrapZoneVignetteAmount;
                    theSplitCam02.GetComponent<Vignetting>().blur = theSplitCam02.GetComponent<SPCameraFollowObject>().noWrapZoneBlurCorners;
                    theSplitCam02.GetComponent<Vignetting>().blurDistance = theSplitCam02.GetComponent<SPCameraFollowObject>().noWrapZoneBlurDistance;
                }
            }
        }
    }

    /// <summary>
    /// Leaving any no-wrap zone restores hasAbility, hides every battery icon, and turns off and
    /// zeroes the vignettes, including those of the New Game Plus copy cameras. cameraFrozen is not
    /// set here, so it stays false until something else freezes the camera.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "NoWrapZone")
        {
            theCurrentNoWrapZone = null;
            hasAbility = true;
            inNoWrapZone = false;

            if(SPSplitScreen == false)
            {
                theCamera.GetComponent<SPCameraFollowObject>().theBatteryLowIcon.GetComponent<Renderer>().enabled = false;
            }
            else
            {
                theSplitCam01.GetComponent<SPCameraFollowObject>().theBatteryLowIcon.GetComponent<Renderer>().enabled = false;
                theSplitCam02.GetComponent<SPCameraFollowObject>().theBatteryLowIcon.GetComponent<Renderer>().enabled = false;
            }

            // The exit sound follows the zone's noScreenEffects flag in both layouts.
            if (other.gameObject.GetComponent<NoWrapZone>().noScreenEffects == false)
            {
                Instantiate(exitNoWrapZoneSound, transform.position, Quaternion.identity);
            }

            if(SPSplitScreen == false)
            {
                theCamera.GetComponent<Vignetting>().enabled = false;
                theCamera.GetComponent<Vignetting>().intensity = 0;

                // The copy camera found and cached in FixedUpdate only gets its intensity zeroed.
                if (theWatermark != null)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == true && theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus == false)
                    {
                        theSPCamCopy.GetComponent<Vignetting>().intensity = 0;
                    }
                }

                theCamera.GetComponent<Vignetting>().blur = 0;
                theCamera.GetComponent<Vignetting>().blurDistance = 0;
            }
            else
            {
                theSplitCam01.GetComponent<Vignetting>().enabled = false;
                theSplitCam01.GetComponent<Vignetting>().intensity = 0;
                theSplitCam01.GetComponent<Vignetting>().blur = 0;
                theSplitCam01.GetComponent<Vignetting>().blurDistance = 0;

                theSplitCam02.GetComponent<Vignetting>().enabled = false;
                theSplitCam02.GetComponent<Vignetting>().intensity = 0;
                theSplitCam02.GetComponent<Vignetting>().blur = 0;
                theSplitCam02.GetComponent<Vignetting>().blurDistance = 0;

                if (theWatermark != null)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == true && theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus == false)
                    {
                        theSplitCam01Copy.GetComponent<Vignetting>().intensity = 0;
                        theSplitCam02Copy.GetComponent<Vignetting>().intensity = 0;
                    }
                }
            }
        }
    }
        
    /// <summary>
    /// Draws the split-screen divider and its three-frame fuzz in GUI coordinates, where y grows
    /// downward. The half-width layout draws a 256-pixel-wide strip centred at half width, and the
    /// half-height layout a 256-pixel-tall strip centred at half height.
    /// </summary>
    void OnGUI()
    {
        if (SPSplitScreen == true)
        {
            if (dontShowSplitScreenFuzz == false)
            {
                if (horizontalSplit == false)
                {
                    if (theWatermark.GetComponent<Watermark>().supportingSixteenTen)
                    {
                        // In 16:10 mode the strip is shortened by the scaled height difference,
                        // half taken off the top. At 800 high with a difference of 72, scaled to
                        // 80, the strip starts at 40 and is 720 tall.
                        if (theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor)
                        {
                            if (gameObject.GetComponent<PlayerMovement>().cameraFrozen)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference / 2, true), 256, Screen.height - GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference, true)), dashSplitScreenLine);

                            }
                            else
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference / 2, true), 256, Screen.height - GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference, true)), dashSplitScreenLine);
                            }



                            // Comparisons are strict: with a base of 0.3, a timer above 0.2 shows
                            // frame 01, above 0.1 frame 02, and otherwise frame 03, including
                            // exactly 0.1 and 0.
                            if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3 * 2)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference / 2, true), 256, Screen.height - GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference, true)), splitScreenFuzz01);
                            }
                            else if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference / 2, true), 256, Screen.height - GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference, true)), splitScreenFuzz02);
                            }
                            else
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference / 2, true), 256, Screen.height - GetValueAdjustedBasedOnResolution(stSplitScreenGraphicsHeightDifference, true)), splitScreenFuzz03);
                            }
                        }
                        else
                        {
                            if (gameObject.GetComponent<PlayerMovement>().cameraFrozen)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), dashSplitScreenLine);
                            }
                            else
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), dashSplitScreenLine);
                            }



                            if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3 * 2)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), splitScreenFuzz01);
                            }
                            else if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3)
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), splitScreenFuzz02);
                            }
                            else
                            {
                                GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), splitScreenFuzz03);
                            }
                        }
                    }
                    else
                    {
                        if (gameObject.GetComponent<PlayerMovement>().cameraFrozen)
                        {
                            GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), dashSplitScreenLine);
                        }
                        else
                        {
                            GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), dashSplitScreenLine);
                        }



                        if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3 * 2)
                        {
                            GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), splitScreenFuzz01);
                        }
                        else if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3)
                        {
                            GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), splitScreenFuzz02);
                        }
                        else
                        {
                            GUI.DrawTexture(new Rect(Screen.width / 2 - 128, 0, 256, Screen.height), splitScreenFuzz03);
                        }
                    }
                }
                else
                {


                    // Half-height layout: the strip spans the full width, centred 128 pixels
                    // either side of half height.
                    if (gameObject.GetComponent<PlayerMovement>().cameraFrozen == true)
                    {
                        GUI.DrawTexture(new Rect(0, Screen.height / 2 - 128, Screen.width, 256), horizontalSplitScreenLine);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(0, Screen.height / 2 - 128, Screen.width, 256), horizontalSplitScreenLine);
                    }



                    // Uses the same thirds-of-period frame choice as the vertical strip, with
                    // horizontal fuzz textures.
                    if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3 * 2)
                    {
                        GUI.DrawTexture(new Rect(0, Screen.height / 2 - 128, Screen.width, 256), splitScreenFuzz01Horizontal);
                    }
                    else if (splitScreenFuzzAnimTimer > splitScreenFuzzAnimTimerBase / 3)
                    {
                        GUI.DrawTexture(new Rect(0, Screen.height / 2 - 128, Screen.width, 256), splitScreenFuzz02Horizontal);
                    }
                    else
                    {
                        GUI.DrawTexture(new Rect(0, Screen.height / 2 - 128, Screen.width, 256), splitScreenFuzz03Horizontal);
                    }
                }
            }
        }
    }
}
