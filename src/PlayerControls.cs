/*
 * Turns each player's keyboard, mouse or trigger input into a camera-freeze value for the sibling
 * PlayerMovement on every physics step. When the SinglePlayerWrap has no ability, a hard press
 * instead triggers a one-shot refusal cue: a vignette timer and a sound. Awake caches the sibling
 * components, and Start finds the camera and OS tracker and rolls the random press timings;
 * FixedUpdate then relies on those references. A level-start walking timer counts down until
 * directional input cancels it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControls : MonoBehaviour {

	/// <summary>
	/// Appended to axis names and to the expected object name; for 1 the stick axis read is
	/// "HorizontalLeftJoy1" and the object must be named "SPPlayer1".
	/// </summary>
	public int playerNum;
	public GameObject theCamera;
	public bool startsLevelWalking;
	public bool dirStartsLevelWalking;
	public float timeStartsLevelWalking;
	public bool gravityChanged;
	public bool playedScreenCannotLockSound;
	public GameObject theOSTracker;

	public SinglePlayerWrap theSinglePlayerWrap;
	SPCameraFollowObject theSPCamFollowObject;
	PlayerMovement thePlayerMovement;
	OSTracker theOSTrackerScript;
	
	void Awake(){
		theSinglePlayerWrap = GetComponent<SinglePlayerWrap>();
		thePlayerMovement = GetComponent<PlayerMovement>();
	}
	
	// Use this for initialization
	void Start () {
		// An Inspector value wins; otherwise the single-screen camera is preferred over the split
		// camera.
		if(theCamera==null) {
			if(GameObject.Find("SPCamera1")!=null) {
				theCamera = GameObject.Find("SPCamera1");
			} else if(GameObject.Find("SPSplitCamera1")!=null) {
				theCamera = GameObject.Find("SPSplitCamera1");
			}
		}
		theSPCamFollowObject = theCamera.GetComponent<SPCameraFollowObject>();
		if(theOSTracker == null && GameObject.Find("OSTracker")!=null) {
			theOSTracker = GameObject.Find("OSTracker");
		}
		if(theOSTracker != null) {
			theOSTrackerScript = theOSTracker.GetComponent<OSTracker>();
		}
		
		// Both rolls land between their Min and Max fields, so equal bounds give a fixed value.
		timeBeforePress = Random.Range(timeBeforePressMin,timeBeforePressMax);
		howLongToHoldPress = Random.Range(howLongToHoldPressMin, howLongToHoldPressMax);
	}
	
	void FixedUpdate () {
		if(theSinglePlayerWrap==null) {
			theSinglePlayerWrap = GetComponent<SinglePlayerWrap>();
		}
		
		// Fills the follow-component cache lazily whenever a camera exists but the cache is empty.
		if(theCamera != null && theSPCamFollowObject==null) {
			theSPCamFollowObject = theCamera.GetComponent<SPCameraFollowObject>();
		}
		
		//slows level start by winding down inputs
		if(startsLevelWalking==true) {
			//if you push any directions, stop the level start walking timer
			if(Input.GetAxis("HorizontalLeftJoy"+playerNum)>=.5f || Input.GetAxis("HorizontalLeftJoy"+playerNum)<=-.5f || Input.GetAxis("KeyboardLeft1")>0f || Input.GetAxis("KeyboardRight1")>0f) {
				// Cancels on a stick push of at least half either way or any left/right key value
				// above zero; the keyboard axes use a fixed "1" rather than playerNum.
				timeStartsLevelWalking = 0;
			}
			
			if(timeStartsLevelWalking>0) {
				if(dirStartsLevelWalking==true) {
				} else if(dirStartsLevelWalking==false) {
				}
				// Decrements only while positive, so the timer can finish slightly below zero.
				timeStartsLevelWalking -= Time.fixedDeltaTime;
			}
		}
		
		//screen lock ability
		if(name=="SPPlayer"+playerNum) {
			// Perma-lock skips all input and reports a full freeze (1) each step.
			if(!theSinglePlayerWrap.permaLockMode) {
				if(theSinglePlayerWrap.hasAbility) {
					if(thePlayerMovement.controllingWithKeyboard==true) {
						if(theOSTracker != null) {
							// theOSTrackerScript is assigned in Start from the tracker, whether it
							// was found by name or set in the Inspector.
							if(theOSTrackerScript.runningWindows) {
								float checkMouseButton;
								if(Input.GetMouseButton(0) || Input.GetMouseButton(1)) {
									checkMouseButton = 1;
								} else {
									checkMouseButton = 0;
								}
								// On Windows the value is the sum of both ctrl axes plus 1 if a
								// mouse button is held; left ctrl plus a mouse button gives 2.
								thePlayerMovement.KeepTrackOfCameraFreeze(Input.GetAxis("KeyboardLeftCtrl"+playerNum)+Input.GetAxis("KeyboardRightCtrl"+playerNum) + checkMouseButton);
							} else if(theOSTrackerScript.runningMac) {
								// On Mac shift replaces ctrl and the mouse is ignored; if the
								// tracker reports neither OS, no value is sent this step.
								thePlayerMovement.KeepTrackOfCameraFreeze(Input.GetAxis("KeyboardLeftShift"+playerNum)+Input.GetAxis("KeyboardRightShift"+playerNum));
							}
						} else {
							// Without a tracker, scheme 0 reads ctrl only and other schemes read
							// mouse buttons only, as 1 or 0.
							if(thePlayerMovement.keyboardControlScheme==0) {
								thePlayerMovement.KeepTrackOfCameraFreeze(Input.GetAxis("KeyboardLeftCtrl"+playerNum)+Input.GetAxis("KeyboardRightCtrl"+playerNum));
							} else {
								if(Input.GetMouseButton(0) || Input.GetMouseButton(1)) {
									thePlayerMovement.KeepTrackOfCameraFreeze(1);
								} else {
									thePlayerMovement.KeepTrackOfCameraFreeze(0);
								}
							}
						}
					} else {
						// The controller trigger axis passes through raw, always from "Triggers1".
						thePlayerMovement.KeepTrackOfCameraFreeze(Input.GetAxis("Triggers1"));
					}
				} else {
					if(thePlayerMovement.controllingWithKeyboard == true) {
						float checkMouseButton;
						if(Input.GetMouseButton(0) || Input.GetMouseButton(1)) {
							checkMouseButton = 1;
						} else {
							checkMouseButton = 0;
						}
						// The same sum as above, compared against 0.9 either way: a mouse button
						// alone (1) fires, half a ctrl axis (0.5) alone does not.
						if(Input.GetAxis("KeyboardLeftCtrl"+playerNum)+Input.GetAxis("KeyboardRightCtrl"+playerNum) + checkMouseButton>=.9f || Input.GetAxis("KeyboardLeftCtrl"+playerNum)+Input.GetAxis("KeyboardRightCtrl"+playerNum) + checkMouseButton<=-.9f) {
							// The latch fires the cue once per hold.
							if(!playedScreenCannotLockSound) {
								//if not splitscreen
								if(theSinglePlayerWrap.SPSplitScreen==false) {
									// Resets the vignette on the wrap's active camera, using the
									// base value from this object's cached follow component.
									theSinglePlayerWrap.theCamera.GetComponent<SPCameraFollowObject>().noCamLockVignetteTimer = theSPCamFollowObject.noCamLockVignetteTimerBase;
								} else {
									theSinglePlayerWrap.thePrimarySplitCam.GetComponent<SPCameraFollowObject>().noCamLockVignetteTimer = theSPCamFollowObject.noCamLockVignetteTimerBase;
								}

								// In this scene only the sound is skipped; the vignette and latch
								// still apply.
								if(SceneManager.GetActiveScene().name!="GustavMovingLandEndFalling") {
									Instantiate(theSinglePlayerWrap.screenCannotLockSound,transform.position,Quaternion.identity);
								}
								playedScreenCannotLockSound = true;
							}
						} else {
							// Clearing on release lets the next press cue again.
							playedScreenCannotLockSound = false;
						}
					} else {
						if(Input.GetAxis("Triggers1")>=.9f || Input.GetAxis("Triggers1")<=-.9f) {
							if(!playedScreenCannotLockSound) {
								//if not splitscreen
								if(theSinglePlayerWrap.SPSplitScreen==false) {
									theSinglePlayerWrap.theCamera.GetComponent<SPCameraFollowObject>().noCamLockVignetteTimer = theSPCamFollowObject.noCamLockVignetteTimerBase;
								} else {
									theSinglePlayerWrap.thePrimarySplitCam.GetComponent<SPCameraFollowObject>().noCamLockVignetteTimer = theSPCamFollowObject.noCamLockVignetteTimerBase;
								}
								
								if(SceneManager.GetActiveScene().name!="GustavMovingLandEndFalling") {
									Instantiate(theSinglePlayerWrap.screenCannotLockSound,transform.position,Quaternion.identity);
								}
								playedScreenCannotLockSound = true;
							}
						} else {
							playedScreenCannotLockSound = false;
						}
					}
				}
			} else {
				thePlayerMovement.KeepTrackOfCameraFreeze(1);
			}
		}
	}

	/// <summary>
	/// Only "leftCtrl" has an effect, reporting a full freeze (1); every other string, known or
	/// not, does nothing.
	/// </summary>
	void DoButtonPress(string theCommand) {
		if(theCommand == "left") {
		}
		if(theCommand == "right") {
		}
		if(theCommand == "up") {
		}
		if(theCommand == "down") {
		}
		if(theCommand == "spacebar") {
		}
		if(theCommand == "leftCtrl") {
			thePlayerMovement.KeepTrackOfCameraFreeze(1);
		}
		if(theCommand == "rightCtrl") {
		}
		if(theCommand == "esc") {
		}
		if(theCommand == "enter") {
		}
		if(theCommand == "p") {
		}
	}
	
	/// <summary>
	/// Bounds for timeBeforePress, rolled once in Start.
	/// </summary>
	public float timeBeforePressMin;
	public float timeBeforePressMax;
	public float timeBeforePress;
	
	public string[] theTypesOfButtonPresskeyboardScheme01;
	public string[] theTypesOfButtonPressKeyboardScheme02;
	public string[] theTypesOfButtonController;
	public int typeOfButtonPress;
	
	/// <summary>
	/// Bounds for howLongToHoldPress, rolled once in Start.
	/// </summary>
	public float howLongToHoldPressMin;
	public float howLongToHoldPressMax;
	public float howLongToHoldPress;
	
	public bool kickstarterPlayerHatEnabled;
}
