/*
 * When a Player-tagged collider enters, destroys objectToDestroy and/or the object found by name.
 * This happens at once, or after delay counts down in FixedUpdate when useDelay is set.
 */
using UnityEngine;

public class DestroyObjectTrigger : MonoBehaviour {

	public GameObject objectToDestroy;
	public bool useStringToDestroy;
	public string sObjectToDestroy;
	
	public bool useDelay;
	public float delay;
	public bool delayStarted;
	
	public bool swapCameras;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if(delayStarted){
			if(delay > 0){
				// Once delay reaches zero, the destroy calls run again on every later physics
				// step.
				delay -= Time.fixedDeltaTime;	
			} else{
				if(objectToDestroy != null){
					Destroy(objectToDestroy);
				}
				if(useStringToDestroy == true){
					Destroy(GameObject.Find(sObjectToDestroy));	
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			if(useDelay){
				delayStarted = true;
			} else{
				if(objectToDestroy != null){
					Destroy(objectToDestroy);
					// The camera swap happens only on the immediate path and only once, because
					// the flag is cleared.
					if(swapCameras){
						GameObject.Find("Camera").GetComponent<HubCameraControl>().SwapCameras();
						swapCameras = false;
					}
				}
				if(useStringToDestroy == true){
					Destroy(GameObject.Find(sObjectToDestroy));
				}
			}
		}
	}
}
