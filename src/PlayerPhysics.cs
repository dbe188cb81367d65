/*
 * Moves a box-collider character by raycasting each requested displacement, and stops screen
 * wrapping from carrying it into solid ground. While the camera is frozen, FixedUpdate projects
 * the player onto the edge it would wrap to, finds Ground tiles there and stores them in the
 * solidInWay fields. In split screen a DeathTrigger at that spot respawns the player. Move zeroes
 * the blocked part of the displacement, clamps the rest with three vertical and three horizontal
 * rays, then translates. The final deltaX and deltaY it stores shift the next FixedUpdate's probe
 * points along the motion. FixedUpdate also toggles heat-effect speed and animation flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerPhysics : MonoBehaviour {

	/// <summary>
	/// Layers tested by every raycast in Move: the three vertical movement rays, the three
	/// horizontal movement rays and the two ledge probes. An object outside this mask is passed
	/// through by the rays, though the wrap scans in FixedUpdate still find it by tag.
	/// </summary>
	public LayerMask collisionMask;
	
	/// <summary>
	/// Cached in Start. s and c are copies of the collider's size and center, so every ray origin
	/// in Move is built from transform.position plus these values. If the collider is resized after
	/// Start, the rays keep using the old extents.
	/// </summary>
	private BoxCollider collider;
	private Vector3 s;
	private Vector3 c;
	
	/// <summary>
	/// Outputs of Move, recomputed on each call. grounded and hitCeiling start false and are set
	/// only by wrap blockers or ray hits in that call. FixedUpdate reads grounded to drive the
	/// landing and jumping animation flags.
	/// </summary>
	public bool grounded;
	public bool hitCeiling;
	public bool movementStopped;
	
	private Ray ray;
	private RaycastHit hit;
	
	private Ray ray02;
	private RaycastHit hit02;
	
	/// <summary>
	/// Gap kept between the collider edge and a surface. Rays reach the step length plus skin, and
	/// a hit shortens the step to hit distance minus skin, or to zero when the hit lies within
	/// skin.
	/// </summary>
	private float skin = 0.5f;

	/// <summary>
	/// Displacement of the latest Move after wrap blocking and ray clamping. Move also writes these
	/// fields as it works. FixedUpdate multiplies them by 50 reference pixels to push the projected
	/// exit points in the direction of travel.
	/// </summary>
	public float deltaX;
	public float deltaY;
	
    /// <summary>
    /// Resolved by name in Start. When SPCamera1 exists, all three slots first point at it. The two
    /// split slots are replaced only if SPSplitCamera1 or SPSplitCamera2 are present.
    /// </summary>
    public GameObject theCamera;
    public GameObject theSplitCam01;
    public GameObject theSplitCam02;

    /// <summary>
    /// Follow scripts of the three cameras. Their on-camera detector colliders act as the first
    /// filter of every wrap scan: only a Ground or DeathTrigger object whose bounds intersect one
    /// of these detectors is tested further.
    /// </summary>
    public SPCameraFollowObject theCamFollow;
    public SPCameraFollowObject theCamFollow1;
    public SPCameraFollowObject theCamFollow2;

	private Vector3 playerInScreenSpace;
	private Vector3 playerInCam1Space;
	private Vector3 playerInCam2Space;

	/// <summary>
	/// These are screen distances in pixels of a 1280x720 layout, converted with
	/// GetValueAdjustedBasedOnResolution before use. The enter buffers set how deep a band along an
	/// edge triggers a scan. The exit and farExit buffers set how far inside the opposite edge the
	/// two probe points are placed.
	/// </summary>
	public float exitLeftSideOfScreenBuffer;
	public float enterLeftSideOfScreenBuffer;

	public float exitRightSideOfScreenBuffer;
	public float enterRightSideOfScreenBuffer;

	public float farExitLeftSideOfScreenBuffer;
	public float farExitRightSideOfScreenBuffer;
	public float enterBottomOfScreenBuffer;

	public float exitTopOfScreenBuffer;
	public float enterTopOfScreenBuffer;
	public float exitBottomOfScreenBuffer;

	public float snExitTopOfScreenBuffer;
	public float stExitTopOfScreenBuffer;
	public float snExitBottomOfScreenBuffer;
	public float stExitBottomOfScreenBuffer;
	
	/// <summary>
	/// The stSplitHorizontal buffers replace the plain ones in horizontal split when the Watermark
	/// object reports 16:10 support together with either its dev toggle or its monitor flag.
	/// </summary>
	public float stSplitHorizontalExitTopOfScreenBuffer;
	public float stSplitHorizontalExitBottomOfScreenBuffer;

	public float snEnterTopOfScreenBuffer;
	public float stEnterTopOfScreenBuffer;
	public float snEnterBottomOfScreenBuffer;
	public float stEnterBottomOfScreenBuffer;
	public float farEnterBottomOfScreenBuffer;
	public float slowStartBottomOfScreenBuffer;
	public float snSlowStartBottomOfScreenBuffer;
	public float stSlowStartBottomOfScreenBuffer;
    public float splitHorizontalSlowStartBottomOfScreenBuffer;
    public float splitVerticalSlowStartBottomOfScreenBuffer;
	public float stSplitHorizontalSlowStartBottomOfScreenBuffer;
	public float stSplitVerticalSlowStartBottomOfScreenBuffer;

	/// <summary>
	/// Band depths for vertical split, measured from the edges of each half of the screen and from
	/// its top and bottom.
	/// </summary>
	public float splitVerticalEnterRightSideOfScreenBuffer;
	public float splitVerticalEnterLeftSideOfScreenBuffer;

	public float splitVerticalEnterBottomOfScreenBuffer;
	public float splitVerticalEnterTopOfScreenBuffer;
	
	public float splitHorizontalEnterRightSideOfScreenBuffer;
	public float splitHorizontalEnterLeftSideOfScreenBuffer;
	
	public float splitHorizontalEnterBottomOfScreenBuffer;
	public float splitHorizontalEnterTopOfScreenBuffer;
	public float stSplitHorizontalEnterBottomOfScreenBuffer;
	public float stSplitHorizontalEnterTopOfScreenBuffer;

	public float stSplitVerticalEnterBottomOfScreenBuffer;
	public float stSplitVerticalEnterTopOfScreenBuffer;
	public float stSplitVerticalExitBottomOfScreenBuffer;
	public float stSplitVerticalExitTopOfScreenBuffer;

	public float farExitTopOfScreenBuffer;
	public float farExitBottomOfScreenBuffer;

	/// <summary>
	/// Each field holds a Ground tile found at the spot where a wrap would land, or null. The
	/// letters name the edge being left and the edge arrived at (R, L, T, B), and the digits name
	/// the split camera on each side. FixedUpdate writes these fields, and Move or the split checks
	/// read them to cancel movement into that tile.
	/// </summary>
	public GameObject solidInWayRToL;
	public GameObject solidInWayLToR;
	public GameObject solidInWayBToT;
	public GameObject solidInWayTToB;

	public GameObject solidInWayR2ToL1;
	public GameObject solidInWayL1ToR2;

	public GameObject solidInWayR1ToL2;
	public GameObject solidInWayL2ToR1;

	public GameObject solidInWayT1ToB1;
	public GameObject solidInWayT2ToB2;

	public GameObject solidInWayB1ToT1;
	public GameObject solidInWayB2ToT2;

	public GameObject solidInWayR1ToL1;
	public GameObject solidInWayL1ToR1;

	public GameObject solidInWayR2ToL2;
	public GameObject solidInWayL2ToR2;

	public GameObject solidInWayT1ToB2;
	public GameObject solidInWayB1ToT2;

	public GameObject solidInWayT2ToB1;
	public GameObject solidInWayB2ToT1;

	public int dirMovingWhenWrapBlocked;

	/// <summary>
	/// Cleared at the start of Move's vertical pass. It is set when a vertical ray hits an object
	/// named MovingPlatform; movingPlatform then holds the rigidbody's object if the hit has a
	/// rigidbody, and the collider's object otherwise.
	/// </summary>
	public bool onMovingPlatform;
	public GameObject movingPlatform;

	/// <summary>
	/// Found lazily on the first FixedUpdate from the CharacterSprite child.
	/// </summary>
	private AnimationControl theAnimationControl;

	/// <summary>
	/// Supplies the wrap mode flags read throughout: split screen, horizontal split,
	/// foreground/background wrap, inForeground and wrapFlipsGravity. It also holds the BGZ and FGZ
	/// depths used for layered probes.
	/// </summary>
	private SinglePlayerWrap theSinglePlayerWrap;

	public GameObject thePlayer1;
    public GameObject thePlayer2;
    
    /// <summary>
    /// World-space probe points for single-screen mode. They are recomputed each frozen-camera step
    /// by ScreenToWorldPoint, and every single-screen wrap scan tests them against tile bounds.
    /// </summary>
    public Vector3 exitLeftSideOfScreen;
    public Vector3 farExitLeftSideOfScreen;

    public Vector3 exitRightSideOfScreen;
    public Vector3 farExitRightSideOfScreen;

    public Vector3 exitTopOfScreen;
    public Vector3 farExitTopOfScreen;
	/// <summary>
	/// These are the top probes without any horizontal shift. The scans along the bottom edge test
	/// them alongside the shifted top probes, so a tile directly above the player's column also
	/// counts.
	/// </summary>
	public Vector3 exitTopOfScreenNoDelta;
	public Vector3 farExitTopOfScreenNoDelta;
	public Vector3 exitTopOfScreenDeltaControls;
	public Vector3 farExitTopOfScreenDeltaControls;

	public Vector3 exitBottomOfScreen;
	public Vector3 farExitBottomOfScreen;
	
	/// <summary>
	/// Screen-pixel thresholds compared with the player's WorldToScreenPoint position. They are
	/// derived each step from the enter buffers.
	/// </summary>
	public float enterLeftSideOfScreen;
	public float enterRightSideOfScreen;

	public float enterTopOfScreen;
	public float enterBottomOfScreen;
	public float farEnterBottomOfScreen;
	public float slowStartBottomOfScreen;

	/// <summary>
	/// Per-camera probe points for split screen, placed on edges of the camera whose view the
	/// player would enter.
	/// </summary>
	public Vector3 exitLeftSideCam1;
	public Vector3 exitRightSideCam1;

	public Vector3 exitLeftSideCam2;
	public Vector3 exitRightSideCam2;

	public Vector3 exitTopCam1;
	public Vector3 exitTopCam2;

	public Vector3 exitBottomCam1;
	public Vector3 exitBottomCam2;

	/// <summary>
	/// Per-camera pixel thresholds for split screen. They are compared with the player's projection
	/// in the named camera.
	/// </summary>
	public float enterLeftSideCam1;
	public float enterRightSideCam1;

	public float enterLeftSideCam2;
	public float enterRightSideCam2;

	public float enterTopCam1;
	public float enterTopCam2;

	public float enterBottomCam1;
	public float enterBottomCam2;

	/// <summary>
	/// Vertical offset in world units for a second probe below each vertical-split side exit point,
	/// so a tile just under the projected row also blocks.
	/// </summary>
	public float splitVertSideAlsoCheckBuffer;

	/// <summary>
	/// Refilled from FindGameObjectsWithTag("Ground") before each scan. The lookup runs again for
	/// every band the player is in, so tiles created or destroyed during play are seen on the next
	/// step.
	/// </summary>
	public GameObject[] groundTiles;

	public PlayerMovement thePlayerMovement;

	/// <summary>
	/// Scratch flag for a single scan: set to false before the loop, set to true on a match, and
	/// checked after the loop to clear the blocker when nothing matched. The loop does not stop at
	/// a match, so when several tiles qualify, the last one in the array is stored.
	/// </summary>
	public bool areAnyTilesInWay;

	/// <summary>
	/// Latches that limit each side to one ledge particle per ledge. A latch is set when its
	/// particle plays, and cleared when that side's probe finds an object not named MovingPlatform
	/// below it again.
	/// </summary>
	public bool spawnedLeftLedgeParticle;
	public bool spawnedRightLedgeParticle;

	/// <summary>
	/// Passed to PlayerParticles when a ledge particle plays. Move sets it from Ground-tagged
	/// vertical ray hits, and the bottom-to-top wrap scans in FixedUpdate set it from the tile at
	/// the far edge.
	/// </summary>
	public GameObject groundPlayerIsOn;

	/// <summary>
	/// When true, the single-screen left, top, slow-start and far-bottom tile scans are skipped, so
	/// their blockers end up null. The right-edge scan runs regardless.
	/// </summary>
	public bool trailerMode;

	/// <summary>
	/// Vertical split only. The timer is reset to its base every frozen-camera step. Once the
	/// camera unfreezes, it counts down by fixedDeltaTime, and the eight vertical-split blockers
	/// are kept until it is no longer above zero.
	/// </summary>
	public float setSolidInWaysToNullTimerBase;
	public float setSolidInWaysToNullTimer;

	/// <summary>
	/// Found by name in Start; horizontal split reads its 16:10 flags through this object. The
	/// outer guard of FixedUpdate uses the static Watermark.theWatermark instead.
	/// </summary>
	public GameObject theWatermark;

    /// <summary>
    /// Caches the collider extents, camera references and sibling components. FixedUpdate and Move
    /// dereference theCamera, the follow scripts, theSinglePlayerWrap, thePlayerMovement and
    /// theWatermark directly, so these objects must exist in the scene before play steps begin.
    /// </summary>
    void Start()
    {

        collider = GetComponent<BoxCollider>();
        s = collider.size;
        c = collider.center;

		// SPCamera1 fills all three camera slots first. The split-camera lookups that follow
		// overwrite the second and third slots only when those objects exist.
		if(GameObject.Find ("SPCamera1") != null)
		{
			theCamera = GameObject.Find ("SPCamera1");
			theSplitCam01 = GameObject.Find ("SPCamera1");
			theSplitCam02 = GameObject.Find ("SPCamera1"); 

		}
		if(GameObject.Find ("SPSplitCamera1") != null)
		{
			theSplitCam01 = GameObject.Find ("SPSplitCamera1");
		}
		if(GameObject.Find ("SPSplitCamera2") != null)
		{
			theSplitCam02 = GameObject.Find ("SPSplitCamera2");
		}
			
        if(theCamera != null)
        {
        theCamFollow = theCamera.GetComponent<SPCameraFollowObject>();
		}

        if(theSplitCam01 != null)
        {
        theCamFollow1 = theSplitCam01.GetComponent<SPCameraFollowObject>();
		}

        if(theSplitCam02 != null)
        {
        theCamFollow2 = theSplitCam02.GetComponent<SPCameraFollowObject>();
		}

        dirMovingWhenWrapBlocked = -2;

        theSinglePlayerWrap = GetComponent<SinglePlayerWrap>();

		thePlayerMovement = GetComponent<PlayerMovement>();

		// The timer starts full, so the grace period also applies to the first unfreeze after
		// spawn.
		setSolidInWaysToNullTimer = setSolidInWaysToNullTimerBase;

		theWatermark = GameObject.Find ("Watermark");

    }

    /// <summary>
    /// Builds the wrap blockers for the active mode, then updates animation flags. Branch order:
    /// single screen or split screen, then vertical or horizontal split, then whether
    /// PlayerMovement has the camera frozen. Scans run only while the camera is frozen. When it is
    /// not, blockers are cleared at once, except in vertical split, which waits for the timer.
    /// </summary>
    void FixedUpdate()
    {
		// Nothing in this step runs while the static Watermark reports MPRedux, including the
		// animation flag updates at the end.
		if (Watermark.theWatermark.MPRedux == false) 
		{
			if (theSinglePlayerWrap.SPSplitScreen == false)
			{
				if (thePlayerMovement.cameraFrozen == true) 
				{
					// In foreground/background wrap, the probe depth is the other layer's z: BGZ
					// while in the foreground and FGZ otherwise. This places the points on the
					// layer the wrap would move the player to.
					if(theSinglePlayerWrap.backgroundForegroundWrap == true)
					{
						if(theSinglePlayerWrap.inForeground == true)
						{
							// The side probes' row is the player's screen y minus |deltaY| times
							// 50 reference pixels, so it moves down whichever way the player
							// travels. Example at 1920x1080 with buffer 20 and deltaY 0.1: x =
							// 20*1920/1280 = 30 pixels, and y = player y - 0.1*75 = player y - 7.5
							// pixels.
							exitLeftSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f + (GetValueAdjustedBasedOnResolution (exitLeftSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position).y + (Mathf.Abs (deltaY * (GetValueAdjustedBasedOnResolution (50.0f, true)))) * -1.0f, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							farExitLeftSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f + (GetValueAdjustedBasedOnResolution (farExitLeftSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position).y + (Mathf.Abs (deltaY * (GetValueAdjustedBasedOnResolution (50.0f, true)))) * -1.0f, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							
							exitRightSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(exitRightSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + (Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50, true)))) * -1, Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							farExitRightSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(farExitRightSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + (Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50, true)))) * -1, Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							
							// In this foreground branch the top probes use the player's screen x
							// with no deltaX shift, while the bottom probes and the background
							// branch's top probes add deltaX times 50 reference pixels.
							exitTopOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x, Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							farExitTopOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x, Screen.height - (GetValueAdjustedBasedOnResolution(farExitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							
							exitBottomOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							farExitBottomOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(farExitBottomOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.BGZ))));
							
						}
						else 
						{
							// Background branch: same layout, but probes are placed at the FGZ
							// depth.
							exitLeftSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f + (GetValueAdjustedBasedOnResolution (exitLeftSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position).y + (Mathf.Abs (deltaY * (GetValueAdjustedBasedOnResolution (50.0f, true)))) * -1.0f, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							farExitLeftSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f + (GetValueAdjustedBasedOnResolution (farExitLeftSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position).y + (Mathf.Abs (deltaY * (GetValueAdjustedBasedOnResolution (50.0f, true)))) * -1.0f, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							
							exitRightSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(exitRightSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + (Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50, true)))) * -1, Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							farExitRightSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(farExitRightSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + (Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50, true)))) * -1, Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							
							exitTopOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							farExitTopOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(farExitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							
							exitBottomOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							farExitBottomOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(farExitBottomOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - theSinglePlayerWrap.FGZ))));
							
						}
					}
					else 
					{
						// Without layered wrap, the probe depth is the camera-to-player z
						// distance. The side probes move up or down with the sign of deltaY
						// (deltaY times 50 reference pixels).
						exitLeftSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f + (GetValueAdjustedBasedOnResolution (exitLeftSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution (50.0f, true)), Mathf.Abs (theCamera.transform.position.z - gameObject.transform.position.z))));
						farExitLeftSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint (new Vector3 (0f + (GetValueAdjustedBasedOnResolution (farExitLeftSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution (50.0f, true)), Mathf.Abs (theCamera.transform.position.z - gameObject.transform.position.z))));
						
						exitRightSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(exitRightSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution(50, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
						farExitRightSideOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(farExitRightSideOfScreenBuffer, false)), theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution(50, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
						
						// Only the direction of deltaX reaches the top probes. Any rightward
						// motion shifts them by +25 reference pixels, any leftward motion by -25,
						// and no motion by 0, so the offset does not grow with speed as the bottom
						// probes' offset does. Example at width 1280: a deltaX of 0.02 or 0.9 both
						// give +25 pixels.
						float deltaXAdjuster;
						if(deltaX > 0)
						{
							deltaXAdjuster = 0.5f;
						}
						else if(deltaX < 0)
						{
							deltaXAdjuster = -0.5f;
						}
						else
						{
							deltaXAdjuster = 0.0f;
						}
						
						exitTopOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaXAdjuster * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
						farExitTopOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaXAdjuster * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(farExitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
						// Unshifted copies of the top probes. The two bottom-band scans test all
						// four top points.
						exitTopOfScreenNoDelta = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x, Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
						farExitTopOfScreenNoDelta = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x, Screen.height - (GetValueAdjustedBasedOnResolution(farExitTopOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
						
						exitBottomOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
						farExitBottomOfScreen = (theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(farExitBottomOfScreenBuffer, true)), Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))));
					}
				}
				
				
				// Second frozen-camera branch, holding the scans. The probe points above were
				// refreshed this same step.
				if (thePlayerMovement.cameraFrozen == true) 
				{
					// Player's pixel position in the single camera. Every band threshold below is
					// compared with it.
					playerInScreenSpace = theCamera.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position);
					
					if(theSinglePlayerWrap.backgroundForegroundWrap == false)
					{
						// Both branches compute the same threshold. Example at width 1920 with
						// buffer 40: 1920 - 60 = 1860 pixels.
						enterRightSideOfScreen = Screen.width - (GetValueAdjustedBasedOnResolution (enterRightSideOfScreenBuffer, false));
					}
					else
					{
						enterRightSideOfScreen = Screen.width - (GetValueAdjustedBasedOnResolution (enterRightSideOfScreenBuffer, false));
					}
					
					// In the right-edge band, a wrap would place the player at the left edge, so
					// the left probes are tested against tiles.
					if (playerInScreenSpace.x >= enterRightSideOfScreen) 
					{
						areAnyTilesInWay = false;
						// A fresh tag lookup for this scan; scanning is skipped entirely outside
						// the band, which keeps the cost to edge frames.
						groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
						foreach (GameObject go in groundTiles) 
						{

                            // Every single-screen scan checks all four detectors, including both
                            // split cameras' detectors, so those references must be set even in
                            // single-screen mode.
                            if(theCamFollow.theOnCamDetector01.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                            || theCamFollow.theOnCamDetector02.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                            || theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                            || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                            {

							// Bounds.Contains is an axis-aligned box test in three dimensions, so
							// the probe's depth must fall inside the tile's z extent as well as
							// its x and y. Either the near or the far probe is enough to block.
							if (go.GetComponent<Collider> ().bounds.Contains (exitLeftSideOfScreen) 
                                || go.GetComponent<Collider> ().bounds.Contains (farExitLeftSideOfScreen)) 
                                {
                                    solidInWayRToL = go;
                                    areAnyTilesInWay = true;
                                }
							
                            }
						}
						
						// No tile qualified this step, so any blocker kept from an earlier step is
						// dropped.
						if (areAnyTilesInWay == false) 
						{
							solidInWayRToL = null;
						}
					}
					else 
					{
						// Outside the band the blocker is cleared unconditionally.
						solidInWayRToL = null;
					}
					
					// Every branch yields the same left threshold: the scaled buffer measured from
					// x = 0.
					if(theSinglePlayerWrap.backgroundForegroundWrap == false)
					{
						enterLeftSideOfScreen = 0f + (GetValueAdjustedBasedOnResolution (enterLeftSideOfScreenBuffer, false));
					}
					else
					{
						if(theSinglePlayerWrap.inForeground == true)
						{
							enterLeftSideOfScreen = 0f + (GetValueAdjustedBasedOnResolution (enterLeftSideOfScreenBuffer, false));
						}
						else
						{
							enterLeftSideOfScreen = 0f + (GetValueAdjustedBasedOnResolution (enterLeftSideOfScreenBuffer, false));
						}
					}
					
					// Mirror of the right-edge case: near the left edge, the right probes are
					// tested. With trailerMode on, the loop is skipped and the blocker is cleared.
					if (playerInScreenSpace.x <= enterLeftSideOfScreen) 
					{
						areAnyTilesInWay = false;
						groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
						
						if(!trailerMode)
						{
							foreach (GameObject go in groundTiles) 
							{
								

                                if(theCamFollow.theOnCamDetector01.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow.theOnCamDetector02.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {

								if (go.GetComponent<Collider> ().bounds.Contains (exitRightSideOfScreen) 
                                    || go.GetComponent<Collider> ().bounds.Contains (farExitRightSideOfScreen)) 
                                    {
                                        solidInWayLToR = go;
                                        areAnyTilesInWay = true;
                                    }
								
                                }
							}
						}
						
						if (areAnyTilesInWay == false) 
						{
							solidInWayLToR = null;
						}
					}
					else
					{
						solidInWayLToR = null;
					}
					
					// With gravity-flipping wrap and inverted gravity, the top band is half as
					// deep, so the top scan starts closer to the edge. Example at height 720 with
					// buffer 100: the threshold is 620 normally and 670 when inverted.
					if(theSinglePlayerWrap.backgroundForegroundWrap == false)
					{
						if(GetComponent<SinglePlayerWrap>().wrapFlipsGravity == true)
						{
							if(GetComponent<PlayerMovement>().gravityInverted == false)
							{
								enterTopOfScreen = Screen.height - (GetValueAdjustedBasedOnResolution (enterTopOfScreenBuffer, true));
							}
							else
							{
								enterTopOfScreen = Screen.height - (GetValueAdjustedBasedOnResolution (enterTopOfScreenBuffer / 2.0f, true));
							}										
						}
						else
						{
							enterTopOfScreen = Screen.height - (GetValueAdjustedBasedOnResolution (enterTopOfScreenBuffer, true));
						}
					}
					else
					{
						enterTopOfScreen = Screen.height - (GetValueAdjustedBasedOnResolution (enterTopOfScreenBuffer, true));
					}
					
					// In the top band, the bottom probes are tested to find a tile that would
					// block an upward wrap.
					if (playerInScreenSpace.y >= enterTopOfScreen) 
					{
						areAnyTilesInWay = false;
						groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
						
						if(!trailerMode)
						{
							foreach (GameObject go in groundTiles) 
							{
								

                                    if(theCamFollow.theOnCamDetector01.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow.theOnCamDetector02.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                    {

								if (go.GetComponent<Collider> ().bounds.Contains (exitBottomOfScreen) 
                                    || go.GetComponent<Collider> ().bounds.Contains (farExitBottomOfScreen)) 
                                    {
                                        solidInWayTToB = go;
                                        areAnyTilesInWay = true;
                                    }
								
                                }
							}
						}
						
						if (areAnyTilesInWay == false) 
						{
							solidInWayTToB = null;
						}
					}
					else 
					{
						solidInWayTToB = null;
					}
					
					// Without layered wrap, both bottom bands are measured up from y = 0. In
					// layered wrap, slowStartBottomOfScreen is not assigned here and keeps its
					// last value, and the far band is doubled while in the foreground.
					if(theSinglePlayerWrap.backgroundForegroundWrap == false)
					{
						farEnterBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (farEnterBottomOfScreenBuffer, true));
						slowStartBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (slowStartBottomOfScreenBuffer, true));
					}
					else 
					{
						if(theSinglePlayerWrap.inForeground == true)
						{
							farEnterBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (farEnterBottomOfScreenBuffer*2.0f, true));
						}
						else
						{
							farEnterBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (farEnterBottomOfScreenBuffer, true));
						}
					}
					
					// In the slow-start band, a tile at any of the four top probes turns on
					// PlayerMovement's heat-effect speed. The loop only ever sets the flag, so
					// inside the band it keeps its previous value when nothing matches.
					if (playerInScreenSpace.y < slowStartBottomOfScreen) 
					{
						areAnyTilesInWay = false;
						groundTiles = GameObject.FindGameObjectsWithTag ("Ground");

						if(!trailerMode)
						{
							foreach (GameObject go in groundTiles) 
							{
								

                                    if(theCamFollow.theOnCamDetector01.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow.theOnCamDetector02.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                    {

                                if (go.GetComponent<Collider> ().bounds.Contains (exitTopOfScreen) 
                                || go.GetComponent<Collider> ().bounds.Contains (farExitTopOfScreen)
								|| go.GetComponent<Collider> ().bounds.Contains (exitTopOfScreenNoDelta)
								|| go.GetComponent<Collider> ().bounds.Contains (farExitTopOfScreenNoDelta)) 
                                    {
                                        // Several matching tiles simply set the same flag again.
                                        GetComponent<PlayerMovement>().usingHeatEffectSpeed = true;
                                    }
								
                                }
							}
						}
						
					}
					else
					{
						// Outside the band, the heat-effect speed is cleared unless PlayerMovement
						// reports the player inside a heat effect.
						if(GetComponent<PlayerMovement>().inHeatEffect == false)
						{
							GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
						}
					}
					
					// Far-bottom band: a tile at the top probes becomes solidInWayBToT, which Move
					// uses to stop a downward wrap. The same tile is recorded as groundPlayerIsOn.
					if (playerInScreenSpace.y <= farEnterBottomOfScreen) 
					{
						areAnyTilesInWay = false;
						groundTiles = GameObject.FindGameObjectsWithTag ("Ground");

						if(!trailerMode)
						{
							foreach (GameObject go in groundTiles) 
							{
								

                                    if(theCamFollow.theOnCamDetector01.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow.theOnCamDetector02.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                    || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                    {

								if (go.GetComponent<Collider> ().bounds.Contains (exitTopOfScreen) 
                                || go.GetComponent<Collider> ().bounds.Contains (farExitTopOfScreen)
								|| go.GetComponent<Collider> ().bounds.Contains (exitTopOfScreenNoDelta)
								|| go.GetComponent<Collider> ().bounds.Contains (farExitTopOfScreenNoDelta)) 
                                    {
                                        solidInWayBToT = go;
                                        groundPlayerIsOn = go;
                                        areAnyTilesInWay = true;
                                    }
								
                                }
							}
						}
						
						if (areAnyTilesInWay == false) 
						{
							solidInWayBToT = null;
						}
					}
					else
					{
						solidInWayBToT = null;
					}
				}
				else
				{
					// While the camera is not frozen, all four single-screen blockers are dropped
					// at once, and the heat-effect speed is cleared unless the player is inside a
					// heat effect.
					solidInWayRToL = null;
					solidInWayLToR = null;
					solidInWayTToB = null;
					solidInWayBToT = null;
					
					if(GetComponent<PlayerMovement>().inHeatEffect == false)
					{
						GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
					}
				}
			}
			else
			{
				// Vertical split, as the half-screen checks below assume: camera 1 covers x below
				// Screen.width/2 and camera 2 the right half. Side wraps cross between the halves,
				// while top and bottom wraps stay within one camera. Screen.width / 2 is integer
				// division, so an odd width such as 1365 splits at 682.
				if(theSinglePlayerWrap.horizontalSplit == false)
				{
					if (thePlayerMovement.cameraFrozen == true) 
					{
						// Resetting the timer on every frozen step makes the unfrozen countdown
						// always start from the full base.
						setSolidInWaysToNullTimer = setSolidInWaysToNullTimerBase;
						
						// Top and bottom probes use each camera's own projection of the player,
						// shifted in x by deltaX times 50 reference pixels.
						exitTopCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
						exitTopCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
						exitBottomCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
						exitBottomCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
						// Each side probe lies on an edge of the destination camera but takes its
						// row from the other camera's projection of the player, that is, the view
						// being left. For example, exitLeftSideCam2 sits at x = Screen.width/2 +
						// buffer in camera 2 and uses camera 1's y, because it is tested while the
						// player is in camera 1.
						exitLeftSideCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f + (GetValueAdjustedBasedOnResolution(exitLeftSideOfScreenBuffer, false)), theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution(50f, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
						exitRightSideCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((Screen.width / 2) - (GetValueAdjustedBasedOnResolution(exitRightSideOfScreenBuffer, false)), theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution(50f, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
						exitLeftSideCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((Screen.width / 2) + (GetValueAdjustedBasedOnResolution(exitLeftSideOfScreenBuffer, false)), theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution(50f, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
						exitRightSideCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(exitRightSideOfScreenBuffer, false)), theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + deltaY * (GetValueAdjustedBasedOnResolution(50f, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
						
						// The player's position in both split cameras. Each band check below reads
						// the camera whose half it concerns.
						playerInCam1Space =	theSplitCam01.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position);		
						playerInCam2Space =	theSplitCam02.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position);
						
						// Right edge of the left half. Example at width 1920 with buffer 40: 960 -
						// 60 = 900 pixels.
						enterRightSideCam1 = (Screen.width / 2) - (GetValueAdjustedBasedOnResolution(splitVerticalEnterRightSideOfScreenBuffer, false));
						
						if (playerInCam1Space.x >= enterRightSideCam1) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									// The player's projection in camera 1 must also lie within
									// camera 1's half of the screen and between the top and bottom
									// edges. A projection outside that rectangle does not count as
									// being near this seam.
									if(playerInCam1Space.x < (Screen.width / 2) && playerInCam1Space.x >= 0 && playerInCam1Space.y > 0 && playerInCam1Space.y < Screen.height)
									{                           
										// The second Contains tests a point
										// splitVertSideAlsoCheckBuffer world units below the exit
										// point, widening the probe downward.
										if (go.GetComponent<Collider> ().bounds.Contains (exitLeftSideCam2) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitLeftSideCam2.x, exitLeftSideCam2.y - splitVertSideAlsoCheckBuffer, exitLeftSideCam2.z)))
										{
											solidInWayR1ToL2 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayR1ToL2 = null;
							}
						}
						else 
						{
							solidInWayR1ToL2 = null;
						}
						
						// The same test runs against DeathTrigger objects: a hazard at the arrival
						// point respawns the player. Respawn is called once for each matching
						// trigger, because the loop does not stop after a hit.
						if (playerInCam1Space.x >= enterRightSideCam1) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.x < (Screen.width / 2) && playerInCam1Space.x >= 0 && playerInCam1Space.y > 0 && playerInCam1Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitLeftSideCam2) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitLeftSideCam2.x, exitLeftSideCam2.y - splitVertSideAlsoCheckBuffer, exitLeftSideCam2.z)))
										{
											GetComponent<PlayerDeathControl>().Respawn();	
										}
									}
                                }
							}
						}
						
						// Left edge of camera 1's half, measured from x = 0.
						enterLeftSideCam1 = 0f + (GetValueAdjustedBasedOnResolution(splitVerticalEnterLeftSideOfScreenBuffer, false));
						
						// Near camera 1's left edge, a wrap would reach camera 2's right edge, so
						// exitRightSideCam2 is probed.
						if (playerInCam1Space.x <= enterLeftSideCam1) 
						{
							
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
                                if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.x < (Screen.width / 2) && playerInCam1Space.x >= 0 && playerInCam1Space.y > 0 && playerInCam1Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitRightSideCam2) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitRightSideCam2.x, exitRightSideCam2.y - splitVertSideAlsoCheckBuffer, exitRightSideCam2.z)))
										{
											solidInWayL1ToR2 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayL1ToR2 = null;
							}
						}
						else 
						{
							solidInWayL1ToR2 = null;
						}
						
						if (playerInCam1Space.x <= enterLeftSideCam1) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.x < (Screen.width / 2) && playerInCam1Space.x >= 0 && playerInCam1Space.y > 0 && playerInCam1Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitRightSideCam2) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitRightSideCam2.x, exitRightSideCam2.y - splitVertSideAlsoCheckBuffer, exitRightSideCam2.z)))
										{
											GetComponent<PlayerDeathControl>().Respawn();
										}
									}
                                }
							}
						}
						
						
						// Left edge of camera 2's half, measured from the seam at Screen.width/2.
						enterLeftSideCam2 = (Screen.width / 2) + (GetValueAdjustedBasedOnResolution(splitVerticalEnterLeftSideOfScreenBuffer, false));
						
						// Near camera 2's left edge, the arrival point is camera 1's right edge at
						// the seam. The half check now requires x above Screen.width/2.
						if (playerInCam2Space.x <= enterLeftSideCam2) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.x > (Screen.width / 2) && playerInCam2Space.x <= Screen.width && playerInCam2Space.y > 0 && playerInCam2Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitRightSideCam1) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitRightSideCam1.x, exitRightSideCam1.y - splitVertSideAlsoCheckBuffer, exitRightSideCam1.z)))
										{
											solidInWayL2ToR1 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayL2ToR1 = null;
							}
						}
						else 
						{
							solidInWayL2ToR1 = null;
						}
						
						
						if (playerInCam2Space.x <= enterLeftSideCam2) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.x > (Screen.width / 2) && playerInCam2Space.x <= Screen.width && playerInCam2Space.y > 0 && playerInCam2Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitRightSideCam1) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitRightSideCam1.x, exitRightSideCam1.y - splitVertSideAlsoCheckBuffer, exitRightSideCam1.z)))
										{
											GetComponent<PlayerDeathControl>().Respawn();
										}
									}
                                }
							}
						}
						
						// Outer right edge of the whole screen, used as camera 2's right band.
						enterRightSideCam2 = Screen.width - (GetValueAdjustedBasedOnResolution(splitVerticalEnterRightSideOfScreenBuffer, false));
						
						// Near camera 2's right edge, the arrival point is camera 1's left edge.
						if (playerInCam2Space.x >= enterRightSideCam2) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.x > (Screen.width / 2) && playerInCam2Space.x <= Screen.width && playerInCam2Space.y > 0 && playerInCam2Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitLeftSideCam1) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitLeftSideCam1.x, exitLeftSideCam1.y - splitVertSideAlsoCheckBuffer, exitLeftSideCam1.z)))
										{
											solidInWayR2ToL1 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayR2ToL1 = null;
							}
						}
						else 
						{
							solidInWayR2ToL1 = null;
						}
						
						if (playerInCam2Space.x >= enterRightSideCam2) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.x > (Screen.width / 2) && playerInCam2Space.x <= Screen.width && playerInCam2Space.y > 0 && playerInCam2Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitLeftSideCam1) || go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitLeftSideCam1.x, exitLeftSideCam1.y - splitVertSideAlsoCheckBuffer, exitLeftSideCam1.z)))
										{
											GetComponent<PlayerDeathControl>().Respawn();
										}
									}
                                }
							}
						}
						
						// Camera 1's slow-start band, measured up from y = 0.
						slowStartBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (splitVerticalSlowStartBottomOfScreenBuffer, true));
						
						if (playerInCam1Space.y < slowStartBottomOfScreen) 
						{
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									// Besides the top probe, two points 1 world unit to either
									// side in x are tested, so a tile slightly off the projected
									// column still counts.
									if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam1) 
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x - 1.0f, exitTopCam1.y, exitTopCam1.z))
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x + 1.0f, exitTopCam1.y, exitTopCam1.z))) 
									{
										GetComponent<PlayerMovement>().usingHeatEffectSpeed = true;
									}
                                }
							}
						}
						else 
						{
							if(GetComponent<PlayerMovement>().inHeatEffect == false)
							{
								GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
							}
						}
						
						// Camera 1's bottom band; a tile at camera 1's own top probe blocks a
						// downward wrap within camera 1.
						enterBottomCam1 = 0f + (GetValueAdjustedBasedOnResolution (splitVerticalEnterBottomOfScreenBuffer, true));
						
						if (playerInCam1Space.y <= enterBottomCam1) 
						{
							
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									// Unlike the slow-start test, this one checks only the exact
									// top probe, without the ±1 unit points.
									if(playerInCam1Space.x < (Screen.width / 2) && playerInCam1Space.x >= 0 && playerInCam1Space.y > 0 && playerInCam1Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam1))
										{
											solidInWayB1ToT1 = go;
											groundPlayerIsOn = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayB1ToT1 = null;
							}
						}
						else 
						{
							solidInWayB1ToT1 = null;
						}
						
						// Camera 1's top band, measured down from Screen.height; the arrival point
						// is camera 1's bottom probe.
						enterTopCam1 = (Screen.height) - (GetValueAdjustedBasedOnResolution (splitVerticalEnterTopOfScreenBuffer, true));
						
						if (playerInCam1Space.y >= enterTopCam1) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.x < (Screen.width / 2) && playerInCam1Space.x >= 0 && playerInCam1Space.y > 0 && playerInCam1Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitBottomCam1)) 
										{
											solidInWayT1ToB1 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayT1ToB1 = null;
							}
						}
						else 
						{
							solidInWayT1ToB1 = null;
						}
						
						// Camera 2's slow-start band uses the same buffer, but its loop tests
						// camera 1's top probes, as the camera 1 band does.
						slowStartBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (splitVerticalSlowStartBottomOfScreenBuffer, true));
						
						if (playerInCam2Space.y < slowStartBottomOfScreen) 
						{
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam1) 
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x - 1.0f, exitTopCam1.y, exitTopCam1.z))
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x + 1.0f, exitTopCam1.y, exitTopCam1.z))) 
									{
										GetComponent<PlayerMovement>().usingHeatEffectSpeed = true;
									}
                                }
							}
						}
						else 
						{
							if(GetComponent<PlayerMovement>().inHeatEffect == false)
							{
								GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
							}
						}
						
						// enterBottomCam2 and enterBottomCam1 come from the same buffer, so the
						// next comparison, which reads enterBottomCam1, uses an identical
						// threshold.
						enterBottomCam2 = 0f + (GetValueAdjustedBasedOnResolution (splitVerticalEnterBottomOfScreenBuffer, true));
						
						// Camera 2's bottom band: a tile at camera 2's top probe blocks a downward
						// wrap within camera 2 and becomes groundPlayerIsOn.
						if (playerInCam2Space.y <= enterBottomCam1) 
						{
							
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.x > (Screen.width / 2) && playerInCam2Space.x <= Screen.width && playerInCam2Space.y > 0 && playerInCam2Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam2))
										{
											solidInWayB2ToT2 = go;
											groundPlayerIsOn = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayB2ToT2 = null;
							}
						}
						else 
						{
							solidInWayB2ToT2 = null;
						}
						
						// Camera 2's top band; the arrival point is camera 2's bottom probe.
						enterTopCam2 = (Screen.height) - (GetValueAdjustedBasedOnResolution (splitVerticalEnterTopOfScreenBuffer, true));
						
						if (playerInCam2Space.y >= enterTopCam2) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.x > (Screen.width / 2) && playerInCam2Space.x <= Screen.width && playerInCam2Space.y > 0 && playerInCam2Space.y < Screen.height)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitBottomCam2)) 
										{
											solidInWayT2ToB2 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayT2ToB2 = null;
							}
						}
						else 
						{
							solidInWayT2ToB2 = null;
						}
					}
					else
					{

						// Camera unfrozen: the last blockers are kept for
						// setSolidInWaysToNullTimerBase seconds of physics time. Example with base
						// 0.2 and fixedDeltaTime 0.02: about ten steps count the timer down, and
						// on the first step it is no longer above zero, all eight blockers are
						// cleared.
						if(setSolidInWaysToNullTimer > 0.0f)
						{
							setSolidInWaysToNullTimer -= Time.fixedDeltaTime;
						}
						else
						{
							// Once the timer has run out, these assignments repeat on every later
							// unfrozen step until a frozen step resets the timer.
							solidInWayR1ToL2 = null;
							solidInWayL1ToR2 = null;
							solidInWayL2ToR1 = null;
							solidInWayR2ToL1 = null;
							
							solidInWayB1ToT1 = null;
							solidInWayT1ToB1 = null;
							solidInWayB2ToT2 = null;
							solidInWayT2ToB2 = null;
						}
						
						// The heat-effect speed is cleared at once, independent of the timer.
						if(GetComponent<PlayerMovement>().inHeatEffect == false)
						{
							GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
						}
					}
				}
				else
				{
					// Horizontal split, as the bounds checks below assume: camera 1 covers screen
					// y from Screen.height/2 up, and camera 2 the lower half. Side wraps stay
					// inside one camera, while top and bottom wraps cross between the cameras.
					if (thePlayerMovement.cameraFrozen == true) 
					{
						// On a 16:10 display, as reported by Watermark, the outer top and bottom
						// probes use the stSplitHorizontal buffers. The outer top probe takes its
						// x from camera 2's projection and the outer bottom probe from camera 1's,
						// that is, from the camera the player would be leaving.
						if(theWatermark.GetComponent<Watermark>().supportingSixteenTen == true)
						{
							if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn == true
							|| theWatermark.GetComponent<Watermark>().sixteenTenMonitor == true)
							{
								exitTopCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(stSplitHorizontalExitTopOfScreenBuffer, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
								exitBottomCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(stSplitHorizontalExitBottomOfScreenBuffer, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
							}
							else
							{
								exitTopCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
								exitBottomCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
							}
						}
						else
						{
							exitTopCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), Screen.height - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
							exitBottomCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), 0f + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
						}

						// bottom
						exitTopCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), (Screen.height / 2) - (GetValueAdjustedBasedOnResolution(exitTopOfScreenBuffer, true)), Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
						// This probe and exitTopCam2, just above, sit at the seam: camera 1's
						// bottom at Screen.height/2 plus the buffer and camera 2's top at
						// Screen.height/2 minus the buffer. Each takes its x from the other
						// camera's projection.
						exitBottomCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).x + deltaX * (GetValueAdjustedBasedOnResolution(50f, false)), (Screen.height / 2) + (GetValueAdjustedBasedOnResolution(exitBottomOfScreenBuffer, true)), Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));

						// Side probes stay within the same camera. As in layered single-screen
						// mode, their row always moves down by |deltaY| times 50 reference pixels.
						exitLeftSideCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f + (GetValueAdjustedBasedOnResolution(exitLeftSideOfScreenBuffer, false)), theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50f, true))) * -1, Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
						exitRightSideCam1 = (theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(exitRightSideOfScreenBuffer, false)), theSplitCam01.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50f, true))) * -1, Mathf.Abs(theSplitCam01.transform.position.z - gameObject.transform.position.z))));
						exitLeftSideCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0f + (GetValueAdjustedBasedOnResolution(exitLeftSideOfScreenBuffer, false)), theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50f, true))) * -1, Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));
						exitRightSideCam2 = (theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - (GetValueAdjustedBasedOnResolution(exitRightSideOfScreenBuffer, false)), theSplitCam02.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position).y + Mathf.Abs(deltaY * (GetValueAdjustedBasedOnResolution(50f, true))) * -1, Mathf.Abs(theSplitCam02.transform.position.z - gameObject.transform.position.z))));

						playerInCam1Space =	theSplitCam01.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position);		
						playerInCam2Space =	theSplitCam02.GetComponent<Camera>().WorldToScreenPoint (gameObject.transform.position);

						// Both cameras span the full screen width here, so the right bands are
						// measured from Screen.width.
						enterRightSideCam1 = Screen.width - (GetValueAdjustedBasedOnResolution(splitHorizontalEnterRightSideOfScreenBuffer, false));

						if (playerInCam1Space.x >= enterRightSideCam1) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									// Camera 1's rectangle: y from Screen.height/2 to
									// Screen.height, with x strictly between 0 and Screen.width.
									if(playerInCam1Space.y >= (Screen.height / 2) && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitLeftSideCam1)) 
										{                                
											solidInWayR1ToL1 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}

							if (areAnyTilesInWay == false) 
							{
								solidInWayR1ToL1 = null;
							}
						}
						else 
						{
							solidInWayR1ToL1 = null;
						}



						// Left band of camera 1; the arrival point is camera 1's own right probe.
						enterLeftSideCam1 = 0f + (GetValueAdjustedBasedOnResolution(splitHorizontalEnterLeftSideOfScreenBuffer, false));

						if (playerInCam1Space.x <= enterLeftSideCam1) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.y >= (Screen.height / 2) && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitRightSideCam1)) 
										{
											solidInWayL1ToR1 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayL1ToR1 = null;
							}
						}
						else 
						{
							solidInWayL1ToR1 = null;
						}



						// Camera 2's side bands mirror camera 1's, using the same buffers.
						enterRightSideCam2 = Screen.width - (GetValueAdjustedBasedOnResolution(splitHorizontalEnterRightSideOfScreenBuffer, false));
						
						if (playerInCam2Space.x >= enterRightSideCam2) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									// Camera 2's rectangle: y from 0 up to, but not including,
									// Screen.height/2.
									if(playerInCam2Space.y < (Screen.height / 2) && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitLeftSideCam2)) 
										{                                
											solidInWayR2ToL2 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayR2ToL2 = null;
							}
						}
						else 
						{
							solidInWayR2ToL2 = null;
						}



						enterLeftSideCam2 = 0f + (GetValueAdjustedBasedOnResolution(splitHorizontalEnterLeftSideOfScreenBuffer, false));
						
						if (playerInCam2Space.x <= enterLeftSideCam2) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.y < (Screen.height / 2) && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitRightSideCam2)) 
										{
											solidInWayL2ToR2 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayL2ToR2 = null;
							}
						}
						else 
						{
							solidInWayL2ToR2 = null;
						}




						// Camera 1's slow-start band is measured up from the seam, since its
						// bottom edge is Screen.height/2.
						slowStartBottomOfScreen = (Screen.height / 2) + (GetValueAdjustedBasedOnResolution (splitHorizontalSlowStartBottomOfScreenBuffer, true));
						
						if (playerInCam1Space.y < slowStartBottomOfScreen) 
						{
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam1) 
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x - 1.0f, exitTopCam1.y, exitTopCam1.z))
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x + 1.0f, exitTopCam1.y, exitTopCam1.z))) 
									{
										GetComponent<PlayerMovement>().usingHeatEffectSpeed = true;
									}
                                }
							}
						}
						else 
						{
							if(GetComponent<PlayerMovement>().inHeatEffect == false)
							{
								GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
							}
						}




						// Camera 1's bottom band, just above the seam. A tile at camera 2's top
						// probes (including ±1 world unit in x) becomes solidInWayB1ToT2 and
						// groundPlayerIsOn.
						enterBottomCam1 = (Screen.height / 2) + (GetValueAdjustedBasedOnResolution (splitHorizontalEnterBottomOfScreenBuffer, true));
						
						if (playerInCam1Space.y <= enterBottomCam1) 
						{

							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.y >= (Screen.height / 2) && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width)
									{                           
										// All three points lie on camera 2's top edge at the seam,
										// which is where the player reappears when wrapping down
										// out of camera 1.
										if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam2) 
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam2.x - 1.0f, exitTopCam2.y, exitTopCam2.z))
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam2.x + 1.0f, exitTopCam2.y, exitTopCam2.z))) 
										{
											solidInWayB1ToT2 = go;
											groundPlayerIsOn = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayB1ToT2 = null;
							}
						}
						else 
						{
							solidInWayB1ToT2 = null;
						}

						// The same band and probes are tested for DeathTrigger objects, and each
						// match calls Respawn.
						if (playerInCam1Space.y <= enterBottomCam1) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.y >= (Screen.height / 2) && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam2) 
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam2.x - 1.0f, exitTopCam2.y, exitTopCam2.z))
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam2.x + 1.0f, exitTopCam2.y, exitTopCam2.z))) 
										{
											GetComponent<PlayerDeathControl>().Respawn();
										}
									}
                                }
							}
						}



						// Camera 2's slow-start band is measured from the bottom of the screen,
						// with the 16:10 buffer when Watermark reports that display.
						if(theWatermark.GetComponent<Watermark>().supportingSixteenTen == true)
						{
							if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn == true
							|| theWatermark.GetComponent<Watermark>().sixteenTenMonitor == true)
							{
								slowStartBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (stSplitHorizontalSlowStartBottomOfScreenBuffer, true));
							}
							else
							{
								slowStartBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (splitHorizontalSlowStartBottomOfScreenBuffer, true));
							}
						}
						else
						{
							slowStartBottomOfScreen = 0f + (GetValueAdjustedBasedOnResolution (splitHorizontalSlowStartBottomOfScreenBuffer, true));

						}

						// Camera 2's slow-start test reads camera 1's top probes at the top of the
						// screen, which is where a downward wrap from camera 2 arrives.
						if (playerInCam2Space.y < slowStartBottomOfScreen) 
						{
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam1) 
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x - 1.0f, exitTopCam1.y, exitTopCam1.z))
									|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x + 1.0f, exitTopCam1.y, exitTopCam1.z))) 
									{
										GetComponent<PlayerMovement>().usingHeatEffectSpeed = true;
									}
                                }
							}
						}
						else 
						{
							if(GetComponent<PlayerMovement>().inHeatEffect == false)
							{
								GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
							}
						}


						
						if(theWatermark.GetComponent<Watermark>().supportingSixteenTen == true)
						{
							if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn == true
							|| theWatermark.GetComponent<Watermark>().sixteenTenMonitor == true)
							{
								enterBottomCam2 = 0f + (GetValueAdjustedBasedOnResolution (stSplitHorizontalEnterBottomOfScreenBuffer, true));
							}
							else
							{
								enterBottomCam2 = 0f + (GetValueAdjustedBasedOnResolution (splitHorizontalEnterBottomOfScreenBuffer, true));
							}
						}
						else
						{
							enterBottomCam2 = 0f + (GetValueAdjustedBasedOnResolution (splitHorizontalEnterBottomOfScreenBuffer, true));
						}
						
						// Camera 2's bottom band: a tile at camera 1's top probes blocks the wrap
						// to the top of the screen and becomes groundPlayerIsOn.
						if (playerInCam2Space.y <= enterBottomCam2) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.y < (Screen.height / 2) && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width)
									{                           
										// The ±1 world unit points widen the probe sideways, as in
										// the other bottom-to-top scans of this mode.
										if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam1) 
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x - 1.0f, exitTopCam1.y, exitTopCam1.z))
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x + 1.0f, exitTopCam1.y, exitTopCam1.z))) 
										{										
											solidInWayB2ToT1 = go;
											groundPlayerIsOn = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayB2ToT1 = null;
							}
						}
						else 
						{
							solidInWayB2ToT1 = null;
						}


						if (playerInCam2Space.y <= enterBottomCam2) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.y < (Screen.height / 2) && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitTopCam1) 
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x - 1.0f, exitTopCam1.y, exitTopCam1.z))
										|| go.GetComponent<Collider> ().bounds.Contains (new Vector3(exitTopCam1.x + 1.0f, exitTopCam1.y, exitTopCam1.z))) 
										{										
											GetComponent<PlayerDeathControl>().Respawn();
										}
									}
                                }
							}
						}



						// Camera 1's top band, measured down from Screen.height; the 16:10 buffer
						// applies when Watermark reports that display.
						if(theWatermark.GetComponent<Watermark>().supportingSixteenTen == true)
						{
							if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn == true
							|| theWatermark.GetComponent<Watermark>().sixteenTenMonitor == true)
							{
								enterTopCam1 = (Screen.height) - (GetValueAdjustedBasedOnResolution (stSplitHorizontalEnterTopOfScreenBuffer, true));
							}
							else
							{
								enterTopCam1 = (Screen.height) - (GetValueAdjustedBasedOnResolution (splitHorizontalEnterTopOfScreenBuffer, true));
							}
						}
						else
						{
							enterTopCam1 = (Screen.height) - (GetValueAdjustedBasedOnResolution (splitHorizontalEnterTopOfScreenBuffer, true));
						}

						// Near the top of the screen, the arrival point is camera 2's bottom probe
						// at the bottom of the screen.
						if (playerInCam1Space.y >= enterTopCam1) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.y >= (Screen.height / 2) && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitBottomCam2))
										{
											solidInWayT1ToB2 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayT1ToB2 = null;
							}
						}
						else 
						{
							solidInWayT1ToB2 = null;
						}

						if (playerInCam1Space.y >= enterTopCam1) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam1Space.y >= (Screen.height / 2) && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitBottomCam2))
										{
											GetComponent<PlayerDeathControl>().Respawn();
										}
									}
                                }
							}
						}
						
					
						// Camera 2's top edge is the seam, so its band is measured down from
						// Screen.height/2. This band always uses the plain buffer.
						enterTopCam2 = (Screen.height / 2) - (GetValueAdjustedBasedOnResolution (splitHorizontalEnterTopOfScreenBuffer, true));
						
						// Near the seam in camera 2, the arrival point is camera 1's bottom probe
						// just above the seam.
						if (playerInCam2Space.y >= enterTopCam2) 
						{
							areAnyTilesInWay = false;
							groundTiles = GameObject.FindGameObjectsWithTag ("Ground");
							foreach (GameObject go in groundTiles) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.y < (Screen.height / 2) && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitBottomCam1)) 
										{
											solidInWayT2ToB1 = go;
											areAnyTilesInWay = true;
										}
									}
                                }
							}
							
							if (areAnyTilesInWay == false) 
							{
								solidInWayT2ToB1 = null;
							}
						}
						else 
						{
							solidInWayT2ToB1 = null;
						}

						if (playerInCam2Space.y >= enterTopCam2) 
						{
							GameObject[] go16 = GameObject.FindGameObjectsWithTag ("DeathTrigger");
							foreach (GameObject go in go16) 
							{
								if(theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds)
                                || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(go.GetComponent<Collider>().bounds))
                                {
									if(playerInCam2Space.y < (Screen.height / 2) && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width)
									{                           
										if (go.GetComponent<Collider> ().bounds.Contains (exitBottomCam1)) 
										{
											GetComponent<PlayerDeathControl>().Respawn();
										}
									}
                                }
							}
						}
					}
					else
					{
						// Horizontal split clears all eight of its blockers as soon as the camera
						// unfreezes, without the grace timer used in vertical split.
						solidInWayB1ToT2 = null;

						solidInWayR1ToL1 = null;
						solidInWayL1ToR1 = null;
						solidInWayR2ToL2 = null;
						solidInWayL2ToR2 = null;

						solidInWayB2ToT1 = null;
						solidInWayT1ToB2 = null;
						solidInWayT2ToB1 = null;

						if(GetComponent<PlayerMovement>().inHeatEffect == false)
						{
							GetComponent<PlayerMovement>().usingHeatEffectSpeed = false;
						}
					}
				}
			}
			
			
			
			// Transform.Find returns null when no child named CharacterSprite exists, and reading
			// .gameObject then throws, so the player needs that child with an AnimationControl.
			if(theAnimationControl == null)
			{
				theAnimationControl = transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>();
				
			}
			// grounded is the value left by the latest Move. The landing animation needs
			// AnimationControl's permission, and leaving the ground also clears
			// allowIdleAfterLand.
			if(grounded == true)
			{
				if(theAnimationControl.allowLandAnim == true)
				{
					theAnimationControl.landed = true;
				}
				theAnimationControl.jumping = false;
			}
			else
			{
				theAnimationControl.landed = false;
				theAnimationControl.allowIdleAfterLand = false;
				if(theAnimationControl.allowJumpAnim == true)
				{
					theAnimationControl.jumping = true;
				}
			}
		}
    }
	
	/// <summary>
	/// Scales a pixel length authored for 1280x720 to the current screen: horizontal values by
	/// Screen.width/1280 and vertical values by Screen.height/720. Example: 50 at 1920x1080 gives
	/// 75 in both axes. At 2560x1080, a horizontal 50 gives 100 and a vertical 50 gives 75.
	/// </summary>
	public float GetValueAdjustedBasedOnResolution(float theValue, bool isVertical)
	{
		float adjustedValue;
		
		if(isVertical == false)
		{
			// theValue is a float, so the product is computed in float and the division by 1280
			// keeps fractions instead of truncating.
			adjustedValue = (theValue*Screen.width/1280);
		}
		else
		{
			adjustedValue = (theValue*Screen.height/720);
		}
		
		return adjustedValue;
	}
	
	
    /// <summary>
    /// Applies one step of the given displacement, in this order: wrap blockers, vertical rays,
    /// split-screen checks, ledge probes, side blockers, horizontal rays, then translation.
    /// Vertical movement is resolved before horizontal, so the horizontal rays see this step's
    /// grounded state, but all ray origins use the position from before the step.
    /// </summary>
    public void Move (Vector2 amountToMove)
    {
		
		// With noClip off, collision applies; the noClip path is handled in the else branch at the
		// end.
		if(thePlayerMovement.noClip == false)
		{
			deltaY = amountToMove.y;
			deltaX = amountToMove.x;
			
			Vector3 position = transform.position;
			
			// Contact flags start false on every call. Only blockers and ray hits in this call can
			// set them.
			hitCeiling = false;
			grounded = false;

			// Wrap blockers act before any ray, zeroing the blocked part of deltaY so the player
			// lands on or bumps against the tile at the far edge instead of wrapping into it.
			if(solidInWayBToT != null || solidInWayTToB != null)
			{
				if(solidInWayBToT != null)
				{
					// Mathf.Sign returns 1 for 0, so a deltaY of exactly 0 counts as upward and
					// does not ground the player here.
					float directionY = Mathf.Sign(deltaY);
					if(directionY < 0)
					{
						deltaY = 0;
						grounded = true;
						GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
					}
					else if(directionY > 0)
					{
						
						grounded = false;
					}
				}
				if(solidInWayTToB != null)
				{
					float directionY = Mathf.Sign(deltaY);
					// With inverted gravity, a tile blocking a top-to-bottom wrap acts as a floor,
					// so moving up onto it grounds the player.
					if(GetComponent<PlayerMovement>().gravityInverted == false)
					{
						if(directionY > 0)
						{
							deltaY = 0;
							hitCeiling = true;
							grounded = false;
						}
						else if(directionY < 0)
						{
							hitCeiling = false;
						}
					}
					else
					{
						if(directionY > 0)
						{
							deltaY = 0;
							grounded = true;
							GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
						}
						else if(directionY < 0)
						{
							grounded = false;
						}
					}
				}
			}
			else
			{
				hitCeiling = false;
				grounded = false;
			}
			
			// Platform state is rebuilt from this step's vertical rays only.
			onMovingPlatform = false;
			movingPlatform = null;

			// Three rays along the leading top or bottom edge. i = 0, 1 and 2 give the collider's
			// left edge, center and right edge, at x offsets of -s.x/2, 0 and +s.x/2 from the
			// center.
			for(int i = 0; i < 3; i++)
			{
				float directionY = Mathf.Sign(deltaY);
				// Example with s.x 1 and c.x 0 at position x 5: the rays start at x 4.5, 5 and
				// 5.5.
				float x = position.x + c.x - s.x/2 + s.x/2 * i;
				float y = position.y + c.y + s.y/2 * directionY;
				
				
				ray = new Ray(new Vector3(x, y,  transform.position.z), new Vector2(0,directionY));
				Debug.DrawRay(ray.origin, ray.direction);
				// The ray reaches the step plus skin, so a surface within skin is found even when
				// deltaY is tiny.
				if (Physics.Raycast(ray, out hit, Mathf.Abs(deltaY) + skin, collisionMask) == true) 
				{  
					
					// A MovingPlatform is recognised by object name, through the rigidbody's
					// object when the hit has a rigidbody and through the collider's object
					// otherwise.
					if(hit.rigidbody != null)
					{
						if(hit.rigidbody.gameObject.name == "MovingPlatform")
						{							
							onMovingPlatform = true;
							movingPlatform = hit.rigidbody.gameObject;
						}
					}
					else
					{
						if(hit.collider.gameObject.name != null)
						{
							if(hit.collider.gameObject.name == "MovingPlatform")
							{
								onMovingPlatform = true;
								movingPlatform = hit.collider.gameObject;
							}
						}
					}
					
					// Only Ground-tagged hits update groundPlayerIsOn; other layers in the mask
					// still block but leave it unchanged.
					if(hit.collider.gameObject.tag == "Ground")
					{
						groundPlayerIsOn = hit.collider.gameObject;
					}
					
					// Example: skin 0.5, deltaY -0.8 and a hit 0.9 away give deltaY = -0.9 + 0.5 =
					// -0.4. A hit 0.3 away is within skin and gives 0.
					float dist = Vector3.Distance(ray.origin, hit.point);
					
					if(dist > skin)
					{
						deltaY = dist*directionY - skin*directionY;
					}
					else
					{
						deltaY = 0;
					}
					
					// A downward hit counts as ground, unless gravity-flipping wrap has inverted
					// gravity, in which case it counts as the ceiling. An upward hit is the mirror
					// case. Without SinglePlayerWrap, every hit grounds the player, including
					// upward hits.
					if(directionY < 0)
					{
						if(theSinglePlayerWrap != null)
		               {
			               if(theSinglePlayerWrap.wrapFlipsGravity == true)
			               {
				               if(GetComponent<PlayerMovement>().gravityInverted == false)
				               {
					               grounded = true;
						           GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
				                }
				                else if(GetComponent<PlayerMovement>().gravityInverted == true)
				                {
					                hitCeiling = true;
				                }
			               }
			               else
			               {
				               grounded = true;
						       GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
			                }
		               }
		               else
		               {
			               grounded = true;
						   GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
		               }
					}
					else
					{
						if(theSinglePlayerWrap != null)
						{
						 if(theSinglePlayerWrap.wrapFlipsGravity == true)
						 {
				            if(GetComponent<PlayerMovement>().gravityInverted == false)
				            {
					            hitCeiling = true;
				            }
				            else if(GetComponent<PlayerMovement>().gravityInverted == true)
				            {
					            grounded = true;
						        GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
				           }
						 }
						 else
						 {
							 hitCeiling = true;
						 }
						}
						else 
						{
			               grounded = true;
						   GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
		                }
					}
					// Only the first ray that hits, in left, center, right order, clamps deltaY
					// and sets the flags. The remaining rays are not cast.
					break;
				}
			}
			
			// In split screen, the split blockers are applied after the rays, so they can override
			// the deltaY, grounded and hitCeiling values set above.
			if(GetComponent<SinglePlayerWrap>() != null)
			{
				if(theSinglePlayerWrap.SPSplitScreen == true)
				{
					if(GetComponent<SinglePlayerWrap>() != null)
					{
						if(GetComponent<SinglePlayerWrap>().horizontalSplit == false)
						{
							VerticalSplitScreenChecks();
						}
						else
						{
							HorizontalSplitScreenChecks(); 
						}
					}
				}
			}
			
			
			// Ledge probes run only while grounded. Each casts a ray of length 2 from 0.25 below
			// the position: one ray two collider widths left of center and one 2 units right of
			// center, pointing down, or up with inverted gravity.
			if(grounded == true)
			{
				
				// Example with s.x 1: the left probe is 2 units left of center, matching the right
				// probe's fixed 2 units.
				float rayOriginX = position.x + c.x - s.x * 2;
				float rayOriginY = position.y - 0.25f;
				
				if(thePlayerMovement.gravityInverted == false)
				{
					// Ray normalises its direction, so (0,-2) only means downward. The reach of 2
					// comes from the Raycast's maxDistance.
					ray = new Ray(new Vector3(rayOriginX, rayOriginY,  transform.position.z), new Vector2(0,-2));
					Debug.DrawRay(ray.origin, ray.direction);
				}
				else
				{
					ray = new Ray(new Vector3(rayOriginX, rayOriginY,  transform.position.z), new Vector2(0,2));
					Debug.DrawRay(ray.origin, ray.direction);
				}
				
				if (Physics.Raycast(ray, out hit, 2, collisionMask) == true) 
				{
					// Ground under the probe re-arms the particle. A MovingPlatform hit leaves the
					// latch as it was.
					if(hit.collider.gameObject.name != "MovingPlatform")
					{
						spawnedLeftLedgeParticle = false;
					}
				}
				else
				{
					// A particle plays only when the probe hits nothing, the player is not on a
					// moving platform, no bottom-to-top wrap blocker is set, and this side has not
					// already fired for the current ledge.
					if(onMovingPlatform == false && solidInWayBToT == null
                        && solidInWayB1ToT2 == null && solidInWayB2ToT1 == null 
						&& solidInWayB1ToT1 == null && solidInWayB2ToT2 == null 
						&& spawnedLeftLedgeParticle == false)
					{
						
						if(GetComponent<PlayerMovement>().gravityInverted == false)
						{
							// GenericPlayLedgeParticle returns the advanced pool counter, which
							// must be written back so the next call uses the next pooled particle.
							// The last argument selects the side: 0 for left, 1 for right.
							GetComponent<PlayerParticles>().pooledLedgeParticlesCounter = GetComponent<PlayerParticles>().GenericPlayLedgeParticle(GetComponent<PlayerParticles>().pooledLedgeParticles, GetComponent<PlayerParticles>().pooledLedgeParticlesCounter, groundPlayerIsOn, 0);
						}
						else
						{
							GetComponent<PlayerParticles>().pooledLedgeParticlesUDCounter = GetComponent<PlayerParticles>().GenericPlayLedgeParticle(GetComponent<PlayerParticles>().pooledLedgeParticlesUD, GetComponent<PlayerParticles>().pooledLedgeParticlesUDCounter, groundPlayerIsOn, 0);
						}
						
						
						
						spawnedLeftLedgeParticle = true;
					}
				}
				
				// The right probe uses a fixed 2-unit offset instead of a multiple of the collider
				// width.
				rayOriginX = position.x + c.x + 2;
				rayOriginY = position.y - 0.25f;
				
				if(thePlayerMovement.gravityInverted == false)
				{
					ray = new Ray(new Vector3(rayOriginX, rayOriginY,  transform.position.z), new Vector2(0,-2));
					Debug.DrawRay(ray.origin, ray.direction);
				}
				else
				{
					ray = new Ray(new Vector3(rayOriginX, rayOriginY,  transform.position.z), new Vector2(0,2));
					Debug.DrawRay(ray.origin, ray.direction);
				}
				
				if (Physics.Raycast(ray, out hit, 2, collisionMask) == true) 
				{
					if(hit.collider.gameObject.name != "MovingPlatform")
					{
						spawnedRightLedgeParticle = false;				
					} 
				}
				else
				{
					if(onMovingPlatform == false && solidInWayBToT == null
                        && solidInWayB1ToT2 == null && solidInWayB2ToT1 == null 
						&& solidInWayB1ToT1 == null && solidInWayB2ToT2 == null
						&& spawnedRightLedgeParticle == false)
					{
						if(GetComponent<PlayerMovement>().gravityInverted == false)
						{
							GetComponent<PlayerParticles>().pooledLedgeParticlesCounter = GetComponent<PlayerParticles>().GenericPlayLedgeParticle(GetComponent<PlayerParticles>().pooledLedgeParticles, GetComponent<PlayerParticles>().pooledLedgeParticlesCounter, groundPlayerIsOn, 1);
					    }
					    else
					    {
						    GetComponent<PlayerParticles>().pooledLedgeParticlesUDCounter = GetComponent<PlayerParticles>().GenericPlayLedgeParticle(GetComponent<PlayerParticles>().pooledLedgeParticlesUD, GetComponent<PlayerParticles>().pooledLedgeParticlesUDCounter, groundPlayerIsOn, 1);
					    }
						
						spawnedRightLedgeParticle = true;
					}
				}
				
			}
			
			// Single-screen side blockers cancel movement toward the blocked wrap and mark it
			// stopped. Because Mathf.Sign(0) is 1, a zero deltaX with solidInWayRToL set also
			// marks the player stopped. When neither side blocker nor any vertical blocker is set,
			// movementStopped is cleared before the rays re-evaluate it.
			if(solidInWayRToL != null)
			{
				float directionX = Mathf.Sign(deltaX);
				
				// In split screen these single-screen blockers have no effect; the split checks
				// handle side wraps there.
				if(theSinglePlayerWrap.SPSplitScreen == false)
				{
					if(directionX > 0)
					{
						deltaX = 0;
						movementStopped = true;
					}
					else if(directionX < 0)
					{
						movementStopped = false;
					}
				}
			}
			else if(solidInWayLToR != null)
			{
				float directionX = Mathf.Sign(deltaX);
				
				if(theSinglePlayerWrap.SPSplitScreen == false)
				{
					if(directionX < 0)
					{
						deltaX = 0;
						movementStopped = true;
					}
					else if(directionX > 0)
					{
						movementStopped = false;
					}
				}
			}
			else if(solidInWayBToT == null && solidInWayTToB == null)
			{
				movementStopped = false;
			}
			
			// Three rays from the leading side. Their heights spread wider while airborne, so
			// walls are caught during fast falls and jumps.
			for(int i = 0; i < 3; i++)
			{
				float directionX = Mathf.Sign(deltaX);
				float x = position.x + c.x + s.x/2 * directionX;
				float y;
				
				// Grounded: bottom, middle and top of the collider.
				if(grounded)
				{
					y = position.y + c.y - s.y/2 + s.y/2 * i;
				}
				else
				{
					// Falling at deltaY <= -0.4 spreads the rays to -2, 0 and +2 collider heights
					// around the center. Other airborne steps use -1, 0 and +1 heights.
					if(deltaY <= -0.4f)
					{
						y = position.y + c.y - s.y * 2 + s.y * 2 * i;
					}
					else
					{
						y = position.y + c.y - s.y + s.y * i;
					}
				}
				
				ray = new Ray(new Vector3(x, y,  transform.position.z), new Vector2(directionX,0));
				Debug.DrawRay(ray.origin, ray.direction);
				// Same clamp as the vertical rays. deltaY has already been clamped but not
				// applied, so the origins are at the start-of-step height.
				if (Physics.Raycast(ray, out hit, Mathf.Abs(deltaX) + skin, collisionMask) == true) 
				{
					float dist = Vector3.Distance(ray.origin, hit.point);
					
					if(dist > skin)
					{
						deltaX = dist*directionX - skin*directionX;
					}
					else
					{
						deltaX = 0;
					}
					
					movementStopped = true;
					
					break;
				}
				else
				{
					// A miss clears movementStopped only when no single-screen side blocker is
					// active, so a wrap blocker's stop survives the rays.
					if(solidInWayLToR == null && solidInWayRToL == null)
					{
						movementStopped = false;
					}
				}
			}
			
			// When the camera is not frozen, the single-screen blockers are also dropped here,
			// matching FixedUpdate's unfrozen branch.
			if(GetComponent<PlayerMovement>().cameraFrozen == false)
			{
				solidInWayRToL = null;
				solidInWayLToR = null;
				solidInWayBToT = null;
				solidInWayTToB = null;
			}
			
			
			Vector2 desiredDelta = new Vector2(deltaX, deltaY);
			// Translate defaults to the object's local space, so the delta is applied along the
			// player's own axes.
			transform.Translate(desiredDelta);
		}
		else
		{
			
			
			// No-clip movement is driven only by keyboard axes, ignoring amountToMove, rays and
			// blockers, and it leaves deltaX, deltaY and the contact flags unchanged. Example:
			// right held at 1 and left released give x = noClipSpeed.
			var x = (Input.GetAxis("KeyboardLeft1") * -1.0f + Input.GetAxis("KeyboardRight1")) * thePlayerMovement.noClipSpeed;
        	var y = (Input.GetAxis("KeyboardDown1") * -1.0f + Input.GetAxis("KeyboardUp1")) * thePlayerMovement.noClipSpeed;

			
			Vector2 desiredDelta = new Vector2(x, y);
			transform.Translate(desiredDelta);
		}
	}
	
	/// <summary>
	/// Applies the vertical-split blockers to deltaX and deltaY. Each block recomputes the sign
	/// from the current delta, so a delta zeroed by an earlier block reads as positive in later
	/// blocks, because Mathf.Sign(0) is 1. When several side blockers are set, the last one
	/// processed decides movementStopped.
	/// </summary>
	void VerticalSplitScreenChecks()
	{


		// The side blockers here act regardless of camera state; they become null through
		// FixedUpdate's timer.
		if(solidInWayL1ToR2 != null)
		{
			float directionX = Mathf.Sign(deltaX);
			
			if(directionX < 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else
			{
				movementStopped = false;
			}
		}
		
		if(solidInWayR2ToL1 != null)
		{
			float directionX = Mathf.Sign(deltaX);
			
			if(directionX > 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else
			{
				movementStopped = false;
			}
		}
		
		
		if(solidInWayR1ToL2 != null)
		{
			float directionX = Mathf.Sign(deltaX);
			
			if(directionX > 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else
			{
				movementStopped = false;
			}
		}
		
		
		if(solidInWayL2ToR1 != null)
		{
			float directionX = Mathf.Sign(deltaX);
			
			if(directionX < 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else
			{
				movementStopped = false;
			}
		}
		
		
		
		
		// The top and bottom blockers act only while the camera is frozen. Otherwise each one only
		// clears the flag it controls.
		if(solidInWayT1ToB1 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(GetComponent<PlayerMovement>().cameraFrozen == true)
				{
					float directionY = Mathf.Sign(deltaY);
					if(directionY > 0)
					{
						deltaY = 0;
						hitCeiling = true;
					}
					else
					{
						hitCeiling = false;
					}
				}
				else
				{
					hitCeiling = false;
				}
			}
		}
		
		if(solidInWayB1ToT1 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(GetComponent<PlayerMovement>().cameraFrozen == true)
				{
					float directionY = Mathf.Sign(deltaY);
					if(directionY < 0)
					{
						deltaY = 0;
						grounded = true;
						GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
					}
					else
					{
						grounded = false;
					}
				}
				else
				{
					grounded = false;
				}
			}
		}
		
		
		if(solidInWayB2ToT2 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(GetComponent<PlayerMovement>().cameraFrozen == true)
				{
					float directionY = Mathf.Sign(deltaY);
					if(directionY < 0)
					{
						deltaY = 0;
						grounded = true;
						GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
					}
					else
					{
						grounded = false;
					}
				}
				else
				{
					grounded = false;
				}
			}
		}
		
		if(solidInWayT2ToB2 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(GetComponent<PlayerMovement>().cameraFrozen == true)
				{
					float directionY = Mathf.Sign(deltaY);
					if(directionY > 0)
					{
						deltaY = 0;
						hitCeiling = true;
					}
					else
					{
						hitCeiling = false;
					}
				}
				else
				{
					hitCeiling = false;
				}
			}
		}
	}
	/// <summary>
	/// Applies the horizontal-split blockers. Unlike the vertical version, it takes both signs once
	/// from the incoming deltas, so zeroing a component in one block does not change the direction
	/// that later blocks see.
	/// </summary>
	void HorizontalSplitScreenChecks()
	{
		float directionX = Mathf.Sign(deltaX);
		float directionY = Mathf.Sign(deltaY);
		
		
		
		
		
		if(solidInWayR1ToL1 != null)
		{
			if(directionX > 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else if(directionX < 0)
			{
				movementStopped = false;
			}
		}
		if(solidInWayL1ToR1 != null)
		{
			if(directionX < 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else if(directionX > 0)
			{
				movementStopped = false;
			}
		}
		if(solidInWayR2ToL2 != null)
		{
			if(directionX > 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else if(directionX < 0)
			{
				movementStopped = false;
			}
		}
		if(solidInWayL2ToR2 != null)
		{
			if(directionX < 0)
			{
				deltaX = 0;
				movementStopped = true;
			}
			else if(directionX > 0)
			{
				movementStopped = false;
			}
		}

		
		
		if(solidInWayT1ToB2 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(thePlayerMovement.cameraFrozen == true)
				{
					if(directionY > 0)
					{
						deltaY = 0;
						hitCeiling = true;
					}
					else
					{
						hitCeiling = false;
					}
				}
				else
				{
					hitCeiling = false;
				}
			}
		}
		
		if(solidInWayT2ToB1 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(thePlayerMovement.cameraFrozen == true)
				{
					if(directionY > 0)
					{
						deltaY = 0;
						hitCeiling = true;
					}
					else
					{
						hitCeiling = false;
					}
				}
				else
				{
					hitCeiling = false;
				}
			}
		}
		
		
		
		
		// This blocker also clears itself once the camera is unfrozen; the others wait for
		// FixedUpdate to clear them.
		if(solidInWayB1ToT2 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(thePlayerMovement.cameraFrozen == true)
				{
					if(directionY < 0)
					{
						deltaY = 0;
						grounded = true;
						GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
					}
					else
					{
						grounded = false;
					}
				}
				else
				{
					grounded = false;
					solidInWayB1ToT2 = null;
				}
			}
		}
		
		if(solidInWayB2ToT1 != null)
		{
			if(theSinglePlayerWrap != null)
			{
				if(thePlayerMovement.cameraFrozen == true)
				{
					if(directionY < 0)
					{
						deltaY = 0;
						grounded = true;
						GetComponent<PlayerMovement>().inNoUnlockCamZone = false;
					}
					else
					{
						grounded = false;
					}
				}
				else
				{
					grounded = false;
				}
			}
		}
	}

    void OnDrawGizmos()
    {
    }
}
