using UnityEngine;
using UnityEngine.UI;

public class Teleport : MonoBehaviour {

	public Transform teleportExit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Move the entering object to the exit's x position
	void OnTriggerEnter (Collider other) {
		// Only x is moved, in local space; this assumes the entering object and the exit share a
		// parent frame.
		other.gameObject.GetComponent<Transform>().localPosition = new Vector3(teleportExit.localPosition.x, other.gameObject.GetComponent<Transform>().localPosition.y, other.gameObject.GetComponent<Transform>().localPosition.z);   
	}
}
