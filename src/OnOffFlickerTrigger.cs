/*
 * When an object tagged "Player" enters the trigger, sets speedZeroToHundred to 50 on
 * theObjectToTrigger's OnOffFlicker if turningOn is true; otherwise sets its turnOffTriggered
 * flag.
 */
using UnityEngine;

public class OnOffFlickerTrigger : MonoBehaviour {

    public GameObject theObjectToTrigger;
    public bool turningOn;

    // Use this for initialization
    void Start () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player") {
            if(turningOn == true) {
                theObjectToTrigger.gameObject.GetComponent<OnOffFlicker>().speedZeroToHundred = 50;
            }
            else {
                theObjectToTrigger.gameObject.GetComponent<OnOffFlicker>().turnOffTriggered = true;
            }
                        
        }
	}
}
