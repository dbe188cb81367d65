using UnityEngine;

public class ShrinkScreenTrigger : MonoBehaviour {
	
	public bool width; //Resize width?
	public bool height; //Resize height?
	public int widthValue; //The width to resize to.
	public int heightValue;
	public float cameraZoomValue; //What to adjust the camera zoom to.
	public bool windowed; //Did this open the game up?
	public bool triggered; //Only trigger once.
	public bool doOnNextWrap; //Actually do this when the player wraps.  This provides a smoother transition.
	public bool changeLevelOnNextWrap; //Send the player to the next level when they wrap.
	public bool dontChangeResolution; //Only change the teleport offsets instead of the resolution.
	
	public float newHorizontalTeleportCheckOffset; //Our new horizontal teleport offset.
	public bool sameHorizontalTeleportCheckOffset; //Same as last?
	public float newVerticalTeleportCheckOffset; //Our new vertical teleport offset.
	public bool sameVerticalTeleportCheckOffset; //Same as last?
	public float newHorizontalTeleportOffset; //Our new horizontal teleport offset.
	public bool sameHorizontalTeleportOffset; //Same as last?
	public float newVerticalTeleportOffset; //Our new vertical teleport offset.
	public bool sameVerticalTeleportOffset; //Same as last?
	public float newHorizontalCheckForSolidOffset; //Our new horizontal teleport offset.
	public bool sameHorizontalCheckForSolidOffset; //Same as last?
	public float newVerticalCheckForSolidOffset; //Our new vertical teleport offset.
	public bool sameVerticalCheckForSolidOffset; //Same as last?
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Either acts at once or hands this object to the player's SinglePlayerWrap to run later on a
	/// wrap.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			if(!changeLevelOnNextWrap)
			{
				if (doOnNextWrap == false){
					DoTheShrink();
				}
				else{
					other.gameObject.GetComponent<SinglePlayerWrap>().theShrinkScreenTrigger = gameObject;
				}
			}
			else
			{ //Send some info to the player.
				// Level changes are always deferred to the wrap, whatever doOnNextWrap says.
				other.gameObject.GetComponent<SinglePlayerWrap>().theShrinkScreenTrigger = gameObject;
			}
		}
	}
	
	/// <summary>
	/// Branches are exclusive: height wins over width, and width wins over a level change.
	/// </summary>
	public void DoTheShrink () {
		if(!dontChangeResolution){
			if(height){
				// windowed blocks a second height resize; width resizes have no such guard and
				// repeat on each call.
				if(!windowed){
					Screen.fullScreen = false;
					// Keeps the current width and applies heightValue, windowed.
					Screen.SetResolution(Screen.width, heightValue, false);
					GameObject.Find("SPCamera1").GetComponent<SPCameraFollowObject>().distanceFromPlayer = cameraZoomValue;
					windowed = true;
				}
			}
			else if(width){
				Screen.SetResolution(widthValue, Screen.height, false);
				GameObject.Find("SPCamera1").GetComponent<SPCameraFollowObject>().distanceFromPlayer = cameraZoomValue;
			}
			else if(changeLevelOnNextWrap && !triggered)
			{ //Change level on this wrap.
				//Find the script for Level End 1P, read the level to switch to, and load it.
				GameObject.Find("LevelEndSP").GetComponent<LevelEnd>().LevelSwitch(GameObject.Find("LevelEndSP").GetComponent<LevelEnd>().levelToSwitchTo);
				triggered = true;
			}
		}
		else{
			//Change the teleporter offsets, as applicable.
			
			//Set Horizontal Teleport Check Offset.
			if(!sameHorizontalTeleportCheckOffset){
				// Each same* flag leaves the player's existing offset unchanged; only the four
				// teleport offsets are written, so both CheckForSolid values are never applied.
				GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().horizontalTeleportCheckOffset = newHorizontalTeleportCheckOffset;
			}
			
			//Set Vertical Teleport Check Offset.
			if(!sameVerticalTeleportCheckOffset){
				GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().verticalTeleportCheckOffset = newVerticalTeleportCheckOffset;
			}
			
			//Set Horizontal Teleport Location Offset.
			if(!sameHorizontalTeleportOffset){
				GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().horizontalTeleportLocationOffset = newHorizontalTeleportOffset;
			}
			
			//Set Vertical Teleport Location Offset.
			if(!sameVerticalTeleportOffset){
				GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().verticalTeleportLocationOffset = newVerticalTeleportOffset;
			}
		}
	}
}
