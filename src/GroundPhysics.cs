/*
 * Marks this solid object as blocking a screen wrap when the player, with the camera frozen, is
 * about to cross an edge and this object's collider covers the matching point on the opposite
 * edge. Start finds the player, its wrap settings and one or two cameras by scene name. Each
 * Update, while any camera's on-camera detector overlaps this collider, it first projects edge
 * points into the world and then runs one of three checks, chosen by the split-screen settings.
 * The checks compare the player's pixel position with thresholds built from buffers on
 * PlayerPhysics and set the public flags here. The split-screen checks also write or clear
 * matching solidInWay references on PlayerPhysics.
 */
using UnityEngine;

public class GroundPhysics : MonoBehaviour {
	/// <summary>
	/// Set in Start when an object named SPPlayer1 exists; otherwise it keeps its Inspector value,
	/// and Start still reads PlayerPhysics and PlayerMovement from it.
	/// </summary>
	public GameObject thePlayer;
	public SinglePlayerWrap theSinglePlayerWrap;
	/// <summary>
	/// In single-screen mode all three camera fields point at SPCamera1, so code that tests all
	/// three views works unchanged; in split-screen theCamera and theSplitCam1 both hold
	/// SPSplitCamera1.
	/// </summary>
	public GameObject theCamera;
	public GameObject theSplitCam1;
	public GameObject theSplitCam2;
	/// <summary>
	/// World points on the single-screen edges, each inset by the matching exit buffer on
	/// PlayerPhysics. Left and right points sit at the player's screen height, top and bottom
	/// points at the player's screen x. Update rewrites them only while the camera is frozen and
	/// this object is in view.
	/// </summary>
	public Vector3 exitLeftSideOfScreen;
	public Vector3 exitRightSideOfScreen;
	public Vector3 exitRightSideOfCam;
	public Vector3 exitTopOfScreen;
	public Vector3 exitBottomOfScreen;
	/// <summary>
	/// Built like the exit points but inset by the far buffers, which gives a second probe point
	/// per edge; NormalChecks accepts either one.
	/// </summary>
	public Vector3 farExitLeftSideOfScreen;
	public Vector3 farExitRightSideOfScreen;
	public Vector3 farExitTopOfScreen;
	public Vector3 farExitBottomOfScreen;
	/// <summary>
	/// Player position in pixels from theCamera, refreshed by NormalChecks; its x and y are
	/// compared with quarter-screen bounds and with the enter thresholds.
	/// </summary>
	public Vector3 playerInScreenSpace;
	public Vector3 playerInCam1Space;
	public Vector3 playerInCam2Space;
	public Vector3 player1InCam1Space;
	public Vector3 player1InCam2Space;
	public Vector3 player2InCam1Space;
	public Vector3 player2InCam2Space;
	/// <summary>
	/// Pixel thresholds the player must reach on the near edge before a wrap is flagged; each is
	/// recomputed in NormalChecks only when its branch runs.
	/// </summary>
	public float enterRightSideOfScreen;
	public float enterLeftSideOfScreen;
	public float enterBottomOfScreen;
	public float enterTopOfScreen;
	
	/// <summary>
	/// Single-screen flags, one per wrap direction, set by NormalChecks. Each keeps its last value
	/// while the player is outside the quarter of the screen that guards it, and all four reset
	/// once the camera unfreezes.
	/// </summary>
	public bool inWayOfScreenWrapRToL;
	public bool inWayOfScreenWrapLToR;
	public bool inWayOfScreenWrapBToT;
	public bool inWayOfScreenWrapTToB;
	
	/// <summary>
	/// Split-screen edge points per camera, computed in Update. In a vertical split the code treats
	/// camera 1 as screen x from 0 to width/2 and camera 2 as the rest. In a horizontal split
	/// camera 1 is the upper half of the screen height and camera 2 the lower half.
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
	/// Pixel thresholds for the split checks, measured in full-screen pixels, so in a vertical
	/// split camera 2's left threshold is width/2 plus the buffer.
	/// </summary>
	public float enterLeftSideCam1;
	public float enterRightSideCam1;
	public float enterLeftSideCam2;
	public float enterRightSideCam2;
	public float enterTopCam1;
	public float enterTopCam2;
	public float enterBottomCam1;
	public float enterBottomCam2;
	
	public Vector3 P1ExitLeftSideCam1;
	public Vector3 P1ExitRightSideCam1;
	public Vector3 P1ExitLeftSideCam2;
	public Vector3 P1ExitRightSideCam2;
	public Vector3 P1ExitTopCam1;
	public Vector3 P1ExitTopCam2;
	public Vector3 P1ExitBottomCam1;
	public Vector3 P1ExitBottomCam2;
	
