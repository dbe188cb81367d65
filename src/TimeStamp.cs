using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeStamp : MonoBehaviour {

	string theTime, theDate;
	Text text;

	public GameObject theCamera, thePauseMenu;

	public bool capturedTime;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();
		// Fixed hierarchy: the camera is four parents up and the pause menu three, so moving this
		// object breaks both lookups.
		theCamera = transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject;
		thePauseMenu = transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		GetTime();
	}

	void GetTime() {

		//Make drawable flag (capturedTime bool) false while not in the pause menu
		//Means we can re-capture when paused again and it will be a live feed!
		if (!thePauseMenu.GetComponent<PauseMenu>().isPaused) {
			capturedTime = false;
		}

		//Stamps the current time into the video (in pausemenu)
		if (capturedTime == false) {
			// "hh" is a 12-hour clock with no AM/PM, so 13:05 shows as 01:05:00.
			theTime = (DateTime.Now).ToString("hh:mm:ss");
			capturedTime = true;
		}

		//Only need one date stamp but need player1 camera
		theDate = theCamera.GetComponent<SPCameraFollowObject>().theDateStamp.GetComponent<TextMesh>().text;

		
		//Transform void in Pausemenu camera becomes text 
		text.text = theDate + " " + theTime;
	}
}
