/*
 * Starts FadeToBlack on the assigned light when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class FadeToBlackTrigger : MonoBehaviour {

	public GameObject theDirectionalLight;

	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			theDirectionalLight.gameObject.GetComponent<FadeToBlack>().startFade = true;
		}
	}
}
