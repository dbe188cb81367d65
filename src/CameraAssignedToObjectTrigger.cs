/*
 * When the player first enters this trigger, it turns on following for the camera's
 * SPCameraFollowObject and starts its move toward the player; later entries do nothing.
 */
using UnityEngine;

public class CameraAssignedToObjectTrigger : MonoBehaviour {

	public GameObject theCamera;
	public bool triggered;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			if(triggered == false){
				theCamera.GetComponent<SPCameraFollowObject> ().cameraFollowing = true;
				theCamera.GetComponent<SPCameraFollowObject> ().camMovingToPlayer = true;
				triggered = true;
			}
		}
	}
}
