/*
 * When the player enters this trigger, waits out a countdown and then pulls the camera to a new
 * distance, moves it along z, and repositions and resizes its child "OnCamDetector" to match.
 * OnTriggerEnter only arms the countdown, and Update does the work.
 */
using UnityEngine;

//Use this script to change the camera distance and each trigger

public class TriggerChangeCameraDistance : MonoBehaviour {

	public GameObject theCamera;
	public float newCameraDistance;
	public float newOnCamDetectorWidth;
	public float newOnCamDetectorHeight;

	public bool useCustomOnCamDetectorZ;

	public float customOnCamDetectorZ;

	public float delay;

	public bool delayStarted;

	// Use this for initialization
	void Start () {
		if(theCamera == null){
			theCamera = GameObject.Find ("SPCamera1");
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(delayStarted){
			if(delay > 0){
				delay -= Time.deltaTime;
			} else {
				theCamera.GetComponent<SPCameraFollowObject>().distanceFromPlayer = newCameraDistance; 
				// The camera sits on negative z, so a distance of 10 puts it at z = -10 while its
				// x and y stay as they were.
				theCamera.transform.position = new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, -newCameraDistance);
				if(useCustomOnCamDetectorZ){
					theCamera.transform.Find("OnCamDetector").localPosition = new Vector3(0f, 0f, customOnCamDetectorZ);
				} else {
					theCamera.transform.Find("OnCamDetector").localPosition = new Vector3(0f, 0f, newCameraDistance);
				}
				theCamera.transform.Find("OnCamDetector").localScale = new Vector3(newOnCamDetectorWidth, newOnCamDetectorHeight, theCamera.transform.Find("OnCamDetector").localScale.z);
				// Destroy(this) removes only this component and not the trigger object, so the
				// change is applied once.
				Destroy(this);
			}
		}

	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			delayStarted = true;
		}
	}
}
