/*
 * Keeps a game camera on a player object in either a single full-screen view or a two-camera split
 * screen. While following, it snaps to the target. Once the player leaves the framed area, it
 * eases back toward the player with SmoothStep. Awake and Start prepare names, cached components,
 * checkpoint state and overlay text. Each FixedUpdate then runs a fixed sequence: re-fetch missing
 * references, animate a camera-frame overlay in or out depending on PlayerMovement.cameraFrozen,
 * set glitch and vignette effects (mirrored onto a child copy camera when the watermark's
 * NewGamePlusControl asks for it), move the camera, publish in-view flags, and finally call
 * FreezeCamera to decide whether the next step eases. Split-screen instances coordinate only
 * through each other's public cameraFollowing and camMovingToPlayer fields, so both cameras must
 * carry this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Kino;
using XInputDotNetPure;

public class SPCameraFollowObject : MonoBehaviour
{

    /// <summary>
    /// Target whose x and y the camera copies while following. Start replaces it with an offset
    /// child when an offset is configured, and clears it in permaLock mode. Every following and
    /// easing branch requires it to be non-null.
    /// </summary>
    public GameObject followObject;
    /// <summary>
    /// Together with yOffsetTarget, any nonzero value makes Start spawn offsetObject at the player
    /// position plus these offsets and parent it to the player. The followed point then moves with
    /// the player at that fixed distance.
    /// </summary>
    public float xOffsetTarget;
    public float yOffsetTarget;
    /// <summary>
    /// When either lock is set, the follow step copies only one axis: lockX keeps the camera's x
    /// and follows y, and lockY keeps y and follows x. The cantMove flags turn the locks on during
    /// following; the player dropping below the camera turns lockY off again.
    /// </summary>
    public bool lockX;
    public bool lockY;
    public GameObject offsetObject;

    /// <summary>
    /// True means each FixedUpdate snaps the camera to followObject. The end of an ease sets it,
    /// and a frozen camera clears it in FreezeCamera. In split screen, each camera reads the
    /// other's value to decide whether it may move itself.
    /// </summary>
    public bool cameraFollowing;

    /// <summary>
    /// The camera's z is pinned to the negative of this value every step unless
    /// ignoreDistanceFromPlayerVar is set. It is restored from GameControl when starting from a
    /// checkpoint.
    /// </summary>
    public float distanceFromPlayer;
    /// <summary>
    /// True while the camera eases from startPosCamMoveToPlayer toward the player. FreezeCamera
    /// raises it on most unfrozen steps. The snap while following lowers it again in the next step
    /// before the ease block runs, so easing only happens when following is off.
    /// </summary>
    public bool camMovingToPlayer;
    /// <summary>
    /// Start point of the current ease. In the default mode it is refreshed every step while not
    /// easing, so an ease always begins from where the camera last stood.
    /// </summary>
    public Vector3 startPosCamMoveToPlayer;
    /// <summary>
    /// Seconds elapsed in the current ease. It is capped at the travel time and reset to zero
    /// whenever the camera is not easing.
    /// </summary>
    public float timePassed;
    /// <summary>
    /// SmoothStep parameter, equal to timePassed divided by the travel time. For example, with
    /// camMoveToPlayerTravelTime 0.5 and a 0.02 s fixed step, ten easing steps give 0.2 / 0.5 =
    /// 0.4.
    /// </summary>
    public float timeRatio;
    public float camMoveToPlayerTravelTime;
    /// <summary>
    /// Single-screen travel time used instead of camMoveToPlayerTravelTime while the watermark's
    /// NewGamePlusControl.trailer02ZoomOutMode is on.
    /// </summary>
    public float trailer02ZoomOutCamMoveToPlayerTime;
    public float followPlayerTimePassed;
    public float followPlayerTimeRatio;
    public float followPlayerTravelTime;
    public Vector3 followPlayerCamStartPos;

    /// <summary>
    /// When true, the ease divides by alternateCamMoveTime while timePassed is still capped by the
    /// normal travel time. The start point is also refreshed on every easing step instead of while
    /// idle, so each step eases from the camera's current position.
    /// </summary>
    public bool alternateCamMove;
    public float alternateCamMoveTime;

    public Vector3 speedXCamMovingToPlayer;
    public Vector3 speedYCamMovingToPlayer;
    public Vector3 tempXCamMovingToPlayer;
    public Vector3 tempYCamMovingToPlayer;
    public float accelCamMovingToPlayer;

    public float camSnapBuffer;

    public GameObject thePlayer;
    /// <summary>
    /// Absolute x and y gaps between the camera and the player. FreezeCamera measures them on
    /// unfrozen steps outside permaLock mode; FixedUpdate uses their ratio to rebalance the two
    /// speed vectors.
    /// </summary>
    public float xCamDistanceFromPlayer;
    public float yCamDistanceFromPlayer;

    /// <summary>
    /// When true, neither easing path changes the camera position, although the timers and the
    /// following handover still run.
    /// </summary>
    public bool specialIntroCam;
    public float moveSpeedSpecialIntroCam;

    public bool specialIntroCamZoomOut;
    public float specialIntroCamZoomSpeed;
    public float specialIntroCamZoomMax;

    public Texture screenTexture01;
    public bool texture01;

    public Texture screenTexture02;
    public bool texture02;
    public float texture02MoveMultiplier;

    public ParticleSystem borderBottomParticle;
    public ParticleSystem borderTopParticle;
    public ParticleSystem borderLeftParticle;
    public ParticleSystem borderRightParticle;

    public GameObject borderBottomGroup;
    public GameObject borderTopGroup;
    public GameObject borderLeftGroup;
    public GameObject borderRightGroup;

    public ParticleSystem[] borderBottomParticles;
    public ParticleSystem[] borderTopParticles;
    public ParticleSystem[] borderLeftParticles;
    public ParticleSystem[] borderRightParticles;

    public float borderSideStartPos;
    public float borderSideEndPos;
    public float borderSideCurrentPos;

    public float borderTopAndBottomStartPos;
    public float borderTopAndBottomEndPos;
    public float borderTopAndBottomCurrentPos;

    public float borderSideSpeed;
    public float borderTopAndBottomSpeed;

    public float borderSideStartScale;
    public float borderSideEndScale;
    public float borderSideCurrentScale;

    public float borderSideScaleSpeed;

    public float borderSideScaleDelayBase;
    public float borderSideScaleDelay;

    public float borderTopAndBottomStartScale;
    public float borderTopAndBottomEndScale;
    public float borderTopAndBottomCurrentScale;

    public float borderTopAndBottomScaleSpeed;

    public float borderTopAndBottomScaleDelayBase;
    public float borderTopAndBottomScaleDelay;

    public bool movedBottomParticle;
    public bool scaledBottomParticle;
    public bool movedTopParticle;
    public bool scaledTopParticle;
    public bool movedLeftParticle;
    public bool scaledLeftParticle;
    public bool movedRightParticle;
    public bool scaledRightParticle;
    public bool playedParticle;

    public bool movedBottomParticleIn;
    public bool scaledBottomParticleIn;
    public bool movedTopParticleIn;
    public bool scaledTopParticleIn;
    public bool movedLeftParticleIn;
    public bool scaledLeftParticleIn;
    public bool movedRightParticleIn;
    public bool scaledRightParticleIn;
    public float particleStartSize;
    public float changeParticleStartSizeSpeed;

    public ParticleSystem borderBottomParticleGravityDown;
    public ParticleSystem borderTopParticleGravityDown;
    public ParticleSystem borderLeftParticleGravityDown;
    public ParticleSystem borderRightParticleGravityDown;

    public ParticleSystem borderBottomParticleGravityUp;
    public ParticleSystem borderTopParticleGravityUp;
    public ParticleSystem borderLeftParticleGravityUp;
    public ParticleSystem borderRightParticleGravityUp;

    public ParticleSystem borderBottomParticleRotate;
    public ParticleSystem borderTopParticleRotate;
    public ParticleSystem borderLeftParticleRotate;
    public ParticleSystem borderRightParticleRotate;

    /// <summary>
    /// Copied from the player's SinglePlayerWrap in Start. It selects the split-screen branch in
    /// almost every part of the step logic.
    /// </summary>
    public bool SPSplitScreen;
    /// <summary>
    /// Player position in this camera's pixel coordinates, from WorldToScreenPoint, recomputed
    /// every FixedUpdate.
    /// </summary>
    public Vector3 camSpace;
    /// <summary>
    /// Split screen only: whether the player lies inside this camera's half of the screen, allowing
    /// for buffers. It gates snapping and easing and is copied to SinglePlayerWrap.inCam01 or
    /// inCam02.
    /// </summary>
    public bool inCam;

    /// <summary>
    /// Movement blockers set outside this component. While following, cantMoveUp turns on lockY. In
    /// single screen, cantMoveLeft or cantMoveRight turns on lockX. cantMoveUp also stops an ease
    /// from moving the camera when it sits below the target.
    /// </summary>
    public bool cantMoveUp;
    public bool cantMoveRight;
    public bool cantMoveDown;
    public bool cantMoveLeft;

    public Texture2D screenEdges;
    public Texture2D splitScreenDashL;
    public Texture2D splitScreenDashR;
    public Texture2D edgeOfScreenL;
    public Texture2D edgeOfScreenR;
    public Texture2D screenEdgesDashL;
    public Texture2D screenEdgesDashR;

    public Texture2D scanLines;

    /// <summary>
    /// Found by name in Start. They can only match after Awake has renamed the split cameras, which
    /// Unity runs for scene objects before any Start.
    /// </summary>
    public GameObject theCam1;
    public GameObject theCam2;

    /// <summary>
    /// Resting vignette intensity inside a no-wrap zone. After the lock timer ends, the intensity
    /// fades down to this value at noCamLockVignetteFadeOutSpeed per second.
    /// </summary>
    public float noWrapZoneVignetteAmount;
    public float noWrapZoneCamLockVignetteAmount;
    /// <summary>
    /// While above zero and the player is in a no-wrap zone, the vignette is held at
    /// noWrapZoneCamLockVignetteAmount. It counts down only inside that same check, so time outside
    /// the zone does not consume it.
    /// </summary>
    public float noCamLockVignetteTimer;
    public float noCamLockVignetteTimerBase;
    public float noCamLockVignetteFadeOutSpeed;

    public float noWrapZoneBlurCorners;
    public float noWrapZoneBlurDistance;

    public float chromaticAberrationAmount;

    /// <summary>
    /// When set, the normal no-wrap-zone vignette handling is skipped. Instead the intensity rises
    /// by shrinkScreenNoWrapZoneVignetteIncreaseSpeed per second until
    /// shrinkScreenNoWrapZoneVignetteIncreaseTimer runs out.
    /// </summary>
    public bool ignoreNoWrapZoneNormalVignette;

    public float shrinkScreenNoWrapZoneVignetteIncreaseSpeed;
    public float shrinkScreenNoWrapZoneVignetteIncreaseTimer;

    /// <summary>
    /// The centre of its SECTR_Member bounds override is moved to the camera's x and y at the
    /// player's depth every step. Its collider and the collider on its UnlockCamZone child are
    /// re-enabled whenever found disabled.
    /// </summary>
    public GameObject theOnCamDetector;

    /// <summary>
    /// Keeps the VHS post effect enabled when the camera unfreezes.
    /// </summary>
    public bool attractMode;
    public bool ignoreDistanceFromPlayerVar;

    public Vector3 savedStartPosition;

    public GameObject leftBorderObjToSpawn;
    public GameObject rightBorderObjToSpawn;
    public GameObject bottomBorderObjToSpawn;
    public GameObject topBorderObjToSpawn;
    /// <summary>
    /// Counts down to zero in FixedUpdate and is reset to its base in Start.
    /// </summary>
    public float borderObjSpawnTimerBase;
    public float borderObjSpawnTimer;

    public bool usingPlacedBorderPieces;
    public GameObject borderPieceTop01;
    public GameObject borderPieceTop02;
    public GameObject borderPieceRight01;
    public GameObject borderPieceRight02;
    public GameObject borderPieceBottom01;
    public GameObject borderPieceBottom02;
    public GameObject borderPieceLeft01;
    public GameObject borderPieceLeft02;

    public GameObject[] borderPartsBottom;
    public GameObject[] borderPartsLeft;
    public GameObject[] borderPartsTop;
    public GameObject[] borderPartsRight;

    public float borderPartsOnTimerABase;
    public float borderPartsOnTimerA;
    public float borderPartsOnTimerBBase;
    public float borderPartsOnTimerB;
    public float borderPartsOnTimerCBase;
    public float borderPartsOnTimerC;
    public float borderPartsOnTimerDBase;
    public float borderPartsOnTimerD;

    public int borderPartsIndexA;
    public int borderPartsIndexB;
    public int borderPartsIndexC;
    public int borderPartsIndexD;

    /// <summary>
    /// Enables the frame overlay animation: the frame grows and fades in while the camera is
    /// frozen, and shrinks and fades out otherwise.
    /// </summary>
    public bool usingCameraFrame;
    public GameObject cameraFrame;
    /// <summary>
    /// Full-size frame scale. The 16:10 variant is used only by the one-stage grow, and only when
    /// the watermark supports 16:10, either the monitor or a dev toggle reports it, and new game
    /// plus is off.
    /// </summary>
    public Vector3 cameraFrameScaleTarget;
    public Vector3 sixteenTenCameraFrameScaleTarget;
    public Vector3 cameraFrameScaleSpeed;
    /// <summary>
    /// Duration of the one-stage grow or shrink. The private elapsed counter climbs while frozen
    /// and falls while unfrozen, so reversing halfway resumes from the current size instead of
    /// restarting.
    /// </summary>
    public float cameraFrameScaleTime;
    private float cameraFrameScaleTimePassedUp;
    public float cameraFrameScaleTimeRatioUp;
    public float cameraFrameScaleTimeRatioDown;
    /// <summary>
    /// True while the one-stage shrink timer is still above zero. If the camera freezes again while
    /// this is set, the grow jumps straight to full size in one step.
    /// </summary>
    public bool inMiddleOfFrameScaleDown;
    public float cameraFrameAlphaChangeSpeedOn;
    public float cameraFrameAlphaChangeSpeedOff;

    /// <summary>
    /// Two-stage mode. On growing, x scales up first with z held at 0.05, then z grows from 0.05.
    /// The shrink runs the stages in reverse order.
    /// </summary>
    public bool cameraFrameScaleXThenY;
    public float cameraFrameScaleXTime;
    private float cameraFrameScaleXTimePassedUp;
    public float cameraFrameScaleXTimeRatioUp;
    public float cameraFrameScaleXTimeRatioDown;
    public float cameraFrameScaleYTime;
    private float cameraFrameScaleYTimePassedUp;
    public float cameraFrameScaleYTimeRatioUp;
    public float cameraFrameScaleYTimeRatioDown;
    public float cameraFrameXThenYAlphaChangeSpeedOn;
    public float cameraFrameXThenYAlphaChangeSpeedOff;

    public GameObject recIcon;
    public GameObject theDateStamp;
    public GameObject theBatteryLowIcon;
    public bool dontShowBatteryIcon;
    /// <summary>
    /// Date stamp text for each character. Start stores copies in the reserve fields, and the
    /// ChangeDateStampText methods switch between these two.
    /// </summary>
    public string dateStampChar01;
    public string dateStampChar02;
    public string reserveDateStampChar01;
    public string reserveDateStampChar02;
    public bool doneWithCameraFrameAnimOn;
    public bool doneWithCameraFrameAnimOff;

    /// <summary>
    /// When set, four small particle renderers are shown together with the rec icon once the frame
    /// reaches full size, and hidden as soon as the camera unfreezes.
    /// </summary>
    public bool usingSmallParticles;
    public GameObject particleSmallRight;
    public GameObject particleSmallBottom;
    public GameObject particleSmallLeft;
    public GameObject particleSmallTop;

    /// <summary>
    /// Cached in Start. Several are fetched again in FixedUpdate whenever they are null.
    /// </summary>
    private CameraMotionBlur theCameraMotionBlur;
    private Bloom theBloom;
    private SinglePlayerWrap theSinglePlayerWrap;
    private PlayerMovement thePlayerMovement;
    private Vignetting theVignetting;
    private VHSPostProcessEffect theVHSPostProcessEffect;

    /// <summary>
    /// While frozen, this glitch is enabled with a fixed scan-line jitter and zero color drift.
    /// When unfrozen, it stays on if the pause menu is paused or the player's vertical death jump
    /// has started.
    /// </summary>
    public AnalogGlitch theScreenLockAnalogGlitch;
    /// <summary>
    /// The matching glitch on the copy camera, taken from the copy's NewGamePlusCameraControl. It
    /// is switched on and off alongside the main glitch.
    /// </summary>
    public AnalogGlitch theCamCopyScreenLockAnalogGlitch;
    public float screenLockScanLineJitterAmount;
    public float pauseMenuScanLineJitterAmount;
    public float pauseMenuColorDriftAmount;
    public float pauseMenuVignetteCaAmount;

    public GameObject theWatermark;

    /// <summary>
    /// One-shot pulse: the jitter rises to scanLineJitterMax, falls to scanLineJitterMin, then this
    /// flag clears itself. For example, min 0, max 0.5 and speed 5 take about 0.1 s each way. While
    /// the camera is frozen, the later frozen-effects step overwrites the jitter in the same
    /// update.
    /// </summary>
    public bool scanLineJitterAnimOnWrapStart;
    public float scanLineJitterMin;
    public float scanLineJitterMax;
    public float scanLineJitterChangeSpeed;
    public bool scanLineJitterGoingDown;

    public AnalogGlitch theDeathAnalogGlitch;
    public GameObject theDeathTriggerSoundLeft;
    public GameObject theDeathTriggerSoundRight;
    public GameObject theDeathTriggerSoundTop;
    public GameObject theDeathTriggerSoundBottom;

    /// <summary>
    /// Child copy camera found by its clone name. Which child is used depends on whether the screen
    /// is split and on the split orientation.
    /// </summary>
    public GameObject theSPCamCopy;
    public GameObject theSplitCam01Copy;
    public GameObject theSplitCam02Copy;

    public GameObject thePauseMenu;

    public ScreenOverlay thePaperTextureOverlay;

    public GameObject theOnCamDetector01;
    public GameObject theOnCamDetector02;

    /// <summary>
    /// When set, and only outside split screen, OnGUI draws a black bar across the top and the
    /// bottom of the screen.
    /// </summary>
    public bool blackBarsOn;
    public Texture2D theBlackBarTexture;

    /// <summary>
    /// Single screen only: true when the player's screen point lies strictly inside the screen
    /// rectangle.
    /// </summary>
    public bool inView;

    void Awake()
    {
        // Horizontal, horizontal ST and vertical split variants collapse to SPSplitCamera1 or
        // SPSplitCamera2, so the rest of the code compares only two names. SPCamera1 and any other
        // name stay unchanged and match none of the split-name branches.
        if (gameObject.name == "SPCamera1")
        {
        }
        else if (gameObject.name == "SPSplitCameraHorizontal1" || gameObject.name == "SPSplitCameraHorizontalST1" || gameObject.name == "SPSplitCameraVert1")
        {
            gameObject.name = "SPSplitCamera1";
        }
        else if (gameObject.name == "SPSplitCameraHorizontal2" || gameObject.name == "SPSplitCameraHorizontalST2" || gameObject.name == "SPSplitCameraVert2")
        {
            gameObject.name = "SPSplitCamera2";
        }

        // An event mask of zero means this camera sends no mouse events to objects on any layer.
        GetComponent<Camera>().eventMask = 0;

    }


    // Use this for initialization
    void Start()
    {
        theCameraMotionBlur = GetComponent<CameraMotionBlur>();
        theBloom = GetComponent<Bloom>();

        // The first ease starts from the camera's initial scene position.
        startPosCamMoveToPlayer = transform.position;

        // Side-border scaling waits for this delay in ParticlesMoveFromCenterToEdges, unless the
        // side move finishes first and zeroes it.
        borderSideScaleDelay = borderSideScaleDelayBase;

        // GameObject.Find returns null when no object has the name, for example in a single-screen
        // scene.
        theCam1 = GameObject.Find("SPSplitCamera1");
        theCam2 = GameObject.Find("SPSplitCamera2");

        // Transparent objects are sorted by depth along the view direction instead of by distance
        // from the camera position.
        GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;

        // At quality level 0, the listed scenes lose only motion blur; every other scene loses
        // both bloom and motion blur.
        if (QualitySettings.GetQualityLevel() == 0)//its in the low settings
        {
            if (SceneManager.GetActiveScene().name == "World03Level01SECTR" || SceneManager.GetActiveScene().name == "RevolvingDoors" || SceneManager.GetActiveScene().name == "PricePointToLongShot" ||
                    SceneManager.GetActiveScene().name == "RevolvingDoorsToLongShot" || SceneManager.GetActiveScene().name == "HeartOfALionToLongShot"
                    || SceneManager.GetActiveScene().name == "IDontSleepToHeartOfALionToLongShot")
            {
                if (theCameraMotionBlur != null)
                {
                    theCameraMotionBlur.enabled = false;
                }
            }
            else
            {
                if (theBloom != null)
                {
                    theBloom.enabled = false;
                }

                if (theCameraMotionBlur != null)
                {
                    theCameraMotionBlur.enabled = false;
                }
            }
        }

        // The fallback is looked up by name. The following lines dereference thePlayer, so a
        // player object must exist by now.
        if (thePlayer == null)
        {
            thePlayer = GameObject.Find("SPPlayer");
        }
        SPSplitScreen = thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen;

        // Example: offsets (2, 0) with the player at (10, 5, 0) spawn the offset object at (12, 5,
        // 0). Because it is parented to the player, it then keeps that gap as the player moves.
        if (xOffsetTarget != 0 || yOffsetTarget != 0)
        {
            GameObject theOffsetObj = Instantiate(offsetObject, new Vector3(thePlayer.transform.position.x + xOffsetTarget, thePlayer.transform.position.y + yOffsetTarget, thePlayer.transform.position.z), Quaternion.identity) as GameObject;
            followObject = theOffsetObj;
            theOffsetObj.transform.parent = thePlayer.transform;
        }
        // PermaLock clears the target after any offset object is spawned. The offset object still
        // exists, but nothing follows it.
        if (thePlayer.GetComponent<SinglePlayerWrap>().permaLockMode)
        {
            followObject = null;
        }

        // Publishes the split-screen flag and orientation to the GameControl singleton when one
        // exists.
        if (GameControl.control != null)
        {
            GameControl.control.splitScreen = SPSplitScreen;

            GameControl.control.horizontalSplit = thePlayer.GetComponent<SinglePlayerWrap>().horizontalSplit;
        }

        // On a checkpoint start, a single screen restores the shared position, distance and
        // background color. Split screen restores the per-camera fields matched by the normalized
        // name.
        if (GameControl.control != null && GameControl.control.startingFromCheckpoint)
        {
            if (!SPSplitScreen)
            {
                transform.position = GameControl.control.camLoadLocation;
                distanceFromPlayer = GameControl.control.theDistanceFromPlayer;
                gameObject.GetComponent<Camera>().backgroundColor = GameControl.control.bgColor;
            }
            else
            {
                if (gameObject.name == "SPSplitCamera1")
                {
                    transform.position = GameControl.control.camLoadLocationCam01;
                    distanceFromPlayer = GameControl.control.theDistanceFromPlayerCam01;
                    gameObject.GetComponent<Camera>().backgroundColor = GameControl.control.bgColorCam01;
                }
                else if (gameObject.name == "SPSplitCamera2")
                {
                    transform.position = GameControl.control.camLoadLocationCam02;
                    distanceFromPlayer = GameControl.control.theDistanceFromPlayerCam02;
                    gameObject.GetComponent<Camera>().backgroundColor = GameControl.control.bgColorCam02;
                }
            }
        }

        borderPartsOnTimerA = borderPartsOnTimerABase;
        borderPartsOnTimerB = borderPartsOnTimerBBase;
        borderPartsOnTimerC = borderPartsOnTimerCBase;
        borderPartsOnTimerD = borderPartsOnTimerDBase;

        borderObjSpawnTimer = borderObjSpawnTimerBase;

        theSinglePlayerWrap = thePlayer.GetComponent<SinglePlayerWrap>();
        thePlayerMovement = thePlayer.GetComponent<PlayerMovement>();

        theVignetting = GetComponent<Vignetting>();

        theVHSPostProcessEffect = gameObject.GetComponent<VHSPostProcessEffect>();

        reserveDateStampChar01 = dateStampChar01;
        reserveDateStampChar02 = dateStampChar02;

        // Initial date stamp text depends on which character CharacterSwapController reports as
        // active.
        if (thePlayer.GetComponent<CharacterSwapController>().isChar02 == false)
        {
            theDateStamp.GetComponent<TextMesh>().text = dateStampChar01;
        }
        else
        {
            theDateStamp.GetComponent<TextMesh>().text = dateStampChar02;
        }

        // In new game plus, this Camera component stops rendering in every scene but the named
        // one. The script itself keeps running, and effects are mirrored onto the copy camera in
        // FixedUpdate.
        theWatermark = GameObject.Find("Watermark");
        if (theWatermark != null && theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
        {
            if (SceneManager.GetActiveScene().name != "World04Level01SECTR")
            {
                gameObject.GetComponent<Camera>().enabled = false;
            }
        }

        // The frame starts fully transparent; FixedUpdate ramps its alpha up only while the camera
        // is frozen.
        cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);

        // The pause menu is looked up as a direct child with this exact name, and its
        // PauseMenu.isPaused is read every unfrozen step.
        thePauseMenu = transform.Find("GUI - PauseMenu").gameObject;
    }




    void FixedUpdate()
    {

        // The watermark lookup is retried every step until found, because much of the effect logic
        // only runs when it exists.
        if (theWatermark == null)
        {
            theWatermark = GameObject.Find("Watermark");
        }

        // Keeps the detector's sector bounds centred on the camera view at the player's depth.
        if (theOnCamDetector != null && theOnCamDetector.GetComponent<SECTR_Member>() != null)
        {
            theOnCamDetector.GetComponent<SECTR_Member>().BoundsOverride.center = new Vector3(transform.position.x, transform.position.y, thePlayer.transform.position.z);
        }

        // Re-enables the detector collider and its UnlockCamZone child collider whenever they are
        // found switched off.
        if (theOnCamDetector.GetComponent<Collider>().enabled == false)
        {
            theOnCamDetector.GetComponent<Collider>().enabled = true;
            theOnCamDetector.transform.Find("UnlockCamZone").GetComponent<Collider>().enabled = true;
        }

        if (thePlayerMovement == null)
        {
            thePlayerMovement = thePlayer.GetComponent<PlayerMovement>();
        }

        if (theVignetting == null)
        {
            theVignetting = GetComponent<Vignetting>();
        }

        if (theSinglePlayerWrap == null)
        {
            theSinglePlayerWrap = thePlayer.GetComponent<SinglePlayerWrap>();
        }

        if (theVHSPostProcessEffect == null)
        {
            theVHSPostProcessEffect = gameObject.GetComponent<VHSPostProcessEffect>();
        }

        if (thePauseMenu == null)
        {
            thePauseMenu = transform.Find("GUI - PauseMenu").gameObject;
        }

        // Single screen not marked as split: the copy is the SPCameraCopy(Clone) child, looked up
        // in new game plus or in the TrackPlayerZoomOut scene. Split screen in new game plus uses
        // children 1 and 2 for a vertical split and 3 and 4 for a horizontal split, chosen by
        // comparing this name to theCam1 and theCam2.
        if (theWatermark != null)
        {
            if (theSinglePlayerWrap.SPSplitScreen == false && theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false)
            {
                if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
                {
                    if (theSPCamCopy == null && transform.Find("SPCameraCopy(Clone)") != null)
                    {
                        theSPCamCopy = transform.Find("SPCameraCopy(Clone)").gameObject;
                    }
                    if (theCamCopyScreenLockAnalogGlitch == null && transform.Find("SPCameraCopy(Clone)") != null)
                    {
                        theCamCopyScreenLockAnalogGlitch = transform.Find("SPCameraCopy(Clone)").gameObject.GetComponent<NewGamePlusCameraControl>().theScreenLockAnalogGlitch;
                    }
                }
                else if (SceneManager.GetActiveScene().name == "TrackPlayerZoomOut")
                {
                    if (theSPCamCopy == null)
                    {
                        theSPCamCopy = transform.Find("SPCameraCopy(Clone)").gameObject;
                    }
                    if (theCamCopyScreenLockAnalogGlitch == null)
                    {
                        theCamCopyScreenLockAnalogGlitch = transform.Find("SPCameraCopy(Clone)").gameObject.GetComponent<NewGamePlusCameraControl>().theScreenLockAnalogGlitch;
                    }
                }
            }
            else
            {
                if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
                {
                    if (theSinglePlayerWrap.horizontalSplit == false)
                    {
                        if (theSPCamCopy == null)
                        {
                            if (gameObject.name == theCam1.name)
                            {
                                theSPCamCopy = transform.Find("SPSplitCamera1Copy(Clone)").gameObject;
                                theCamCopyScreenLockAnalogGlitch = theSPCamCopy.gameObject.GetComponent<NewGamePlusCameraControl>().theScreenLockAnalogGlitch;
                            }
                            if (gameObject.name == theCam2.name)
                            {
                                theSPCamCopy = transform.Find("SPSplitCamera2Copy(Clone)").gameObject;
                                theCamCopyScreenLockAnalogGlitch = theSPCamCopy.gameObject.GetComponent<NewGamePlusCameraControl>().theScreenLockAnalogGlitch;
                            }
                        }
                    }
                    else if (theSPCamCopy == null)
                    {
                        if (gameObject.name == theCam1.name)
                        {
                            theSPCamCopy = transform.Find("SPSplitCamera3Copy(Clone)").gameObject;
                            theCamCopyScreenLockAnalogGlitch = theSPCamCopy.gameObject.GetComponent<NewGamePlusCameraControl>().theScreenLockAnalogGlitch;
                        }
                        if (gameObject.name == theCam2.name)
                        {
                            theSPCamCopy = transform.Find("SPSplitCamera4Copy(Clone)").gameObject;
                            theCamCopyScreenLockAnalogGlitch = theSPCamCopy.gameObject.GetComponent<NewGamePlusCameraControl>().theScreenLockAnalogGlitch;
                        }
                    }

                }
            }
        }

        // Frame grow while frozen. The counters only move toward the end values, so calling this
        // on every frozen step is idempotent once full size is reached.
        if (thePlayerMovement.cameraFrozen == true)
        {
            if (usingCameraFrame)
            {
                if (!cameraFrameScaleXThenY)
                {
                    if (inMiddleOfFrameScaleDown == false)
                    {
                        // The ratio is taken before the increment, so it lags one step. With a 0.5
                        // s duration and a 0.02 s step, the first frozen step uses 0, and 1 is
                        // reached on the step after the counter is clamped.
                        cameraFrameScaleTimeRatioUp = cameraFrameScaleTimePassedUp / cameraFrameScaleTime;

                        if (cameraFrameScaleTimePassedUp < cameraFrameScaleTime)
                        {
                            cameraFrameScaleTimePassedUp += Time.fixedDeltaTime;
                        }
                        else
                        {
                            // At full size, the rec icon and date stamp are shown unless the
                            // watermark is in trailer mode. This runs again on every later frozen
                            // step.
                            cameraFrameScaleTimePassedUp = cameraFrameScaleTime;
                            if (theWatermark.GetComponent<Watermark>().trailerMode == false)
                            {
                                recIcon.GetComponent<Renderer>().enabled = true;
                                theDateStamp.GetComponent<Renderer>().enabled = true;
                            }

                            if (usingSmallParticles)
                            {
                                particleSmallRight.GetComponent<Renderer>().enabled = true;
                                particleSmallBottom.GetComponent<Renderer>().enabled = true;
                                particleSmallLeft.GetComponent<Renderer>().enabled = true;
                                particleSmallTop.GetComponent<Renderer>().enabled = true;
                            }
                        }
                    }
                    else if (inMiddleOfFrameScaleDown == true)
                    {
                        // A grow that begins during a shrink skips the animation and snaps
                        // straight to full size.
                        cameraFrameScaleTimePassedUp = cameraFrameScaleTime;
                        cameraFrameScaleTimeRatioUp = cameraFrameScaleTimePassedUp / cameraFrameScaleTime;
                        if (theWatermark.GetComponent<Watermark>().trailerMode == false)
                        {
                            recIcon.GetComponent<Renderer>().enabled = true;
                            theDateStamp.GetComponent<Renderer>().enabled = true;
                        }

                        if (usingSmallParticles)
                        {
                            particleSmallRight.GetComponent<Renderer>().enabled = true;
                            particleSmallBottom.GetComponent<Renderer>().enabled = true;
                            particleSmallLeft.GetComponent<Renderer>().enabled = true;
                            particleSmallTop.GetComponent<Renderer>().enabled = true;
                        }

                        inMiddleOfFrameScaleDown = false;
                    }

                    // Each axis eases from 0 to the chosen target with SmoothStep. For example, a
                    // target x of 2 at ratio 0.5 gives 1.
                    if (theWatermark.GetComponent<Watermark>().supportingSixteenTen == true && (theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn == true || theWatermark.GetComponent<Watermark>().sixteenTenMonitor == true) && !theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus)
                    {
                        cameraFrame.transform.localScale = new Vector3(Mathf.SmoothStep(0, sixteenTenCameraFrameScaleTarget.x, cameraFrameScaleTimeRatioUp), Mathf.SmoothStep(0, sixteenTenCameraFrameScaleTarget.y, cameraFrameScaleTimeRatioUp),
                           Mathf.SmoothStep(0, sixteenTenCameraFrameScaleTarget.z, cameraFrameScaleTimeRatioUp));
                    }
                    else
                    {
                        cameraFrame.transform.localScale = new Vector3(Mathf.SmoothStep(0, cameraFrameScaleTarget.x, cameraFrameScaleTimeRatioUp), Mathf.SmoothStep(0, cameraFrameScaleTarget.y, cameraFrameScaleTimeRatioUp),
                        Mathf.SmoothStep(0, cameraFrameScaleTarget.z, cameraFrameScaleTimeRatioUp));
                    }
                }
                else
                {
                    // The stage is chosen from the frame's current x scale. Below the target, x
                    // grows with z fixed at 0.05; once SmoothStep reaches ratio 1, x equals the
                    // target exactly and the z stage starts.
                    if (cameraFrame.transform.localScale.x < cameraFrameScaleTarget.x)
                    {
                        cameraFrameScaleXTimeRatioUp = cameraFrameScaleXTimePassedUp / cameraFrameScaleXTime;

                        if (cameraFrameScaleXTimePassedUp < cameraFrameScaleXTime)
                        {
                            cameraFrameScaleXTimePassedUp += Time.fixedDeltaTime;
                        }
                        else
                        {
                            cameraFrameScaleXTimePassedUp = cameraFrameScaleXTime;
                            // In two-stage mode, the icons appear as soon as the x stage
                            // completes, before z has grown.
                            if (theWatermark.GetComponent<Watermark>().trailerMode == false)
                            {
                                recIcon.GetComponent<Renderer>().enabled = true;
                                theDateStamp.GetComponent<Renderer>().enabled = true;
                            }

                            if (usingSmallParticles)
                            {
                                particleSmallRight.GetComponent<Renderer>().enabled = true;
                                particleSmallBottom.GetComponent<Renderer>().enabled = true;
                                particleSmallLeft.GetComponent<Renderer>().enabled = true;
                                particleSmallTop.GetComponent<Renderer>().enabled = true;
                            }
                        }

                        cameraFrame.transform.localScale = new Vector3(Mathf.SmoothStep(0, cameraFrameScaleTarget.x, cameraFrameScaleXTimeRatioUp), cameraFrameScaleTarget.y, 0.05f);
                    }
                    else
                    {

                        // The z stage eases from the 0.05 floor to the target z using its own
                        // timer.
                        cameraFrameScaleYTimeRatioUp = cameraFrameScaleYTimePassedUp / cameraFrameScaleYTime;

                        if (cameraFrameScaleYTimePassedUp < cameraFrameScaleYTime)
                        {
                            cameraFrameScaleYTimePassedUp += Time.fixedDeltaTime;
                        }
                        else
                        {
                            cameraFrameScaleYTimePassedUp = cameraFrameScaleYTime;
                        }

                        cameraFrame.transform.localScale = new Vector3(cameraFrameScaleTarget.x, cameraFrameScaleTarget.y, Mathf.SmoothStep(0.05f, cameraFrameScaleTarget.z, cameraFrameScaleYTimeRatioUp));
                    }
                }

                if (!cameraFrameScaleXThenY)
                {
                    // Alpha rises at cameraFrameAlphaChangeSpeedOn per second and is clamped at 1.
                    // A speed of 2 fades in over about 0.5 s.
                    if (cameraFrame.GetComponent<Renderer>().material.color.a < 1)
                    {
                        cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, cameraFrame.GetComponent<Renderer>().material.color.a + (cameraFrameAlphaChangeSpeedOn * Time.fixedDeltaTime));
                    }
                    else
                    {
                        cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
                    }
                }
                else
                {
                    if (cameraFrame.GetComponent<Renderer>().material.color.a < 1)
                    {
                        cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, cameraFrame.GetComponent<Renderer>().material.color.a + (cameraFrameXThenYAlphaChangeSpeedOn * Time.fixedDeltaTime));
                    }
                    else
                    {
                        cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }


        // Unfreezing hides the rec icon and date stamp at once, then runs the frame animation
        // backwards on the same counters.
        if (thePlayerMovement.cameraFrozen == false && usingCameraFrame)
        {
            recIcon.GetComponent<Renderer>().enabled = false;
            theDateStamp.GetComponent<Renderer>().enabled = false;


            if (!cameraFrameScaleXThenY)
            {
                // The ratio is taken before the decrement, mirroring the grow.
                // inMiddleOfFrameScaleDown stays true until the counter reaches zero.
                cameraFrameScaleTimeRatioUp = cameraFrameScaleTimePassedUp / cameraFrameScaleTime;
                if (cameraFrameScaleTimePassedUp > 0)
                {
                    cameraFrameScaleTimePassedUp -= Time.fixedDeltaTime;
                    inMiddleOfFrameScaleDown = true;
                }
                else
                {
                    cameraFrameScaleTimePassedUp = 0;
                    inMiddleOfFrameScaleDown = false;
                }

                cameraFrame.transform.localScale = new Vector3(Mathf.SmoothStep(0, cameraFrameScaleTarget.x, cameraFrameScaleTimeRatioUp), Mathf.SmoothStep(0, cameraFrameScaleTarget.y, cameraFrameScaleTimeRatioUp),
                    Mathf.SmoothStep(0, cameraFrameScaleTarget.z, cameraFrameScaleTimeRatioUp));
            }
            else
            {
                // The reverse of two-stage mode: z shrinks to the 0.05 floor first, then x shrinks
                // toward 0.
                if (cameraFrame.transform.localScale.z > 0.05f)
                {
                    cameraFrameScaleYTimeRatioUp = cameraFrameScaleYTimePassedUp / cameraFrameScaleYTime;

                    if (cameraFrameScaleYTimePassedUp > 0)
                    {
                        cameraFrameScaleYTimePassedUp -= Time.fixedDeltaTime;
                    }
                    else
                    {
                        cameraFrameScaleYTimePassedUp = 0;
                    }

                    cameraFrame.transform.localScale = new Vector3(cameraFrameScaleTarget.x, cameraFrameScaleTarget.y, Mathf.SmoothStep(0.05f, cameraFrameScaleTarget.z, cameraFrameScaleYTimeRatioUp));
                }
                else
                {
                    cameraFrameScaleXTimeRatioUp = cameraFrameScaleXTimePassedUp / cameraFrameScaleXTime;
                    if (cameraFrameScaleXTimePassedUp > 0)
                    {
                        cameraFrameScaleXTimePassedUp -= Time.fixedDeltaTime;
                    }
                    else
                    {
                        cameraFrameScaleXTimePassedUp = 0;
                    }

                    cameraFrame.transform.localScale = new Vector3(Mathf.SmoothStep(0, cameraFrameScaleTarget.x, cameraFrameScaleXTimeRatioUp), cameraFrameScaleTarget.y, 0.05f);
                }
            }
            

            if (!cameraFrameScaleXThenY)
            {
                // Alpha falls at the off speed per second and is clamped at 0.
                if (cameraFrame.GetComponent<Renderer>().material.color.a > 0)
                {
                    cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, cameraFrame.GetComponent<Renderer>().material.color.a - (cameraFrameAlphaChangeSpeedOff * Time.fixedDeltaTime));
                }
                else
                {
                    cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
                }
            }
            else
            {
                if (cameraFrame.GetComponent<Renderer>().material.color.a > 0)
                {
                    cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, cameraFrame.GetComponent<Renderer>().material.color.a - (cameraFrameXThenYAlphaChangeSpeedOff * Time.fixedDeltaTime));
                }
                else
                {
                    cameraFrame.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
                }
            }

            // The small border particles hide immediately on unfreeze rather than waiting for the
            // frame to shrink.
            if (usingSmallParticles == true)
            {
                particleSmallRight.GetComponent<Renderer>().enabled = false;
                particleSmallBottom.GetComponent<Renderer>().enabled = false;
                particleSmallLeft.GetComponent<Renderer>().enabled = false;
                particleSmallTop.GetComponent<Renderer>().enabled = false;
            }
        }


        // The pulse runs on its own speed and stops after one rise and fall, leaving the jitter at
        // the minimum.
        if (scanLineJitterAnimOnWrapStart)
        {
            if (scanLineJitterGoingDown == false)
            {
                if (theScreenLockAnalogGlitch.scanLineJitter < scanLineJitterMax)
                {
                    theScreenLockAnalogGlitch.scanLineJitter += scanLineJitterChangeSpeed * Time.fixedDeltaTime;
                }
                else
                {
                    theScreenLockAnalogGlitch.scanLineJitter = scanLineJitterMax;
                    scanLineJitterGoingDown = true;
                }
            }
            else
            {
                if (theScreenLockAnalogGlitch.scanLineJitter > scanLineJitterMin)
                {
                    theScreenLockAnalogGlitch.scanLineJitter -= scanLineJitterChangeSpeed * Time.fixedDeltaTime;
                }
                else
                {
                    theScreenLockAnalogGlitch.scanLineJitter = scanLineJitterMin;
                    scanLineJitterGoingDown = false;
                    scanLineJitterAnimOnWrapStart = false;
                }
            }
        }


        // Frozen effects: chromatic aberration is set on this camera and, in new game plus, on the
        // copy camera. In split screen, both name branches make the same assignment to this
        // camera's copy.
        if (thePlayerMovement.cameraFrozen == true)
        {
            theVignetting.chromaticAberration = chromaticAberrationAmount;

            if (theWatermark != null && theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
            {
                if (theSinglePlayerWrap.SPSplitScreen == false)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false)
                    {
                        theSPCamCopy.GetComponent<Vignetting>().chromaticAberration = chromaticAberrationAmount;
                    }
                }
                else
                {
                    if (gameObject.name == theCam1.name)
                    {
                        theSPCamCopy.GetComponent<Vignetting>().chromaticAberration = chromaticAberrationAmount;
                    }
                    if (gameObject.name == theCam2.name)
                    {
                        theSPCamCopy.GetComponent<Vignetting>().chromaticAberration = chromaticAberrationAmount;
                    }
                }
            }

            // While frozen, the fixed jitter replaces any value from the pulse above, because this
            // step runs after it.
            if (theScreenLockAnalogGlitch != null)
            {
                theScreenLockAnalogGlitch.enabled = true;
                theScreenLockAnalogGlitch.scanLineJitter = screenLockScanLineJitterAmount;
                theScreenLockAnalogGlitch.colorDrift = 0.0f;
            }

            // The copy camera glitch turns on in new game plus when not marked as split, or in the
            // TrackPlayerZoomOut scene.
            if (theWatermark != null)
            {
                if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false)
                    {
                        theCamCopyScreenLockAnalogGlitch.enabled = true;
                    }
                }
                else if (SceneManager.GetActiveScene().name == "TrackPlayerZoomOut")
                {
                    theCamCopyScreenLockAnalogGlitch.enabled = true;
                }
            }
        }
        else
        {
            // Unfrozen effects: aberration is cleared on both cameras. The VHS effect goes off
            // except in attract mode.
            theVignetting.chromaticAberration = 0f;
            if (theWatermark != null && theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
            {
                if (theSinglePlayerWrap.SPSplitScreen == false)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false)
                    {
                        if (theSPCamCopy != null)
                        {
                            theSPCamCopy.GetComponent<Vignetting>().chromaticAberration = 0f;
                        }
                    }
                }
                else
                {
                    if (gameObject.name == theCam1.name)
                    {
                        theSPCamCopy.GetComponent<Vignetting>().chromaticAberration = 0f;
                    }
                    if (gameObject.name == theCam2.name)
                    {
                        theSPCamCopy.GetComponent<Vignetting>().chromaticAberration = 0f;
                    }
                }
            }

            if (theVHSPostProcessEffect != null)
            {
                if (attractMode == false)
                {
                    theVHSPostProcessEffect.enabled = false;
                }
            }
            if (theScreenLockAnalogGlitch != null)
            {
                // The glitch is left on while paused or during the death jump, so those states
                // keep their screen effect.
                if (thePauseMenu.GetComponent<PauseMenu>().isPaused == false && thePlayer.GetComponent<PlayerDeathControl>().verticalJumpStarted == false)
                {
                    theScreenLockAnalogGlitch.enabled = false;
                }
            }

            if (theWatermark != null)
            {
                if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false)
                    {
                        if (thePauseMenu.GetComponent<PauseMenu>().isPaused == false && theCamCopyScreenLockAnalogGlitch != null)
                        {
                            theCamCopyScreenLockAnalogGlitch.enabled = false;
                        }
                    }
                }
                else if (SceneManager.GetActiveScene().name == "TrackPlayerZoomOut")
                {
                    if (thePauseMenu.GetComponent<PauseMenu>().isPaused == false && theCamCopyScreenLockAnalogGlitch != null)
                    {
                        theCamCopyScreenLockAnalogGlitch.enabled = false;
                    }
                }
            }

        }

        // Follow step. It snaps only when unlocked, or copies the single axis that a lock leaves
        // free, and clears camMovingToPlayer so this step does no easing.
        if (cameraFollowing == true)
        {
            if (followObject != null)
            {
                if (lockX == false && lockY == false)
                {
                    if (SPSplitScreen == true)
                    {
                        // Split screen snaps only while the player is inside this camera's half.
                        // Camera 1 snaps only when camera 2 is not following, and camera 2 only
                        // when camera 1 is not following, so a following camera holds the other
                        // one still.
                        if (inCam == true)
                        {
                            if (gameObject.name == "SPSplitCamera1")
                            {
                                if (theCam2.GetComponent<SPCameraFollowObject>().cameraFollowing == true)
                                {

                                }
                                else
                                {
                                    transform.position = new Vector3(followObject.transform.position.x, followObject.transform.position.y, transform.position.z);
                                    camMovingToPlayer = false;
                                }
                            }
                            else if (gameObject.name == "SPSplitCamera2")
                            {
                                if (theCam1.GetComponent<SPCameraFollowObject>().cameraFollowing == false)
                                {
                                    transform.position = new Vector3(followObject.transform.position.x, followObject.transform.position.y, transform.position.z);
                                    camMovingToPlayer = false;
                                }
                                else
                                {

                                }
                            }

                            // In split screen, a blocked upward move turns on lockY, which takes
                            // effect from the next step.
                            if (cantMoveUp == true)
                            {
                                lockY = true;
                                camMovingToPlayer = false;
                            }
                        }
                    }
                    else
                    {
                        // Single screen: cantMoveUp sets lockY, and cantMoveLeft or cantMoveRight
                        // sets lockX. When neither horizontal block is set, this step still snaps
                        // both axes; the new lockY applies from the next step.
                        if (cantMoveUp == true)
                        {
                            lockY = true;
                            camMovingToPlayer = false;
                        }
                        if (cantMoveLeft == true)
                        {
                            lockX = true;
                            camMovingToPlayer = false;
                        }
                        else if (cantMoveRight == true)
                        {
                            lockX = true;
                            camMovingToPlayer = false;
                        }
                        else
                        {
                            if (followObject == null)
                            {
                                followObject = thePlayer;
                            }
                            transform.position = new Vector3(followObject.transform.position.x, followObject.transform.position.y, transform.position.z);
                            camMovingToPlayer = false;
                        }
                    }

                }
                else
                {
                    // With a lock active, the locked axis keeps the camera's own coordinate and
                    // the other axis copies the target.
                    if (lockX == true)
                    {
                        transform.position = new Vector3(transform.position.x, followObject.transform.position.y, transform.position.z);
                        camMovingToPlayer = false;
                    }
                    if (lockY == true)
                    {
                        transform.position = new Vector3(followObject.transform.position.x, transform.position.y, transform.position.z);
                        camMovingToPlayer = false;
                    }
                }
            }
        }


        // Shrink-screen mode raises vignette intensity linearly. For example, speed 2 for a 0.5 s
        // timer adds 1.
        if (ignoreNoWrapZoneNormalVignette == true)
        {
            if (shrinkScreenNoWrapZoneVignetteIncreaseTimer > 0)
            {
                GetComponent<Vignetting>().intensity += shrinkScreenNoWrapZoneVignetteIncreaseSpeed * Time.fixedDeltaTime;
                shrinkScreenNoWrapZoneVignetteIncreaseTimer -= Time.fixedDeltaTime;
            }
        }

        // While the lock timer runs inside a no-wrap zone, the lock vignette amount is forced on
        // this camera. In split screen it is forced only on the camera that both reports the
        // player and has the matching name. The same amount is copied to the copy camera when its
        // conditions hold.
        if (noCamLockVignetteTimer > 0)
        {
            if (ignoreNoWrapZoneNormalVignette == false && theSinglePlayerWrap.inNoWrapZone == true)
            {
                if (theSinglePlayerWrap.SPSplitScreen == false)
                {
                    theVignetting.intensity = noWrapZoneCamLockVignetteAmount;
                }
                else
                {
                    if (theSinglePlayerWrap.inCam01 == true && gameObject.name == "SPSplitCamera1")
                    {
                        theCam1.GetComponent<Vignetting>().intensity = noWrapZoneCamLockVignetteAmount;
                    }
                    if (theSinglePlayerWrap.inCam02 == true && gameObject.name == "SPSplitCamera2")
                    {
                        theCam2.GetComponent<Vignetting>().intensity = noWrapZoneCamLockVignetteAmount;
                    }
                }
                noCamLockVignetteTimer -= Time.fixedDeltaTime;

                if (theWatermark != null)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
                    {
                        if (theSinglePlayerWrap.SPSplitScreen == false)
                        {
                            if (theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false && theSinglePlayerWrap.theCurrentNoWrapZone.GetComponent<NoWrapZone>().noScreenEffects == false)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity = noWrapZoneCamLockVignetteAmount;
                            }
                        }
                        else
                        {
                            if (gameObject.name == theCam1.name)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity = noWrapZoneCamLockVignetteAmount;
                            }
                            if (gameObject.name == theCam2.name)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity = noWrapZoneCamLockVignetteAmount;
                            }
                        }
                    }
                }
            }
        }
        else if (theSinglePlayerWrap.inNoWrapZone == true && ignoreNoWrapZoneNormalVignette == false)
        {
            // Once the lock timer is spent, intensity fades toward the resting amount and then
            // clamps to it. For example, from 3 down to 1 at speed 4 takes 0.5 s.
            if (theVignetting.intensity > noWrapZoneVignetteAmount)
            {
                theVignetting.intensity -= noCamLockVignetteFadeOutSpeed * Time.fixedDeltaTime;
                if (theWatermark != null)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
                    {
                        if (theSinglePlayerWrap.SPSplitScreen == false)
                        {
                            if (theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false && theSinglePlayerWrap.theCurrentNoWrapZone.GetComponent<NoWrapZone>().noScreenEffects == false)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity -= noCamLockVignetteFadeOutSpeed * Time.fixedDeltaTime;
                            }
                        }
                        else
                        {
                            if (gameObject.name == theCam1.name)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity -= noCamLockVignetteFadeOutSpeed * Time.fixedDeltaTime;
                            }
                            if (gameObject.name == theCam2.name)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity -= noCamLockVignetteFadeOutSpeed * Time.fixedDeltaTime;
                            }
                        }
                    }
                }
            }
            else
            {
                theVignetting.intensity = noWrapZoneVignetteAmount;
                if (theWatermark != null)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus)
                    {
                        if (theSinglePlayerWrap.SPSplitScreen == false)
                        {
                            if (theWatermark.GetComponent<NewGamePlusControl>().markedAsSplitScreen == false && theSinglePlayerWrap.theCurrentNoWrapZone.GetComponent<NoWrapZone>().noScreenEffects == false)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity = noWrapZoneVignetteAmount;
                            }
                        }
                        else
                        {
                            if (gameObject.name == theCam1.name)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity = noWrapZoneVignetteAmount;
                            }
                            if (gameObject.name == theCam2.name)
                            {
                                theSPCamCopy.GetComponent<Vignetting>().intensity = noWrapZoneVignetteAmount;
                            }
                        }
                    }
                }
            }
        }

        // The timer stops at or just below zero and is never reset here.
        if (borderObjSpawnTimer > 0)
        {
            borderObjSpawnTimer -= Time.fixedDeltaTime;

        }

        // The inCam flags are published before being recomputed below, so SinglePlayerWrap sees
        // the value from the previous step.
        if (SPSplitScreen == true)
        {
            if (inCam == true)
            {

                if (gameObject.name == "SPSplitCamera1")
                {
                    theSinglePlayerWrap.inCam01 = true;
                }
                if (gameObject.name == "SPSplitCamera2")
                {
                    theSinglePlayerWrap.inCam02 = true;

                }
            }
            else
            {
                if (gameObject.name == "SPSplitCamera1")
                {
                    theSinglePlayerWrap.inCam01 = false;
                }
                if (gameObject.name == "SPSplitCamera2")
                {
                    theSinglePlayerWrap.inCam02 = false;
                }
            }

            camSpace = gameObject.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);



            if (gameObject.name == "SPSplitCamera1")
            {
                if (theSinglePlayerWrap.horizontalSplit == false)
                {
                    // Vertical split, left camera: x must lie between the negative teleport buffer
                    // and half the width plus half the split buffer, and y must lie inside the
                    // screen. With width 1920 and adjusted buffers of 40 and 20, x must fall in
                    // (-40, 970). While easing, a miss does not clear inCam, so an ease in
                    // progress is not cut off.
                    if (camSpace.x > 0 - theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.teleportCheckBuffer, false) && camSpace.x < (Screen.width / 2) + theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.splitScreenCheckBuffer / 2, false))
                    {

                        if (camSpace.y > 0 && camSpace.y < Screen.height)
                        {
                            inCam = true;
                        }
                        else if (camMovingToPlayer == false)
                        {
                            inCam = false;
                        }
                    }
                    else if (camMovingToPlayer == false)
                    {
                        inCam = false;
                    }
                }
                else
                {
                    // Horizontal split, top camera: y must lie from half the height minus an
                    // adjusted 15 to the full height plus 15, and x within the width plus or minus
                    // the horizontal buffer. Here a miss clears inCam even while easing.
                    if (camSpace.y > Screen.height / 2 - theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(15f, true) && camSpace.y < Screen.height + theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(15f, true))
                    {
                        if (camSpace.x > 0 - theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.splitHorizontalTeleportCheckBuffer, false) && camSpace.x < Screen.width + theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.splitHorizontalTeleportCheckBuffer, false))
                        {
                            inCam = true;
                        }
                        else
                        {
                            inCam = false;
                        }
                    }
                    else
                    {
                        inCam = false;
                    }
                }
            }
            else if (gameObject.name == "SPSplitCamera2")
            {
                if (theSinglePlayerWrap.horizontalSplit == false)
                {
                    // Vertical split, right camera: the mirror of the left camera's test, from
                    // half the width minus half the split buffer to the width plus the teleport
                    // buffer.
                    if (camSpace.x > (Screen.width / 2) - theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.splitScreenCheckBuffer / 2, false) && camSpace.x < Screen.width + theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.teleportCheckBuffer, false))
                    {

                        if (camSpace.y > 0 && camSpace.y < Screen.height)
                        {
                            inCam = true;
                        }
                        else if (camMovingToPlayer == false)
                        {
                            inCam = false;
                        }
                    }
                    else if (camMovingToPlayer == false)
                    {
                        inCam = false;
                    }
                }
                else
                {
                    // Horizontal split, bottom camera: y must lie from an adjusted -30 to half the
                    // height plus 15. Unlike the top camera, a miss keeps inCam while easing.
                    if (camSpace.y > 0 - theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(30f, true) && camSpace.y < Screen.height / 2 + theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(15f, true))
                    {
                        if (camSpace.x > 0 - theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.splitHorizontalTeleportCheckBuffer, false) && camSpace.x < Screen.width + theSinglePlayerWrap.GetValueAdjustedBasedOnResolution(theSinglePlayerWrap.splitHorizontalTeleportCheckBuffer, false))
                        {
                            inCam = true;
                        }
                        else if (camMovingToPlayer == false)
                        {
                            inCam = false;
                        }
                    }
                    else if (camMovingToPlayer == false)
                    {
                        inCam = false;
                    }
                }

            }
        }
        else
        {
            // Single screen uses a strict, unbuffered test against the full screen.
            camSpace = gameObject.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);

            if (camSpace.x > 0 && camSpace.x < Screen.width && camSpace.y > 0 && camSpace.y < Screen.height)
            {
                inView = true;
            }
            else
            {
                inView = false;
            }
        }




        if (thePlayer == null)
        {
            thePlayer = GameObject.Find("SPPlayer1");
        }

        if (ignoreDistanceFromPlayerVar == false)
        {
            // Pinning z here means that camera depth always equals the configured distance,
            // whatever the following or easing code wrote earlier.
            transform.position = new Vector3(transform.position.x, transform.position.y, -distanceFromPlayer);
        }

        // The axis with the larger gap is set to speed 75, and the other axis gets a proportional
        // speed. For example, gaps 8 and 4 give a ratio of 0.5, so with x at 75 the y speed
        // becomes 37.5. Equal gaps leave both speeds unchanged.
        if (xCamDistanceFromPlayer > yCamDistanceFromPlayer)
        {
            float ratio = yCamDistanceFromPlayer / xCamDistanceFromPlayer;
            speedYCamMovingToPlayer.y = speedXCamMovingToPlayer.x * ratio;
            speedXCamMovingToPlayer.x = 75;
        }
        else if (xCamDistanceFromPlayer < yCamDistanceFromPlayer)
        {
            float ratio = xCamDistanceFromPlayer / yCamDistanceFromPlayer;
            speedXCamMovingToPlayer.x = speedYCamMovingToPlayer.y * ratio;
            speedYCamMovingToPlayer.y = 75;
        }

        // Default mode re-anchors the ease while idle, and alternate mode re-anchors it on every
        // easing step. Both reset the timer while idle, so each new ease starts at ratio 0.
        if (alternateCamMove == false)
        {
            if (camMovingToPlayer == false)
            {
                startPosCamMoveToPlayer = gameObject.transform.position;
                timePassed = 0;
                timeRatio = 0;
            }
        }
        else
        {
            if (camMovingToPlayer == true)
            {
                startPosCamMoveToPlayer = gameObject.transform.position;
            }
            if (camMovingToPlayer == false)
            {
                timePassed = 0;
                timeRatio = 0;
            }
        }

        if (camMovingToPlayer == true && followObject != null)
        {
            if (SPSplitScreen == true)
            {
                if (inCam == true)
                {
                    // In split screen, when the player is below this camera, the vertical blocks
                    // are lifted. The ease step then runs only if the other camera is not
                    // following, and only if upward movement is not blocked or lockY is already
                    // on.
                    if (gameObject.name == "SPSplitCamera1")
                    {
                        if (inCam == true)
                        {
                            if (thePlayer.transform.position.y < gameObject.transform.position.y)
                            {
                                lockY = false;
                                cantMoveUp = false;
                            }
                        }
                        if (theCam2.GetComponent<SPCameraFollowObject>().cameraFollowing == true)
                        {

                        }
                        else if (cantMoveUp == false || lockY == true)
                        {
                            MoveToPlayerSmoothly();
                        }
                    }
                    else if (gameObject.name == "SPSplitCamera2")
                    {
                        if (inCam == true)
                        {
                            if (thePlayer.transform.position.y < gameObject.transform.position.y)
                            {
                                lockY = false;
                                cantMoveUp = false;
                            }
                        }
                        if (theCam1.GetComponent<SPCameraFollowObject>().cameraFollowing == true)
                        {

                        }
                        else if (cantMoveUp == false || lockY == true)
                        {
                            MoveToPlayerSmoothly();
                        }
                    }
                }
            }
            else
            {
                // Single screen advances the ease inline rather than through MoveToPlayerSmoothly.
                // When the travel time ends, following starts, unless the player is above the
                // camera and cantMoveUp is set.
                if (theWatermark == null)
                {
                    theWatermark = GameObject.Find("Watermark");
                }

                if (theWatermark.GetComponent<NewGamePlusControl>().trailer02ZoomOutMode == true)
                {
                    if (timePassed < trailer02ZoomOutCamMoveToPlayerTime)
                    {
                        if (timePassed < trailer02ZoomOutCamMoveToPlayerTime)
                        {
                            timePassed += Time.fixedDeltaTime;
                        }
                        else
                        {
                            timePassed = trailer02ZoomOutCamMoveToPlayerTime;
                        }
                    }
                    else
                    {
                        if (transform.position.y < thePlayer.transform.position.y)
                        {
                            if (cantMoveUp == true)
                            {

                            }
                            else
                            {
                                cameraFollowing = true;
                            }
                        }
                        else
                        {
                            cameraFollowing = true;
                        }
                    }
                }
                else
                {
                    if (timePassed < camMoveToPlayerTravelTime)
                    {
                        if (timePassed < camMoveToPlayerTravelTime)
                        {
                            timePassed += Time.fixedDeltaTime;
                        }
                        else
                        {
                            timePassed = camMoveToPlayerTravelTime;
                        }
                    }
                    else
                    {
                        if (transform.position.y < thePlayer.transform.position.y)
                        {
                            if (cantMoveUp == true)
                            {

                            }
                            else
                            {
                                cameraFollowing = true;
                            }
                        }
                        else
                        {
                            cameraFollowing = true;
                        }
                    }
                }

                // The ratio uses the trailer travel time, the normal travel time, or
                // alternateCamMoveTime, matching the mode used to cap the timer.
                if (alternateCamMove == false)
                {
                    if (theWatermark.GetComponent<NewGamePlusControl>().trailer02ZoomOutMode == true)
                    {
                        timeRatio = timePassed / trailer02ZoomOutCamMoveToPlayerTime;
                    }
                    else
                    {
                        timeRatio = timePassed / camMoveToPlayerTravelTime;
                    }
                }
                else
                {
                    timeRatio = timePassed / alternateCamMoveTime;
                }

                // The ease targets thePlayer's position, not followObject's, so an offset only
                // applies once following snaps. A camera below the target with upward movement
                // blocked and lockY off is not moved.
                if (specialIntroCam == false)
                {
                    if (transform.position.y < followObject.transform.position.y)
                    {
                        if (lockY == false)
                        {
                            if (cantMoveUp == false)
                            {
                                transform.position = new Vector3((Mathf.SmoothStep(startPosCamMoveToPlayer.x, thePlayer.transform.position.x, timeRatio)), (Mathf.SmoothStep(startPosCamMoveToPlayer.y, thePlayer.transform.position.y, timeRatio)), -distanceFromPlayer);
                            }
                            else
                            {

                            }
                        }
                        else
                        {
                            transform.position = new Vector3((Mathf.SmoothStep(startPosCamMoveToPlayer.x, thePlayer.transform.position.x, timeRatio)), (Mathf.SmoothStep(startPosCamMoveToPlayer.y, thePlayer.transform.position.y, timeRatio)), -distanceFromPlayer);
                        }
                    }
                    else
                    {
                        transform.position = new Vector3((Mathf.SmoothStep(startPosCamMoveToPlayer.x, thePlayer.transform.position.x, timeRatio)), (Mathf.SmoothStep(startPosCamMoveToPlayer.y, thePlayer.transform.position.y, timeRatio)), -distanceFromPlayer);
                    }

                }
            }
        }

        // FreezeCamera runs last, so its decision about camMovingToPlayer takes effect on the next
        // step.
        FreezeCamera();
    }

    /// <summary>
    /// The split-screen ease step: it advances the timer, hands over to following once the full
    /// travel time has passed, and moves the camera along a SmoothStep curve from the stored start
    /// point.
    /// </summary>
    void MoveToPlayerSmoothly()
    {
        if (timePassed < camMoveToPlayerTravelTime)
        {
            timePassed += Time.fixedDeltaTime;
        }
        else
        {
            // Reaching the travel time switches this camera to following. In split screen, that in
            // turn makes the other camera hold still.
            timePassed = camMoveToPlayerTravelTime;
            cameraFollowing = true;
        }

        if (alternateCamMove == false)
        {
            timeRatio = timePassed / camMoveToPlayerTravelTime;
        }
        else
        {
            timeRatio = timePassed / alternateCamMoveTime;
        }

        if (specialIntroCam == false)
        {
            // In alternate mode with a shorter alternateCamMoveTime, the ratio can pass 1. For
            // example, travel time 1 and alternate time 0.5 give a ratio above 1 after 0.5 s. From
            // then until following starts at 1 s, the camera is not moved.
            if (timeRatio <= 1)
            {
                if (transform.position.y < followObject.transform.position.y)
                {
                    if (lockY == false)
                    {
                        if (cantMoveUp == false)
                        {
                            transform.position = new Vector3((Mathf.SmoothStep(startPosCamMoveToPlayer.x, thePlayer.transform.position.x, timeRatio)), (Mathf.SmoothStep(startPosCamMoveToPlayer.y, thePlayer.transform.position.y, timeRatio)), -distanceFromPlayer);
                        }
                        else
                        {

                        }
                    }
                    else
                    {
                        transform.position = new Vector3((Mathf.SmoothStep(startPosCamMoveToPlayer.x, thePlayer.transform.position.x, timeRatio)), (Mathf.SmoothStep(startPosCamMoveToPlayer.y, thePlayer.transform.position.y, timeRatio)), -distanceFromPlayer);
                    }
                }
                else
                {
                    transform.position = new Vector3((Mathf.SmoothStep(startPosCamMoveToPlayer.x, thePlayer.transform.position.x, timeRatio)), (Mathf.SmoothStep(startPosCamMoveToPlayer.y, thePlayer.transform.position.y, timeRatio)), -distanceFromPlayer);
                }
            }

        }
    }

    /// <summary>
    /// Decides each step whether the camera is frozen in place or should ease toward the player.
    /// Frozen cameras stop following and easing; unfrozen ones measure their distance to the player
    /// and set camMovingToPlayer for the next step.
    /// </summary>
    public void FreezeCamera()
    {
        if (thePlayerMovement.cameraFrozen == true)
        {
            if (camMovingToPlayer == true && followObject != null)
            {
                // A frozen camera that was easing snaps to the target, unless in permaLock mode.
                // If cantMoveUp or lockY is set, it returns to the saved position, so in those
                // cases it stays where it was.
                Vector3 tempCameraPosition = transform.position;
                camMovingToPlayer = false;
                if (theSinglePlayerWrap.permaLockMode == false)
                {
                    transform.position = new Vector3(followObject.transform.position.x, followObject.transform.position.y, transform.position.z);
                }

                if (cantMoveUp == true)
                {
                    transform.position = tempCameraPosition;
                }

                if (lockY == true)
                {
                    transform.position = tempCameraPosition;
                }
            }
            cameraFollowing = false;
            camMovingToPlayer = false;
        }
        else if (thePlayerMovement.cameraFrozen == false)
        {
            // In split screen, an unfrozen camera drops lockY once the target is below it.
            if (SPSplitScreen == true && followObject != null)
            {
                if (followObject.transform.position.y < transform.position.y)
                {
                    lockY = false;
                }
            }

            if (theSinglePlayerWrap.permaLockMode == false)
            {
                xCamDistanceFromPlayer = Mathf.Abs(transform.position.x - thePlayer.transform.position.x);
                yCamDistanceFromPlayer = Mathf.Abs(transform.position.y - thePlayer.transform.position.y);
                if (SPSplitScreen == true)
                {
                    if (gameObject.name == "SPSplitCamera1")
                    {
                        if (inCam == true)
                        {
                            // When this camera has the player but the other camera is the primary
                            // split camera, the other camera is told to ease instead. Otherwise
                            // this one eases, and a camera without the player stops easing.
                            if (theSinglePlayerWrap.thePrimarySplitCam == theCam2)
                            {
                                theCam2.GetComponent<SPCameraFollowObject>().camMovingToPlayer = true;
                            }
                            else
                            {
                                camMovingToPlayer = true;
                            }
                        }
                        else
                        {
                            camMovingToPlayer = false;
                        }
                    }
                    else if (gameObject.name == "SPSplitCamera2")
                    {
                        if (inCam == true)
                        {
                            if (theSinglePlayerWrap.thePrimarySplitCam == theCam1)
                            {
                                theCam1.GetComponent<SPCameraFollowObject>().camMovingToPlayer = true;
                            }
                            else
                            {
                                camMovingToPlayer = true;
                            }
                        }
                        else
                        {
                            camMovingToPlayer = false;
                        }
                    }
                }
                else if (transform.position.y < thePlayer.transform.position.y)
                {
                    if (cantMoveUp == true)
                    {

                    }
                    else
                    {
                        camMovingToPlayer = true;
                    }
                }
                else
                {
                    camMovingToPlayer = true;
                }
            }
        }


    }

    /// <summary>
    /// Advances the bottom and left border groups by one step of time: each group slides to its end
    /// position and then widens to its end scale. It uses Time.fixedDeltaTime, so it moves at the
    /// configured speeds only when called once per physics step. Each part stops updating once its
    /// moved or scaled flag is set.
    /// </summary>
    public void ParticlesMoveFromCenterToEdges()
    {
        if (playedParticle == false)
        {
            playedParticle = true;
        }

        if (!movedBottomParticle)
        {
            // The renderers are enabled on every call until the move finishes.
            for (int i = 0; i < borderBottomParticles.Length; i++)
            {
                borderBottomParticles[i].GetComponent<Renderer>().enabled = true;
            }

            // The group slides down at borderTopAndBottomSpeed per second. For example, from 0 to
            // an end position of -5 at speed 10 takes 0.5 s. On arrival the scale delay is zeroed
            // so widening can start at once.
            if (borderTopAndBottomCurrentPos > borderTopAndBottomEndPos)
            {
                borderTopAndBottomCurrentPos -= borderTopAndBottomSpeed * Time.fixedDeltaTime;
                borderBottomGroup.transform.localPosition = new Vector3(borderBottomGroup.transform.localPosition.x, borderTopAndBottomCurrentPos, borderBottomGroup.transform.localPosition.z);
            }
            else
            {
                borderTopAndBottomCurrentPos = borderTopAndBottomEndPos;
                borderBottomGroup.transform.localPosition = new Vector3(borderBottomGroup.transform.localPosition.x, borderTopAndBottomEndPos, borderBottomGroup.transform.localPosition.z);
                movedBottomParticle = true;
                borderTopAndBottomScaleDelay = 0;//don't need to delay the scaling now!
            }
        }

        if (!scaledBottomParticle)
        {
            // During the delay, the tracked scale is held at 0.01 but not applied to the
            // transform. Widening therefore starts from 0.01 once the delay ends.
            if (borderTopAndBottomScaleDelay > 0)
            {
                borderTopAndBottomScaleDelay -= Time.fixedDeltaTime;

                borderTopAndBottomCurrentScale = 0.01f;
            }
            else if (borderTopAndBottomCurrentScale < borderTopAndBottomEndScale)
            {
                // The x scale grows at borderTopAndBottomScaleSpeed per second and is clamped to
                // the end scale when reached.
                borderTopAndBottomCurrentScale += borderTopAndBottomScaleSpeed * Time.fixedDeltaTime;
                borderBottomGroup.transform.localScale = new Vector3(borderTopAndBottomCurrentScale, borderBottomGroup.transform.localScale.y, borderBottomGroup.transform.localScale.z);
            }
            else
            {
                borderTopAndBottomCurrentScale = borderTopAndBottomEndScale;
                borderBottomGroup.transform.localScale = new Vector3(borderTopAndBottomEndScale, borderBottomGroup.transform.localScale.y, borderBottomGroup.transform.localScale.z);
                scaledBottomParticle = true;
            }
        }



        if (!movedLeftParticle)
        {
            for (int i = 0; i < borderLeftParticles.Length; i++)
            {
                borderLeftParticles[i].GetComponent<Renderer>().enabled = true;
            }

            // The left group slides along x the same way, using the side speed and the side end
            // position.
            if (borderSideCurrentPos > borderSideEndPos)
            {
                borderSideCurrentPos -= borderSideSpeed * Time.fixedDeltaTime;
                borderLeftGroup.transform.localPosition = new Vector3(borderSideCurrentPos, borderLeftGroup.transform.localPosition.y, borderLeftGroup.transform.localPosition.z);
            }
            else
            {
                borderSideCurrentPos = borderSideEndPos;
                borderLeftGroup.transform.localPosition = new Vector3(borderSideEndPos, borderLeftGroup.transform.localPosition.y, borderLeftGroup.transform.localPosition.z);
                movedLeftParticle = true;
                borderSideScaleDelay = 0;//don't need to delay the scaling now!
            }
        }

        if (!scaledLeftParticle)
        {
            if (borderSideScaleDelay > 0)
            {
                borderSideScaleDelay -= Time.fixedDeltaTime;

                borderSideCurrentScale = 0.01f;
            }
            else if (borderSideCurrentScale < borderSideEndScale)
            {
                // The side group widens along y rather than x, clamped at borderSideEndScale.
                borderSideCurrentScale += borderSideScaleSpeed * Time.fixedDeltaTime;
                borderLeftGroup.transform.localScale = new Vector3(borderLeftGroup.transform.localScale.x, borderSideCurrentScale, borderLeftGroup.transform.localScale.z);
            }
            else
            {
                borderSideCurrentScale = borderSideEndScale;
                borderLeftGroup.transform.localScale = new Vector3(borderLeftGroup.transform.localScale.x, borderSideEndScale, borderLeftGroup.transform.localScale.z);
                scaledLeftParticle = true;
            }
        }
    }

    /// <summary>
    /// Sets the date stamp to the first character's text, for use when the active character
    /// changes.
    /// </summary>
    public void ChangeDateStampTextToChar01()
    {
        theDateStamp.GetComponent<TextMesh>().text = dateStampChar01;
    }

    /// <summary>
    /// Sets the date stamp to the second character's text.
    /// </summary>
    public void ChangeDateStampTextToChar02()
    {
        theDateStamp.GetComponent<TextMesh>().text = dateStampChar02;
    }

    public void ScanLineJitterAnimOnWrap()
    {
    }

    /// <summary>
    /// Draws immediate-mode overlays over the camera image each GUI pass.
    /// </summary>
    void OnGUI()
    {


        if (texture01 == true)
        {
            // This overlay uses a fixed 1280 by 720 rectangle, so it covers the full screen only
            // at that resolution.
            GUI.DrawTexture(new Rect(0, 0, 1280, 720), screenTexture01, ScaleMode.StretchToFill, true, 10f);
        }

        //For split screen: no black bars at all.
        if (blackBarsOn && !SPSplitScreen)
        {
            // Screen.height / 20 is integer division. At a height of 1080, the top bar is 54
            // pixels. The bottom bar starts at 54 * 19.25 = 1039.5 and its height extends past the
            // screen edge, so about 40.5 pixels of it are visible.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height / 20), theBlackBarTexture, ScaleMode.StretchToFill, true, 10f);
            GUI.DrawTexture(new Rect(0, Screen.height / 20 * 19.25f, Screen.width, Screen.height), theBlackBarTexture, ScaleMode.StretchToFill, true, 10f);
        }
    }
}
