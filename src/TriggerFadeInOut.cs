/*
 * After the player enters, startFade is set on the FadeInOut component of every listed object, and
 * this is repeated on every physics step from then on.
 */
using UnityEngine;

public class TriggerFadeInOut : MonoBehaviour {

	public GameObject[] objectsToTrigger;
	
	public bool triggered;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(triggered == true){
			if(objectsToTrigger.Length > 0){
				for(int i=0;i<objectsToTrigger.Length;i++){
					objectsToTrigger[i].GetComponent<FadeInOut>().startFade = true;
				}
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			triggered = true;
		}
	}
}
