/*
 * Enables MoveTextureWithPlayer on thePlane when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class MoveTextureWithPlayerTrigger : MonoBehaviour {

   public GameObject thePlane;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
      if (other.gameObject.tag == "Player")
      {
         thePlane.GetComponent<MoveTextureWithPlayer>().enabled = true;
      }
   }
}
