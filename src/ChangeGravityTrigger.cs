/*
 * When the player enters, the global physics gravity becomes newGravity, the assigned player and
 * camera are each rolled one degree about Z, and gravityChanged is set on the player's
 * PlayerControls.
 */
using UnityEngine;

public class ChangeGravityTrigger : MonoBehaviour {

	public Vector3 newGravity;
	public GameObject thePlayer;
	
	public bool playerStartRotating;
	public float playerRotateSpeed;
	public float playerRotateTarget;
	
	public GameObject theCamera;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			ChangeGravity();
		}
	}
	
	void ChangeGravity(){
		playerStartRotating = true;
		
		// X and Y are kept and Z drops by one degree, so a Z of 0 is read back as 359 once Unity
		// normalises the Euler angles.
		thePlayer.transform.rotation = Quaternion.Euler(new Vector3(thePlayer.transform.eulerAngles.x, thePlayer.transform.eulerAngles.y, thePlayer.transform.eulerAngles.z - 1));
		theCamera.transform.rotation = Quaternion.Euler(new Vector3(theCamera.transform.eulerAngles.x, theCamera.transform.eulerAngles.y, theCamera.transform.eulerAngles.z - 1));
		
		thePlayer.GetComponent<PlayerControls>().gravityChanged = true;
		
		Physics.gravity = newGravity;
	}
	
	
	
}
