/*
 * Teleports SPPlayer1 to the next entry of devJumpToSpots each time the KeyboardZ1 axis goes from
 * zero to non-zero. canPressJumpToButton is cleared after a jump and set again only on a frame
 * with the axis at zero, so holding the key jumps once. Each spot's DevJumpToSpotNew flags also
 * choose which split camera becomes primary and can force the gravity direction.
 */
using UnityEngine;

//Controls dev jump to spot in all other dev scenes
public class DevJumpToSpotControllerNew : MonoBehaviour {

	public GameObject[] devJumpToSpots;
	public GameObject thePlayer;
	public int currentJumpSpot;
	public bool canPressJumpToButton;
	public GameObject theSplitCamera1;
	public GameObject theSplitCamera2;
	public GameObject theWatermark;

	// Use this for initialization
	void Start () {
		thePlayer = GameObject.Find ("SPPlayer1");
		theSplitCamera1 = GameObject.Find ("SPSplitCamera1");
		theSplitCamera2 = GameObject.Find ("SPSplitCamera2");
		canPressJumpToButton = true;
		theWatermark = GameObject.Find ("Watermark");
	}
	
	// Update is called once per frame
	void Update () {
		// Looked up again each frame while missing, so a Watermark created after Start is still
		// picked up.
		if(theWatermark == null){
			theWatermark = GameObject.Find ("Watermark");
		}
		// Jumping is allowed with no Watermark, or when neither dev setting is disabled.
		if (Input.GetAxis ("KeyboardZ1") != 0) {
			if(theWatermark == null) {
				JumpToNextSpot();
			} else if (theWatermark.GetComponent<Watermark>().disableDevTools == false && theWatermark.GetComponent<Watermark>().disableDevJump == false){
				JumpToNextSpot();
			}
		} else {
			canPressJumpToButton = true;
		}
	}

	void JumpToNextSpot(){
		if (canPressJumpToButton == true) {
			thePlayer.transform.position = devJumpToSpots [currentJumpSpot].transform.position;
			if (devJumpToSpots[currentJumpSpot].GetComponent<DevJumpToSpotNew>().useSplitCamera1 == true){
				// The chosen split camera snaps to the player's X and Y, keeps its own Z, and the
				// other camera stops following.
				theSplitCamera1.transform.position = new Vector3 (thePlayer.transform.position.x, thePlayer.transform.position.y, theSplitCamera1.transform.position.z); 
				thePlayer.GetComponent<SinglePlayerWrap>().thePrimarySplitCam = theSplitCamera1;
				theSplitCamera2.GetComponent<SPCameraFollowObject>().cameraFollowing = false;
				theSplitCamera2.GetComponent<SPCameraFollowObject>().camMovingToPlayer = false;
			}
			if (devJumpToSpots[currentJumpSpot].GetComponent<DevJumpToSpotNew>().useSplitCamera2 == true){
				theSplitCamera2.transform.position = new Vector3 (thePlayer.transform.position.x, thePlayer.transform.position.y, theSplitCamera2.transform.position.z); 
				thePlayer.GetComponent<SinglePlayerWrap>().thePrimarySplitCam = theSplitCamera2;
				theSplitCamera1.GetComponent<SPCameraFollowObject>().cameraFollowing = false;
				theSplitCamera1.GetComponent<SPCameraFollowObject>().camMovingToPlayer = false;
			}
			if (devJumpToSpots[currentJumpSpot].GetComponent<DevJumpToSpotNew>().forceGravRightSideUp == true){
				thePlayer.GetComponent<PlayerMovement>().gravityInverted = false;
			}
			// If a spot sets both gravity flags, upside-down wins because it is applied second.
			if (devJumpToSpots[currentJumpSpot].GetComponent<DevJumpToSpotNew>().forceGravUpsideDown == true){
				thePlayer.GetComponent<PlayerMovement>().gravityInverted = true;
			}

			// The index stops at the last spot, so further presses keep returning there; with 3
			// spots the order is 0, 1, 2, 2.
			if (currentJumpSpot < devJumpToSpots.Length - 1) {
				currentJumpSpot += 1;
			}

			canPressJumpToButton = false;
		}
	}

	void OnDrawGizmos(){
		// In the editor outside play mode, draws white lines that link the spots in array order.
		if (Application.isPlaying == true) {} else {
			for (int i = 0; i < devJumpToSpots.Length - 1; i++) {
				Debug.DrawLine (devJumpToSpots [i].transform.position, devJumpToSpots [i + 1].transform.position, Color.white);
			}
		}
	}
}
