/*
 * When the player enters, global gravity is flipped or forced, and the player's
 * PlayerMovement.gravityInverted flag is kept in step. With onlyTriggerOnce, gravity is mirrored
 * at most once, guarded by triggered. Otherwise every entry acts: forceNormalGrav sets a fixed
 * downward pull, forceUpsideDown sets a fixed upward one, and with neither flag the current
 * gravity is mirrored. Every branch except forceNormalGrav also sets
 * SinglePlayerWrap.wrapFlipsGravity.
 */
using UnityEngine;

public class GravityFlipTrigger : MonoBehaviour {

	public bool onlyTriggerOnce;
	public bool triggered;
	
	public bool forceNormalGrav;
	public bool forceUpsideDown;
	
	// Use this for initialization
	void Start () {
	
	}
	
	 void OnTriggerEnter (Collider other) {
		 if(onlyTriggerOnce){
			if(triggered == false){
				 if(other.gameObject.tag == "Player"){
					other.gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity = true;
				 	
				 	// Mirroring keeps only Y and negates it, so (0, -50, 0) becomes (0, 50, 0) and
				 	// any X or Z gravity is dropped.
				 	Physics.gravity = new Vector3(0, (Physics.gravity.y) * -1, 0);
					
					if(other.gameObject.GetComponent<PlayerMovement>().gravityInverted){
						other.gameObject.GetComponent<PlayerMovement>().gravityInverted = false;
					}else{
						other.gameObject.GetComponent<PlayerMovement>().gravityInverted = true;
					}
					
					triggered = true;
		 		}
			}
		}else{
		
			if(other.gameObject.tag == "Player"){
				
				if(forceNormalGrav){
					Physics.gravity = new Vector3(0, (-50), 0);
						other.gameObject.GetComponent<PlayerMovement>().gravityInverted = false;	
				}else if(forceUpsideDown){
					other.gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity = true;
					Physics.gravity = new Vector3(0, (50), 0);
						other.gameObject.GetComponent<PlayerMovement>().gravityInverted = true;	
				}else{
					other.gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity = true;

					Physics.gravity = new Vector3(0, (Physics.gravity.y) * -1, 0);
					
					if(other.gameObject.GetComponent<PlayerMovement>().gravityInverted){
						other.gameObject.GetComponent<PlayerMovement>().gravityInverted = false;
					}else{
						other.gameObject.GetComponent<PlayerMovement>().gravityInverted = true;
					}
				}
			}
		}
	}
}