	public float P1EnterLeftSideCam1;
	public float P1EnterRightSideCam1;
	public float P1EnterLeftSideCam2;
	public float P1EnterRightSideCam2;
	public float P1EnterTopCam1;
	public float P1EnterTopCam2;
	public float P1EnterBottomCam1;
	public float P1EnterBottomCam2;
	
	public Vector3 P2ExitLeftSideCam1;
	public Vector3 P2ExitRightSideCam1;
	public Vector3 P2ExitLeftSideCam2;
	public Vector3 P2ExitRightSideCam2;
	public Vector3 P2ExitTopCam1;
	public Vector3 P2ExitTopCam2;
	public Vector3 P2ExitBottomCam1;
	public Vector3 P2ExitBottomCam2;
	
	public float P2EnterLeftSideCam1;
	public float P2EnterRightSideCam1;
	public float P2EnterLeftSideCam2;
	public float P2EnterRightSideCam2;
	public float P2EnterTopCam1;
	public float P2EnterTopCam2;
	public float P2EnterBottomCam1;
	public float P2EnterBottomCam2;
	
	/// <summary>
	/// Vertical-split flags for sideways crossings set by VertSplitScreenChecks: R1ToL2 and L2ToR1
	/// cover the shared middle line, while L1ToR2 and R2ToL1 cover the outer screen edges.
	/// </summary>
	public bool inWayOfScreenWrapR2ToL1;
	public bool inWayOfScreenWrapL1ToR2;
	public bool inWayOfScreenWrapR1ToL2;
	public bool inWayOfScreenWrapL2ToR1;
	
	public bool inWayOfScreenWrapT1ToT2;
	public bool inWayOfScreenWrapT2ToT1;
	public bool inWayOfScreenWrapB1ToB2;
	public bool inWayOfScreenWrapB2ToB1;
	
	/// <summary>
	/// Top and bottom wraps that stay inside one half of a vertical split; only
	/// VertSplitScreenChecks sets them.
	/// </summary>
	public bool inWayOfScreenWrapT1ToB1;
	public bool inWayOfScreenWrapT2ToB2;
	public bool inWayOfScreenWrapB1ToT1;
	public bool inWayOfScreenWrapB2ToT2;
	
	/// <summary>
	/// Sideways wraps inside one half of a horizontal split, set by HorizSplitScreenChecks.
	/// </summary>
	public bool inWayOfScreenWrapR1ToL1;
	public bool inWayOfScreenWrapL1ToR1;
	public bool inWayOfScreenWrapR2ToL2;
	public bool inWayOfScreenWrapL2ToR2;
	
	/// <summary>
	/// Horizontal-split vertical wraps that carry the player from one half into the other, set by
	/// HorizSplitScreenChecks.
	/// </summary>
	public bool inWayOfScreenWrapT1ToB2;
	public bool inWayOfScreenWrapB1ToT2;
	public bool inWayOfScreenWrapT2ToB1;
	public bool inWayOfScreenWrapB2ToT1;

	public bool P1InWayOfScreenWrapR2ToL1;
	public bool P1InWayOfScreenWrapL1ToR2;
	public bool P1InWayOfScreenWrapR1ToL2;
	public bool P1InWayOfScreenWrapL2ToR1;
	public bool P1InWayOfScreenWrapT1ToB1;
	public bool P1InWayOfScreenWrapT2ToB2;
	public bool P1InWayOfScreenWrapB1ToT1;
	public bool P1InWayOfScreenWrapB2ToT2;
	public bool P2InWayOfScreenWrapR2ToL1;
	public bool P2InWayOfScreenWrapL1ToR2;
	public bool P2InWayOfScreenWrapR1ToL2;
	public bool P2InWayOfScreenWrapL2ToR1;
	public bool P2InWayOfScreenWrapT1ToB1;
	public bool P2InWayOfScreenWrapT2ToB2;
	public bool P2InWayOfScreenWrapB1ToT1;
	public bool P2InWayOfScreenWrapB2ToT2;
	public bool multiplayer;
	
	public GameObject thePlayer1;
	public GameObject thePlayer2;
	
	public bool testVariable;
	
	public bool screenSpaceObject;
	
	/// <summary>
	/// thePlayerPhysics supplies every buffer and receives the solidInWay references; the follow
	/// objects supply the theOnCamDetector colliders tested in Update.
	/// </summary>
	public PlayerPhysics thePlayerPhysics;
	public SPCameraFollowObject theCamFollow;
	public SPCameraFollowObject theCamFollow1;
	public SPCameraFollowObject theCamFollow2;
	
	public PlayerMovement thePlayerMovement;


