/*
 * When the player enters, a copy of theLightningFlash is spawned at the camera's X and Y with a
 * fixed Z of -134 and no rotation.
 */
using UnityEngine;

public class LightningTransitionTrigger : MonoBehaviour {
	
	public GameObject theLightningFlash;
	public GameObject theCamera;
	public string levelToGoTo;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			Instantiate(theLightningFlash,new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, -134),Quaternion.identity);
		}
	}
}
