using UnityEngine;

/// <summary>
/// Slides two cameras apart until they sit top and bottom, then moves cameras and player.
/// </summary>
public class SplitScreenWipeTrigger : MonoBehaviour {
	public GameObject theSplitCam1;
	public GameObject theSplitCam2;
	public GameObject theFakeSplitCam1;
	public GameObject theFakeSplitCam2;
	public GameObject thePlayer;
	
	public float wipeSpeed; //How fast our screen split is moving.
	public bool startWipe; //Moves the cameras when true.
	public bool triggered; //This replays if this is false.
	
	public Vector3 teleportCam1Pos; //Where we want to send cam 1.
	public Vector3 teleportCam2Pos; //Where we want to send cam 2.
	public Vector3 teleportPlayer; //Where we want to send the player.
	
	//This way the DualWipe doesn't happen during a chapter 10 or higher New Game Plus run
	public GameObject theWatermark;
	
	// Use this for initialization
	void Start () {
		// Needs an object named SPPlayer1; the final swap uses it without a null check.
		thePlayer = GameObject.Find("SPPlayer1"); //Find the player when load time is done.
		theWatermark = GameObject.Find("Watermark"); //Find the Watermark.
	}
	
	void FixedUpdate () {
		if(startWipe){
			//do the wipe for camera 1.
			if(theSplitCam1.GetComponent<Camera>().rect.x > -0.5f){
				theSplitCam1.GetComponent<Camera>().rect = new Rect (theSplitCam1.GetComponent<Camera>().rect.x - wipeSpeed*Time.fixedDeltaTime, theSplitCam1.GetComponent<Camera>().rect.y, theSplitCam1.GetComponent<Camera>().rect.width, theSplitCam1.GetComponent<Camera>().rect.height);
			}
			else{
				theSplitCam1.GetComponent<Camera>().rect = new Rect (0, theSplitCam1.GetComponent<Camera>().rect.y, theSplitCam1.GetComponent<Camera>().rect.width, theSplitCam1.GetComponent<Camera>().rect.height);
				//Since the camera is done wiping, we should set it to be in front of the other cameras.
				theSplitCam1.GetComponent<Camera>().depth = -5;
				
				//Even though it's moved at hits the seam, I like to hard-code this so it fits.
				//Due to how big the camera is, it does not snap together, but hits the border at around X = 0.02.
				theSplitCam1.GetComponent<Camera>().rect = new Rect(0, 0.5f, 1, 0.5f);
				//This will also allow us to adjust the field of view for the camera.
				theSplitCam1.GetComponent<Camera>().fieldOfView = 7.5f;
			}
			
			//Do the wipe for camera 2.
			if(theSplitCam2.GetComponent<Camera>().rect.x < 1){
				// Camera 2 moves right until rect.x reaches 1, then snaps to the bottom half.
				theSplitCam2.GetComponent<Camera>().rect = new Rect (theSplitCam2.GetComponent<Camera>().rect.x + wipeSpeed*Time.fixedDeltaTime, theSplitCam2.GetComponent<Camera>().rect.y, theSplitCam2.GetComponent<Camera>().rect.width, theSplitCam2.GetComponent<Camera>().rect.height);
			}
			else{ //Once the camera is outside our screen, we want to hard-code the X back.
				theSplitCam2.GetComponent<Camera>().rect = new Rect (0, theSplitCam2.GetComponent<Camera>().rect.y, theSplitCam2.GetComponent<Camera>().rect.width, theSplitCam2.GetComponent<Camera>().rect.height);
				//Since the camera is done wiping, we should set it to be in front of the other cameras.
				theSplitCam2.GetComponent<Camera>().depth = -5;
				
				//Even though it's moved at hits the seam, I like to hard-code this so it fits.
				//Due to how big the camera is, it does not snap together, but hits the border at around X = 0.02.
				theSplitCam2.GetComponent<Camera>().rect = new Rect(0, 0, 1, 0.5f);
				//This will also allow us to adjust the field of view for the camera.
				theSplitCam2.GetComponent<Camera>().fieldOfView = 7.5f;
			}
			
			//This makes sure it only executes once, so we're not resetting things all the time. Checks for the camera changing before exec.
			if(theSplitCam1.GetComponent<Camera>().depth == -5 && theSplitCam2.GetComponent<Camera>().depth == -5){
				startWipe = false;
				
				//Set the player's horizontal split bool to true.  We can do cool things with this later.
				thePlayer.GetComponent<SinglePlayerWrap>().horizontalSplit = true;
				
				//Reset the cameras to their new locations.
				
				//Send the first camera to the teleport pos.
				theSplitCam1.transform.position = teleportCam1Pos;
				//Change the camera's height to be the same as the end position for split screen.
				theSplitCam1.GetComponent<SPCameraFollowObject>().distanceFromPlayer = Mathf.Abs(teleportCam1Pos.z);
				
				//Send the second camera to the teleport pos.
				theSplitCam2.transform.position = teleportCam2Pos;
				//Change the camera's height to be the same as the end position for split screen.
				theSplitCam2.GetComponent<SPCameraFollowObject>().distanceFromPlayer = Mathf.Abs(teleportCam2Pos.z);
				
				//Send the player to the teleport pos.
				thePlayer.transform.position = teleportPlayer;
				
				//For some reason, enabling the camera lets us automatically move a bit up.
				theSplitCam1.GetComponent<SPCameraFollowObject>().cameraFollowing = false;
				
				//Destroy our fake cameras.
				Destroy(theFakeSplitCam1);
				Destroy(theFakeSplitCam2);
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		// A blocked New Game Plus run leaves triggered false, so the check repeats on later
		// entries.
		if(!triggered){
			if(other.gameObject.tag == "Player"){
				//This way the DualWipe doesn't happen during a chapter 10 or higher New Game Plus run
				if(theWatermark != null){
					// Needs NewGamePlusControl on the Watermark; the wipe is skipped only when New
					// Game Plus is active and not disabled.
					if(theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus){
						
					}
					else{
						startWipe = true;
						triggered = true;
					}
				}
				else{
					startWipe = true;
					triggered = true;
				}
			}
		}
	}
}
