/*
 * On the player's first entry, the single-player camera is locked or released according to
 * lockScreen, unlockScreen or alternateUnlockScreen, checked in that order. Locking sets
 * permaLockMode and enables AnalogGlitch, and from then on FixedUpdate pins the camera's X.
 * Unlocking either restores camera follow and the player's ability, or frees the camera
 * Rigidbody's constraints. Either unlock can be deferred by delayUnlockScreen seconds. The listed
 * sounds are played and stopped on that first entry.
 */
using UnityEngine;
using Kino;

public class ManualScreenLock : MonoBehaviour {
	
	public bool lockScreen;
	bool lockedTheScreen;
	
	public bool unlockScreen;
	public bool alternateUnlockScreen;
	
	public bool usingDelayUnlockScreen;
	public bool delayUnlockScreenStarted;
	public float delayUnlockScreen;
	
	public AudioSource[] soundsToPlay;
	public AudioSource[] soundsToStop;

	public GameObject thePlayer;
	public GameObject theCamera;
	
	public bool triggered;
	
	public bool destroyAfterDone;
	

	// Use this for initialization
	void Start () {
		// Both objects are looked up by name when the component starts, which replaces any
		// inspector assignment; both FixedUpdate and OnTriggerEnter rely on them.
		theCamera = GameObject.Find ("SPCamera1");
		thePlayer = GameObject.Find ("SPPlayer1");
	}
	
	void FixedUpdate () {
		
		if(delayUnlockScreenStarted == true){
			// The countdown runs in fixed steps, so 0.5 s at a 0.02 s step reaches zero after
			// about 25 steps, and the unlock runs on the following step.
			if(delayUnlockScreen>0){
				delayUnlockScreen -= Time.fixedDeltaTime;
			}else{
				if(alternateUnlockScreen == true){
					theCamera.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				}else{
					thePlayer.gameObject.GetComponent<SinglePlayerWrap>().permaLockMode = false;
					thePlayer.gameObject.GetComponent<SinglePlayerWrap>().hasAbility = true;
					theCamera.GetComponent<SPCameraFollowObject>().cameraFollowing =true;
					theCamera.GetComponent<SPCameraFollowObject>().followObject = thePlayer.gameObject;
				}
				if(destroyAfterDone == true){Destroy(gameObject);}
				delayUnlockScreenStarted = false;
			}
		}
		
		// Once the screen is locked, the camera's X is forced to a fixed value on every step while
		// its Y and Z stay free.
		if(lockedTheScreen == true){
			thePlayer.GetComponent<SinglePlayerWrap>().theCamera.transform.position = new Vector3(271.8881f, thePlayer.GetComponent<SinglePlayerWrap>().theCamera.transform.position.y, thePlayer.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z);
		}
			
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			if(triggered == false){
				if(lockScreen == true){
						other.gameObject.GetComponent<SinglePlayerWrap>().permaLockMode = true;
						theCamera.GetComponent<AnalogGlitch>().enabled = true;
						lockedTheScreen = true;
						if(destroyAfterDone == true){Destroy(gameObject);}
					}else if(unlockScreen == true){
						if(usingDelayUnlockScreen == true){
							delayUnlockScreenStarted = true;
						}else{
							other.gameObject.GetComponent<SinglePlayerWrap>().permaLockMode = false;
							other.gameObject.GetComponent<SinglePlayerWrap>().hasAbility = true;
							theCamera.GetComponent<SPCameraFollowObject>().cameraFollowing =true;
							theCamera.GetComponent<SPCameraFollowObject>().followObject = thePlayer.gameObject;
							if(destroyAfterDone == true){Destroy(gameObject);}
						}
					}else if(alternateUnlockScreen == true){
						if(usingDelayUnlockScreen == true){
							delayUnlockScreenStarted = true;
						}else{
							theCamera.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
							if(destroyAfterDone == true){Destroy(gameObject);}
						}
					}
				
					for(int i=0;i<soundsToPlay.Length;i++){
						soundsToPlay[i].Play();
					}
					
					for(int i=0;i<soundsToStop.Length;i++){
						soundsToStop[i].Stop();
					}
				
				triggered = true;
			}
		}
	}
}
