/*
 * Lets this object bounce off objects tagged Spring, taking its force, timer, effects and animated
 * head from the spring's SpringProperties. Keys and collectibles are pushed as soon as they enter
 * the trigger. For the player, entering only records the spring and sets bounceStarted.
 * FixedUpdate then counts the spring's bounceDelayTimer down. At zero it plays the head animation,
 * spawns the sound and particles, calls PlayerMovement.JumpSpring, resets the timer and clears
 * bounceStarted. OnTriggerStay and OnTriggerExit keep collidingWithSpring current, and
 * SpringProperties reads that flag to decide whether to reset the timer.
 */
using UnityEngine;

public class GenericSpringInteraction : MonoBehaviour {

	public bool bounceStarted;
	public GameObject theSpring;
	public bool collidingWithSpring;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(bounceStarted == true && theSpring != null) {
			
			// The timer lives on the spring, so every object bouncing on the same spring shares
			// one countdown.
			if(theSpring.gameObject.GetComponent<SpringProperties>().bounceDelayTimer <= 0) {
				
				if(gameObject.tag == "Player") {
					// spring sound
					Instantiate(theSpring.GetComponent<SpringProperties>().theSpringSound,
					            transform.position, Quaternion.identity);
					
					// add particles w/object
					Instantiate(theSpring.GetComponent<SpringProperties>().theSpringParticle,
					            new Vector3(theSpring.transform.position.x, theSpring.transform.position.y + 3.5f, theSpring.transform.position.z),
					            Quaternion.identity);
				}
				
				Animator springHeadAnim = theSpring.gameObject.GetComponent<SpringProperties>().springHead.
					GetComponent<Animator>();
				springHeadAnim.SetBool("IsPlayingBounceAnim", true);

				if(gameObject.tag == "Player") {
					// variableJumpTimer is filled only for the JumpSpring call and set back to
					// zero right after it.
					GetComponent<PlayerMovement>().canJump = true;
					GetComponent<PlayerMovement>().variableJumpTimer = GetComponent<PlayerMovement>().variableJumpTimeBase;
					GetComponent<PlayerMovement>().JumpSpring(theSpring.gameObject.
						GetComponent<SpringProperties>().playerBounceAmount);
					GetComponent<PlayerMovement>().variableJumpTimer = 0f;
				}
				
				theSpring.gameObject.GetComponent<SpringProperties>().bounceDelayTimer =
					theSpring.gameObject.GetComponent<SpringProperties>().bounceDelayTimerBase;
				
				bounceStarted = false;
			}
			else {
				// While waiting, the animation flag is held false and the light is set to rise, so
				// the bounce animation starts fresh when the timer reaches zero.
				theSpring.GetComponent<SpringProperties>().bounceDelayTimer -= Time.fixedDeltaTime;
				theSpring.GetComponent<SpringProperties>().springLightIntensityGoingDown = false;
				
				Animator springHeadAnim = theSpring.gameObject.GetComponent<SpringProperties>().springHead.
					GetComponent<Animator>();
				springHeadAnim.SetBool("IsPlayingBounceAnim", false);
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Spring") {
			GameObject springInGroup = other.gameObject;
			
			if(tag == "Key" || tag == "Collectible") {
				// Keys and collectibles bounce only while the spring's timer is still positive,
				// and they are pushed here at once rather than through the FixedUpdate countdown.
				if(springInGroup.GetComponent<SpringProperties>().bounceDelayTimer > 0f) {
					/// add force to the rb of the key
					GetComponent<Rigidbody>().AddForce(springInGroup.transform.up *
						springInGroup.GetComponent<SpringProperties>().keyBounceAmount);
					
					theSpring = springInGroup;
					
					if(theSpring.GetComponent<SpringProperties>().disableSound == false) {
						// sound
						Instantiate(theSpring.GetComponent<SpringProperties>().theSpringSound,
						            transform.position, Quaternion.identity);
					}
					
					// add particles w/object
					Instantiate(theSpring.GetComponent<SpringProperties>().theSpringParticle,
					            new Vector3(theSpring.transform.position.x, theSpring.transform.position.y + 3.5f, theSpring.transform.position.z),
					            Quaternion.identity);
					
					bounceStarted = true;
				}
			}
			// player colliding with spring head
			else if(tag == "Player" && other.gameObject.tag == "Spring") {
				
				// The player path does not check the timer here, because FixedUpdate waits for the
				// timer to reach zero.
				theSpring = other.gameObject;
				
				/// anim will only play if collide
				Animator springHeadAnim = theSpring.gameObject.GetComponent<SpringProperties>().springHead.
					GetComponent<Animator>();
				springHeadAnim.SetBool("IsPlayingBounceAnim", false);
				
				theSpring.GetComponent<SpringProperties>().springLightIntensityGoingDown = false;

				bounceStarted = true;
			}
		}
	}
	
	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "Spring") {
			collidingWithSpring = true;
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == "Spring") {
			collidingWithSpring = false;
		}
	}
}