	// Use this for initialization
	void Start () {
		testVariable = TestFunction(testVariable);
		// All setup below depends on an object named SPPlayer1 that carries SinglePlayerWrap;
		// which camera names are looked up depends on its SPSplitScreen setting.
		if (GameObject.Find("SPPlayer1") != null) {
			thePlayer = GameObject.Find("SPPlayer1");
			theSinglePlayerWrap = thePlayer.GetComponent<SinglePlayerWrap>();
			// Without split screen the three follow references are the same component, so the
			// three-way intersection test in Update reduces to one camera.
			if (!theSinglePlayerWrap.SPSplitScreen) {
				theCamera = GameObject.Find("SPCamera1");
				theSplitCam1 = GameObject.Find("SPCamera1");
				theSplitCam2 = GameObject.Find("SPCamera1");
				theCamFollow = theCamera.GetComponent<SPCameraFollowObject>();
				theCamFollow1 = theCamera.GetComponent<SPCameraFollowObject>();
				theCamFollow2 = theCamera.GetComponent<SPCameraFollowObject>();	
			}
			else {
				theCamera = GameObject.Find("SPSplitCamera1");
				theSplitCam1 = GameObject.Find("SPSplitCamera1");
				theSplitCam2 = GameObject.Find("SPSplitCamera2");
				theCamFollow = theCamera.GetComponent<SPCameraFollowObject>();
				theCamFollow1 = theSplitCam1.GetComponent<SPCameraFollowObject>();
				theCamFollow2 = theSplitCam2.GetComponent<SPCameraFollowObject>();
			}

		}
		// These two lookups run even when SPPlayer1 is not found, using whatever thePlayer already
		// holds.
		thePlayerPhysics = thePlayer.GetComponent<PlayerPhysics>();
		thePlayerMovement = thePlayer.GetComponent<PlayerMovement>();
	}
	
	// Update is called once per frame
	void Update () {
		// Edge points are refreshed only when one of the on-camera detector colliders overlaps
		// this object's collider. Bounds.Intersects compares axis-aligned boxes, so overlapping
		// boxes count even when the shapes themselves do not touch.
		if (theCamFollow.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(gameObject.GetComponent<Collider>().bounds) || theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(gameObject.GetComponent<Collider>().bounds) || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(gameObject.GetComponent<Collider>().bounds)) {
			// A null theSinglePlayerWrap skips the refresh. The refresh also needs a frozen
			// camera, the only state in which the checks below can raise a flag.
			if (theSinglePlayerWrap != null && thePlayerMovement.cameraFrozen) {
				if (!theSinglePlayerWrap.backgroundForegroundWrap) {
					if (theSinglePlayerWrap.SPSplitScreen) {
						// Vertical split, halves side by side. Each point keeps the player's
						// projected coordinate along the edge and sets the other coordinate to the
						// inset edge in full-screen pixels. The depth is the camera-to-player z
						// distance, so ScreenToWorldPoint returns a point on the plane the player
						// stands on.
						if (!theSinglePlayerWrap.horizontalSplit) {

							// Example: with Screen.height 1080 and exitTopOfScreenBuffer 20, the
							// pixel y is 1060 at the player's x, converted back to world space
							// through camera 1.
							exitTopCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.exitTopOfScreenBuffer, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));

							exitTopCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.exitTopOfScreenBuffer, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));
						
							exitBottomCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0 + thePlayerPhysics.exitBottomOfScreenBuffer, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));
						
							exitBottomCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0 + thePlayerPhysics.exitBottomOfScreenBuffer, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));
							
							// Left and right points take their height from the other camera's
							// projection of the player. The seam between the halves is
							// Screen.width / 2, using integer division: on a 1920-pixel screen
							// that is 960, so exitRightSideCam1 sits at 960 minus the buffer.
							exitLeftSideCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0 + thePlayerPhysics.exitLeftSideOfScreenBuffer, theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));

							exitRightSideCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width / 2 - thePlayerPhysics.exitRightSideOfScreenBuffer, theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));

							exitLeftSideCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width / 2 + thePlayerPhysics.exitLeftSideOfScreenBuffer, theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));

							exitRightSideCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.exitRightSideOfScreenBuffer, theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));

						}
						else {
							// Horizontal split: camera 1's bottom edge and camera 2's top edge
							// both sit at Screen.height / 2 (540 on a 1080 screen), shifted by the
							// buffer, and the left and right edges use the full width.
							exitTopCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.exitTopOfScreenBuffer, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));
							
							exitTopCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, (Screen.height / 2) - thePlayerPhysics.exitTopOfScreenBuffer, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));
							
							exitBottomCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, (Screen.height / 2) + thePlayerPhysics.exitBottomOfScreenBuffer, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));
							
							exitBottomCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0 + thePlayerPhysics.exitBottomOfScreenBuffer, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));
							
							exitLeftSideCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0 + thePlayerPhysics.exitLeftSideOfScreenBuffer, theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));
							
							exitRightSideCam1 = theSplitCam1.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.exitRightSideOfScreenBuffer, theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam1.transform.position.z - thePlayer.transform.position.z)));
							
							exitLeftSideCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0 + thePlayerPhysics.exitLeftSideOfScreenBuffer, theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));
							
							exitRightSideCam2 = theSplitCam2.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.exitRightSideOfScreenBuffer, theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theSplitCam2.transform.position.z - thePlayer.transform.position.z)));
							
						}
					}
					else {
						// Single screen at the player's own depth. Besides the near exit points,
						// far points inset by the far buffers give NormalChecks a second probe on
						// each edge.
						exitLeftSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0 + thePlayerPhysics.exitLeftSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));

						exitRightSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.exitRightSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));
	
						
						exitTopOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.exitTopOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));

						exitBottomOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0 + thePlayerPhysics.exitBottomOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));
						
						farExitRightSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.farExitRightSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));
						
						farExitLeftSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0f + thePlayerPhysics.farExitLeftSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));
	
						farExitBottomOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0f + thePlayerPhysics.farExitBottomOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));

						farExitTopOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.farExitTopOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - thePlayer.transform.position.z)));
					}
				}
				else {
					// Background/foreground wrap: the depth passed to ScreenToWorldPoint is the
					// distance to the other layer, BGZ while inForeground and FGZ otherwise. The
					// points therefore lie on that layer's plane instead of at the player's z.
					if (theSinglePlayerWrap.inForeground) {
						exitLeftSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0 + thePlayerPhysics.exitLeftSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
						
						exitRightSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.exitRightSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
						
						
						exitTopOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.exitTopOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
						
						exitBottomOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0 + thePlayerPhysics.exitBottomOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
						
						farExitRightSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.farExitRightSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
						
						farExitLeftSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0f + thePlayerPhysics.farExitLeftSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
						
						farExitBottomOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0f + thePlayerPhysics.farExitBottomOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
						
						farExitTopOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.farExitTopOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.BGZ)));
					}
					else {
						exitLeftSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0 + thePlayerPhysics.exitLeftSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));
						
						exitRightSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.exitRightSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));
						
						
						exitTopOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.exitTopOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));
						
						exitBottomOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0 + thePlayerPhysics.exitBottomOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));
						
						farExitRightSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (Screen.width - thePlayerPhysics.farExitRightSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));
						
						farExitLeftSideOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (0f + thePlayerPhysics.farExitLeftSideOfScreenBuffer, theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).y, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));
						
						farExitBottomOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, 0f + thePlayerPhysics.farExitBottomOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));
						
						farExitTopOfScreen = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3 (theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position).x, Screen.height - thePlayerPhysics.farExitTopOfScreenBuffer, Mathf.Abs (theCamera.transform.position.z - theSinglePlayerWrap.FGZ)));

					
					}

				}

			}
			
			
		}
		else {
			
		}

		//if camera intersected with this
		if (theCamFollow.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(gameObject.GetComponent<Collider>().bounds) || theCamFollow1.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(gameObject.GetComponent<Collider>().bounds) || theCamFollow2.theOnCamDetector.GetComponent<Collider>().bounds.Intersects(gameObject.GetComponent<Collider>().bounds)) {

			//check for vert vs horizontal
			if (theSinglePlayerWrap.SPSplitScreen) {
				// The dispatch repeats the detector test but not the frozen-camera test; each
				// check method handles the unfrozen case itself. Flags that belong to the two
				// modes not chosen are left as they are.
				if (!theSinglePlayerWrap.horizontalSplit) {
					VertSplitScreenChecks();
				}
				else {
					HorizSplitScreenChecks();
				}
			}
			else {
				// Single screen, with or without background/foreground wrapping.
				NormalChecks();
			}
		}
	}
	
	private bool TestFunction(bool _testVariable) {
		_testVariable = true;
		return _testVariable;
	}

	/// <summary>
	/// Single-screen check. An edge is tested only while the player is in the outer quarter of the
	/// screen facing it, and the exit points from Update on the opposite edge decide whether this
	/// collider covers that edge at the player's row or column.
	/// </summary>
	void NormalChecks () {
		if (thePlayerMovement.cameraFrozen) {
			playerInScreenSpace = theCamera.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
			// Screen.width is an int, so width / 4 * 3 rounds down before multiplying: 1366 gives
			// 341 * 3 = 1023. While x is not above that bound, inWayOfScreenWrapRToL is not
			// touched and keeps its previous value.
			if (playerInScreenSpace.x > Screen.width / 4 * 3) {
				// The probes tested are on the left edge, opposite the side the player is
				// approaching.
				if (GetComponent<Collider>().bounds.Contains(exitLeftSideOfScreen) || GetComponent<Collider>().bounds.Contains(farExitLeftSideOfScreen)) {
					// Example: width 1920 and enterRightSideOfScreenBuffer 50 give 1870; a player
					// at x 1880 sets the flag, and one at 1800 clears it.
					enterRightSideOfScreen = Screen.width - thePlayerPhysics.enterRightSideOfScreenBuffer;
					if (playerInScreenSpace.x >= enterRightSideOfScreen) {
						inWayOfScreenWrapRToL = true;
					}
					else {
						inWayOfScreenWrapRToL = false;
					}
					
				}
				else {
					inWayOfScreenWrapRToL = false;
				}
			}
			// Mirror of the right-side case: the left quarter, probes on the right edge, and x at
			// or below the left buffer.
			if (playerInScreenSpace.x < Screen.width / 4) {
				if (GetComponent<Collider>().bounds.Contains(exitRightSideOfScreen) || GetComponent<Collider>().bounds.Contains(farExitRightSideOfScreen)) {
					enterLeftSideOfScreen = 0f + thePlayerPhysics.enterLeftSideOfScreenBuffer;
					if (playerInScreenSpace.x <= enterLeftSideOfScreen) {
						inWayOfScreenWrapLToR = true;
					}
					else {
						inWayOfScreenWrapLToR = false;
					}
					
				}
				else {
					inWayOfScreenWrapLToR = false;
				}
			}
			// Screen y grows upward, so the bottom quarter is y below height / 4; a player there
			// is tested against the top-edge probes.
			if (playerInScreenSpace.y < Screen.height / 4) {
				if (GetComponent<Collider>().bounds.Contains(exitTopOfScreen) || GetComponent<Collider>().bounds.Contains(farExitTopOfScreen)) {
					enterBottomOfScreen = 0f + thePlayerPhysics.enterBottomOfScreenBuffer;
					if (playerInScreenSpace.y <= enterBottomOfScreen) {
						inWayOfScreenWrapBToT = true;
					}
					else {
						inWayOfScreenWrapBToT = false;
					}
					
				}
				else {
					inWayOfScreenWrapBToT = false;
				}
			}
			// Top quarter, tested against the bottom-edge probes, with height minus
			// enterTopOfScreenBuffer as the threshold.
			if (playerInScreenSpace.y > Screen.height / 4 * 3) {
				if (GetComponent<Collider>().bounds.Contains(exitBottomOfScreen) || GetComponent<Collider>().bounds.Contains(farExitBottomOfScreen)) {
					enterTopOfScreen = Screen.height - thePlayerPhysics.enterTopOfScreenBuffer;
					if (playerInScreenSpace.y >= enterTopOfScreen) {
						inWayOfScreenWrapTToB = true;
					}
					else {
						inWayOfScreenWrapTToB = false;
					}
				}
				else {
					inWayOfScreenWrapTToB = false;
				}
			}
		}
		else {
	
			// With the camera not frozen, every single-screen flag is cleared and the four
			// single-screen solidInWay references on thePlayerPhysics are set to null; this method
			// never gives them a non-null value.
			inWayOfScreenWrapRToL = false;
			inWayOfScreenWrapLToR = false;			
			inWayOfScreenWrapBToT = false;
			inWayOfScreenWrapTToB = false;
			thePlayerPhysics.solidInWayLToR = null;
			thePlayerPhysics.solidInWayRToL = null;
			thePlayerPhysics.solidInWayBToT = null;
			thePlayerPhysics.solidInWayTToB = null;
		}
	}

	/// <summary>
	/// Vertical split check, made of eight independent blocks. A block runs when this collider
	/// contains one exit point from Update; it reprojects the player through both split cameras,
	/// builds a pixel threshold and requires the player to be inside the half that owns the edge.
	/// Inside that half the flag and its solidInWay reference are set or cleared together; outside
	/// it neither changes. If the collider misses the point, only the flag is cleared.
	/// </summary>
	void VertSplitScreenChecks() {
		if (thePlayerMovement.cameraFrozen) {
			//Check P1 leaving to right side of screen for P2 half screen: P1 creation
			if (GetComponent<Collider>().bounds.Contains(exitLeftSideCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterRightSideCam1 = Screen.width / 2 - thePlayerPhysics.enterRightSideOfScreenBuffer;
				if (playerInCam1Space.x < Screen.width / 2 && playerInCam1Space.x >= 0) {
					if (playerInCam1Space.x >= enterRightSideCam1) {
						inWayOfScreenWrapR1ToL2 = true;
						thePlayerPhysics.solidInWayR1ToL2 = gameObject;
					}
					else {
						inWayOfScreenWrapR1ToL2 = false;
						thePlayerPhysics.solidInWayR1ToL2 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapR1ToL2 = false;
			}
		
			//Check P2 leaving to left side of screen for P1 half screen: P1 irrelevant
			if (GetComponent<Collider>().bounds.Contains(exitRightSideCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterLeftSideCam2 = Screen.width / 2 + thePlayerPhysics.enterLeftSideOfScreenBuffer;
				if (playerInCam2Space.x >= Screen.width / 2 && playerInCam2Space.x <= Screen.width) {
					if (playerInCam2Space.x <= enterLeftSideCam2) {
						inWayOfScreenWrapL2ToR1 = true;
						thePlayerPhysics.solidInWayL2ToR1 = gameObject;
					}
					else {
						inWayOfScreenWrapL2ToR1 = false;
						thePlayerPhysics.solidInWayL2ToR1 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapL2ToR1 = false;
			}

			//Check P1 leaving to left side of screen for P1 half screen: P2 irrelevant
			if (GetComponent<Collider>().bounds.Contains(exitRightSideCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterLeftSideCam1 = 0 + thePlayerPhysics.enterLeftSideOfScreenBuffer;
				if (playerInCam1Space.x < Screen.width / 2 && playerInCam1Space.x >= 0) {
					if (playerInCam1Space.x <= enterLeftSideCam1) {
						inWayOfScreenWrapL1ToR2 = true;
						thePlayerPhysics.solidInWayL1ToR2 = gameObject;
					}
					else {
						inWayOfScreenWrapL1ToR2 = false;
						thePlayerPhysics.solidInWayL1ToR2 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapL1ToR2 = false;
			}
			
			//Check P2 leaving to right side of screen for P2 half screen: P2 creation
			if (GetComponent<Collider>().bounds.Contains(exitLeftSideCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterRightSideCam2 = Screen.width - thePlayerPhysics.enterRightSideOfScreenBuffer;
				if (playerInCam2Space.x >= Screen.width / 2 && playerInCam2Space.x <= Screen.width) {
					if (playerInCam2Space.x >= enterRightSideCam2) {
						inWayOfScreenWrapR2ToL1 = true;
						thePlayerPhysics.solidInWayR2ToL1 = gameObject;
					}
					else {
						inWayOfScreenWrapR2ToL1 = false;
						thePlayerPhysics.solidInWayR2ToL1 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapR2ToL1 = false;
			}
			
			//For wrapping TB and BT
			//Check P1 leaving to bottom of screen for P1 half screen, going to top of the screen
			if (GetComponent<Collider>().bounds.Contains(exitBottomCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterTopCam1 = Screen.height - thePlayerPhysics.enterTopOfScreenBuffer;
				if (playerInCam1Space.x < Screen.width / 2 && playerInCam1Space.x >= 0) {
					if (playerInCam1Space.y >= enterTopCam1) {
						inWayOfScreenWrapT1ToB1 = true;
						thePlayerPhysics.solidInWayT1ToB1 = gameObject;
					}
					else {
						inWayOfScreenWrapT1ToB1 = false;
						thePlayerPhysics.solidInWayT1ToB1 = null;
					}
				}
				
			}
			else {
				inWayOfScreenWrapT1ToB1 = false;
			}
			
			//Check P1 leaving to top of screen for P1 half screen, going to the bottom of the screen
			if (GetComponent<Collider>().bounds.Contains(exitTopCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterBottomCam1 = 0 + thePlayerPhysics.enterBottomOfScreenBuffer;
				if (playerInCam1Space.x < Screen.width / 2 && playerInCam1Space.x >= 0) {
					if (playerInCam1Space.y <= enterBottomCam1) {
						inWayOfScreenWrapB1ToT1 = true;
						thePlayerPhysics.solidInWayB1ToT1 = gameObject;
					}
					else {
						inWayOfScreenWrapB1ToT1 = false;
						thePlayerPhysics.solidInWayB1ToT1 = null;
					}
				}
				
			}
			else {
				inWayOfScreenWrapB1ToT1 = false;
			}
			
			//Check P2 leaving bottom of screen for P2 half screen: P2 creation
			if (GetComponent<Collider>().bounds.Contains(exitTopCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterBottomCam2 = 0 + thePlayerPhysics.enterBottomOfScreenBuffer;
				if (playerInCam2Space.x >= Screen.width / 2 && playerInCam2Space.x <= Screen.width) {
					if (playerInCam2Space.y <= enterBottomCam2) {
						inWayOfScreenWrapB2ToT2 = true;
						thePlayerPhysics.solidInWayB2ToT2 = gameObject;
					}
					else {
						inWayOfScreenWrapB2ToT2 = false;
						thePlayerPhysics.solidInWayB2ToT2 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapB2ToT2 = false;
			}
			
			//Check P2 leaving top of screen for P2 halfscreen: P2 creation
			if (GetComponent<Collider>().bounds.Contains(exitBottomCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterTopCam2 = Screen.height - thePlayerPhysics.enterTopOfScreenBuffer;
				if (playerInCam2Space.x >= Screen.width / 2 && playerInCam2Space.x <= Screen.width) {
					if (playerInCam2Space.y >= enterTopCam2) {
						inWayOfScreenWrapT2ToB2 = true;
						thePlayerPhysics.solidInWayT2ToB2 = gameObject;
					}
					else {
						inWayOfScreenWrapT2ToB2 = false;
						thePlayerPhysics.solidInWayT2ToB2 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapT2ToB2 = false;
			}

		}
		else {
			// Unfrozen: only the eight flags reset; the solidInWay references on thePlayerPhysics
			// keep their last values.
			inWayOfScreenWrapR1ToL2 = false;
			inWayOfScreenWrapL2ToR1 = false;
			inWayOfScreenWrapL1ToR2 = false;
			inWayOfScreenWrapR2ToL1 = false;
			inWayOfScreenWrapT1ToB1 = false;
			inWayOfScreenWrapB1ToT1 = false;
			inWayOfScreenWrapB2ToT2 = false;
			inWayOfScreenWrapT2ToB2 = false;
		}
	}

	/// <summary>
	/// Horizontal split check, with the same block pattern as the vertical one but with the halves
	/// stacked: camera 1 owns screen y above height / 2 and camera 2 the part below. Sideways wraps
	/// stay inside one half and use twice the left or right enter buffer, while vertical wraps move
	/// between halves. The unfrozen branch clears every flag and every solidInWay reference.
	/// </summary>
	void HorizSplitScreenChecks () {
		if (thePlayerMovement.cameraFrozen) {
			//Check P1 leaving to right side of screen for P1 half screen: P1 creation
			if (GetComponent<Collider>().bounds.Contains(exitLeftSideCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterRightSideCam1 = Screen.width - (thePlayerPhysics.enterRightSideOfScreenBuffer * 2);
				if (playerInCam1Space.y <= Screen.height && playerInCam1Space.y > Screen.height / 2 && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width) {
					if (playerInCam1Space.x >= enterRightSideCam1) {
						inWayOfScreenWrapR1ToL1 = true;
						thePlayerPhysics.solidInWayR1ToL1 = gameObject;
					}
					else {
						inWayOfScreenWrapR1ToL1 = false;
						thePlayerPhysics.solidInWayR1ToL1 = null;
					}
				}
			}
			else {
				// This block and the L2ToR2 block also null their reference when the probe misses;
				// the other six only clear the flag.
				inWayOfScreenWrapR1ToL1 = false;
				thePlayerPhysics.solidInWayR1ToL1 = null;
			}
		
			//Check P2 leaving to left side of screen for P1 half screen: P1 irrelevant
			if (GetComponent<Collider>().bounds.Contains(exitRightSideCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterLeftSideCam1 = 0 + thePlayerPhysics.enterLeftSideOfScreenBuffer * 2;
				if (playerInCam1Space.y >= Screen.height / 2 && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width) {
					if (playerInCam1Space.x <= enterLeftSideCam1) {
						inWayOfScreenWrapL1ToR1 = true;
						thePlayerPhysics.solidInWayL1ToR1 = gameObject;
					}
					else {
						inWayOfScreenWrapL1ToR1 = false;
						thePlayerPhysics.solidInWayL1ToR1 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapL1ToR1 = false;
			}

			//Check P1 leaving to left side of screen for P1 half screen: P2 irrelevant
			if (GetComponent<Collider>().bounds.Contains(exitLeftSideCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterRightSideCam2 = Screen.width - (thePlayerPhysics.enterRightSideOfScreenBuffer * 2);
				if (playerInCam2Space.y < Screen.height / 2 && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width) {
					if (playerInCam2Space.x >= enterRightSideCam2) {
						inWayOfScreenWrapR2ToL2 = true;
						thePlayerPhysics.solidInWayR2ToL2 = gameObject;
					}
					else {
						inWayOfScreenWrapR2ToL2 = false;
						thePlayerPhysics.solidInWayR2ToL2 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapR2ToL2 = false;
			}
			
			//Check P2 leaving to right side of screen for P2 half screen: P2 creation
			if (GetComponent<Collider>().bounds.Contains(exitRightSideCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterLeftSideCam2 = 0 + thePlayerPhysics.enterLeftSideOfScreenBuffer * 2;
				if (playerInCam2Space.y < Screen.height / 2 && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width) {
					if (playerInCam2Space.x <= enterLeftSideCam2) {
						inWayOfScreenWrapL2ToR2 = true;
						thePlayerPhysics.solidInWayL2ToR2 = gameObject;
					}
					else {
						inWayOfScreenWrapL2ToR2 = false;
						thePlayerPhysics.solidInWayL2ToR2 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapL2ToR2 = false;
				thePlayerPhysics.solidInWayL2ToR2 = null;
			}
			
			//For wrapping TB and BT
			//Check P1 leaving to bottom of screen for P1 half screen, going to top of the screen
			if (GetComponent<Collider>().bounds.Contains(exitTopCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterBottomCam2 = 0 + thePlayerPhysics.enterBottomOfScreenBuffer * 2;
				if (playerInCam2Space.y < Screen.height / 2 && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width) {
					if (playerInCam2Space.y <= enterBottomCam2) {
						inWayOfScreenWrapB2ToT1 = true;
						thePlayerPhysics.solidInWayB2ToT1 = gameObject;
					}
					else {
						inWayOfScreenWrapB2ToT1 = false;
						thePlayerPhysics.solidInWayB2ToT1 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapB2ToT1 = false;
			}
			
			//Check P1 leaving to top of screen for P1 half screen, going to the bottom of the screen
			if (GetComponent<Collider>().bounds.Contains(exitBottomCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterTopCam1 = Screen.height - thePlayerPhysics.enterTopOfScreenBuffer;
				if (playerInCam1Space.y <= Screen.height && playerInCam1Space.y > Screen.height / 2 && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width) {
					if (playerInCam1Space.y >= enterTopCam1) {
						inWayOfScreenWrapT1ToB2 = true;
						thePlayerPhysics.solidInWayT1ToB2 = gameObject;
					}
					else {
						inWayOfScreenWrapT1ToB2 = false;
						thePlayerPhysics.solidInWayT1ToB2 = null;
					}
				}
				
			}
			else {
				inWayOfScreenWrapT1ToB2 = false;
			}
			
			//Check P2 leaving bottom of screen for P2 half screen: P2 creation
			if (GetComponent<Collider>().bounds.Contains(exitTopCam2)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				// Example: height 1080 and enterBottomOfScreenBuffer 30 give 540 + 60 = 600, so a
				// player in camera 1 at y 580 sets B1ToT2.
				enterBottomCam1 = Screen.height / 2 + thePlayerPhysics.enterBottomOfScreenBuffer * 2;
				if (playerInCam1Space.y >= Screen.height / 2 && playerInCam1Space.y <= Screen.height && playerInCam1Space.x > 0 && playerInCam1Space.x < Screen.width) {
					if (playerInCam1Space.y <= enterBottomCam1) {
						inWayOfScreenWrapB1ToT2 = true;
						thePlayerPhysics.solidInWayB1ToT2 = gameObject;
					}
					else {
						inWayOfScreenWrapB1ToT2 = false;
						thePlayerPhysics.solidInWayB1ToT2 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapB1ToT2 = false;
			}
			
			//Check P2 leaving top of screen for P2 halfscreen: P2 creation
			if (GetComponent<Collider>().bounds.Contains(exitBottomCam1)) {
				playerInCam1Space = theSplitCam1.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				playerInCam2Space = theSplitCam2.GetComponent<Camera>().WorldToScreenPoint(thePlayer.transform.position);
				enterTopCam2 = Screen.height / 2 - thePlayerPhysics.enterTopOfScreenBuffer;
				if (playerInCam2Space.y <= Screen.height/2 && playerInCam2Space.y >= 0 && playerInCam2Space.x > 0 && playerInCam2Space.x < Screen.width) {
					if (playerInCam2Space.y >= enterTopCam2) {
						inWayOfScreenWrapT2ToB1 = true;
						thePlayerPhysics.solidInWayT2ToB1 = gameObject;
					}
					else {
						inWayOfScreenWrapT2ToB1 = false;
						thePlayerPhysics.solidInWayT2ToB1 = null;
					}
				}
			}
			else {
				inWayOfScreenWrapT2ToB1 = false;
			}
		}
		else {
			inWayOfScreenWrapR1ToL1 = false;
			thePlayerPhysics.solidInWayR1ToL1 = null;
			inWayOfScreenWrapL1ToR1 = false;
			thePlayerPhysics.solidInWayL1ToR1 = null;
			inWayOfScreenWrapR2ToL2 = false;
			thePlayerPhysics.solidInWayR2ToL2 = null;
			inWayOfScreenWrapL2ToR2 = false;
			thePlayerPhysics.solidInWayL2ToR2 = null;
			inWayOfScreenWrapB2ToT1 = false;
			thePlayerPhysics.solidInWayB2ToT1 = null;
			inWayOfScreenWrapT1ToB2 = false;
			thePlayerPhysics.solidInWayT1ToB2 = null;
			inWayOfScreenWrapB1ToT2 = false;
			thePlayerPhysics.solidInWayB1ToT2 = null;
			inWayOfScreenWrapT2ToB1 = false;
			thePlayerPhysics.solidInWayT2ToB1 = null;
		}
	}
}
