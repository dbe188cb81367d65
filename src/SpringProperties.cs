using UnityEngine;

/// <summary>
/// Per-spring settings plus the head animation and the pulsing light. Start requires an object
/// named SPPlayer1 to exist, and FixedUpdate requires springHead and springLight to be set.
/// </summary>
public class SpringProperties : MonoBehaviour {

	public float keyBounceAmount;
	public float playerBounceAmount;
	public float bounceDelayTimer;
	public float bounceDelayTimerBase;
	
	// anim
	public bool startSpringAnimation;
	public GameObject springHead;
	public Vector3 springResting;
	public Vector3 springUp;
	public float springUpTimerBase;
	public float springUpTimer;
	public float springUpDelayBase;
	public float springUpDelay;
	
	// light stuff
	public GameObject springLight;
	public float springLightMin;
	public float springLightMax;
	public float springLightChangeSpeed;
	public bool springLightIntensityGoingDown;
	
	// particle and sound
	public GameObject theSpringSound;
	public bool disableSound;
	public GameObject theSpringParticle;
	
	public GameObject thePlayer;
	
	public bool springForPickup;
	
	// Use this for initialization
	void Start () {
		bounceDelayTimer = bounceDelayTimerBase;

		springUpTimer = springUpTimerBase;
		springUpDelay = springUpDelayBase;

		thePlayer = GameObject.Find("SPPlayer1");
	}

	void FixedUpdate () {
		// For player springs, the timer is zeroed while the player is grounded off the spring and
		// refilled while the player is airborne off it. This means a landing onto the spring from
		// the ground launches at once.
		if(springForPickup == false) {
			if(thePlayer.GetComponent<PlayerPhysics>().grounded == true) {
				if(thePlayer.GetComponent<GenericSpringInteraction>().collidingWithSpring == false) {
					bounceDelayTimer = 0;
				}
			}
			else {
				if(thePlayer.GetComponent<GenericSpringInteraction>().collidingWithSpring == false) {
					bounceDelayTimer = bounceDelayTimerBase;
				}
			}
		}
		
		// if start animation if true will run
		if(startSpringAnimation == true) {
			
			// delay
			if(springUpDelay > 0) {
				springUpDelay -= Time.fixedDeltaTime;
			}
			else {
				// The head snaps to springUp after the delay and stays there for springUpTimer
				// seconds, then jumps back to springResting.
				springHead.transform.localPosition = springUp;
				
				if(springUpTimer > 0) {
					springUpTimer -= Time.fixedDeltaTime;
				}
				else {
					startSpringAnimation = false;
				}
			}
		}
		else {
			// reset these
			springUpTimer = springUpTimerBase;
			
			springUpDelay = springUpDelayBase;
			
			springHead.transform.localPosition = springResting;
		}
		
		// Rises to springLightMax, then flips to falling and stops at springLightMin. It only
		// rises again when something sets springLightIntensityGoingDown to false.
		if(springLightIntensityGoingDown == false) {
			/// first check we're not greater than / equal to 
			/// the max value, if we are make it stop at that value.
			if(springLight.GetComponent<Light>().intensity < springLightMax) {
				springLight.GetComponent<Light>().intensity += springLightChangeSpeed * Time.fixedDeltaTime;
			}
			else {
				springLight.GetComponent<Light>().intensity = springLightMax;
				springLightIntensityGoingDown = true;
			}
		}
		else {
			/// first check we're not less than / equal to 
			/// the min value, if we are make it stop at that value.
			if(springLight.GetComponent<Light>().intensity > springLightMin) {
				springLight.GetComponent<Light>().intensity -= springLightChangeSpeed * Time.fixedDeltaTime;
			}
			else {
				springLight.GetComponent<Light>().intensity = springLightMin;
			}
		}
	}
}
