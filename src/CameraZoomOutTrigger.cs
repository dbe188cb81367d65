/*
 * Once the player enters this trigger, each physics step raises the follow distance of SPCamera1
 * by zoomOutSpeed per second until it reaches stopZoomOutAtZ.
 */
using UnityEngine;

public class CameraZoomOutTrigger : MonoBehaviour {

	public GameObject theCamera;
	public float zoomOutSpeed;
	public float stopZoomOutAtZ;
	public bool startedZoomOut;

	// Use this for initialization
	void Start () {
		theCamera = GameObject.Find ("SPCamera1");
	}
	
	void FixedUpdate () {
		//camera zoom out controls
		if (startedZoomOut) {
			if (theCamera.GetComponent<SPCameraFollowObject> ().distanceFromPlayer < stopZoomOutAtZ) {
				theCamera.GetComponent<SPCameraFollowObject> ().distanceFromPlayer += zoomOutSpeed * Time.fixedDeltaTime;
			} else {
				// Clamps any overshoot: from 195 with stopZoomOutAtZ 200 and a step of 8, one step
				// gives 203 and the next sets 200.
				theCamera.GetComponent<SPCameraFollowObject> ().distanceFromPlayer = stopZoomOutAtZ;
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			StartZoomOut ();
		}
	}

	void StartZoomOut(){
		startedZoomOut = true;
	}
}
