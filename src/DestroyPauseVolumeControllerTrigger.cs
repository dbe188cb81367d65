using UnityEngine;

//Destroys this PauseVolumeController when player collides with it
public class DestroyPauseVolumeControllerTrigger : MonoBehaviour {

	public string theObjectToGetRidOfPauseVolumeControllerOn;

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			// Throws if no object has that name; only the PauseVolumeController component is
			// removed.
			Destroy(GameObject.Find(theObjectToGetRidOfPauseVolumeControllerOn).gameObject.GetComponent<PauseVolumeController>());
		}
	}

}
