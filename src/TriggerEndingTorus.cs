using UnityEngine;

public class TriggerEndingTorus : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			// Needs an active object named TorusEnding(Clone) carrying ChangeTextureTiling.
			GameObject.Find ("TorusEnding(Clone)").GetComponent<ChangeTextureTiling>().delayTriggered = true;
		}
	}
}
