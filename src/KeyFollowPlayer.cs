/*
 * Detaches from its parent, then moves the rigidbody onto the player every physics step.
 */
using UnityEngine;

public class KeyFollowPlayer : MonoBehaviour {
	
	void Start () {
		this.transform.parent = null;
	}
	
	void FixedUpdate () {
		if(GameObject.Find("SPPlayer1") != null) {
			this.GetComponent<Rigidbody>().MovePosition(GameObject.Find("SPPlayer1").transform.position);
		}
	}
}
