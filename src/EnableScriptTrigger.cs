/*
 * When a Player-tagged collider enters, enables one chosen script on each listed object.
 */
using UnityEngine;

public class EnableScriptTrigger : MonoBehaviour {

	public GameObject[] theObjects;
	public bool lerpMoveScript;
	public bool cannonScript;
	
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player") {
			for(int a = 0; a < (theObjects.Length); a++) {
				// If both flags are set, only LerpMove is enabled.
				if(lerpMoveScript == true) {
					theObjects[a].GetComponent<LerpMove>().enabled = true;
				} else if(cannonScript == true) {
					theObjects[a].GetComponent<Cannon>().enabled = true;
				}
			}
		}
	}
}
