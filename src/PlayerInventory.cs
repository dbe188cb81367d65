/*
 * Counts and records pickups when the player's trigger touches an object tagged "Collectible",
 * then destroys that object. Each pickup updates trail fields on the sibling PlayerParticles
 * component, spawns sound and particle prefabs, and stores the pickup's reset position, gravity
 * and reset flags in public fields. FixedUpdate runs the countdown that clears
 * playingCollectibleSound after a pickup sound starts.
 */
using UnityEngine;

public class PlayerInventory : MonoBehaviour {

	public int collectibleCount;
	public bool collectible1Collected;
	public bool collectible2Collected;
	public bool collectible3Collected;

	public GameObject theCollectCollectibleParticle;
	public GameObject theCollectCollectibleParticle02;

	public GameObject theCollectibleSound;
	public GameObject destroyNoWrapZoneSound01;
	public GameObject destroyNoWrapZoneSound02;

	public bool collectibleResetsOnDeath;
	public bool collectibleHasWrap;
	public Vector3 collectibleResetPos;
	public GameObject theCollectibleToSpawn;
	public GameObject theCollectibleWrapToSpawn;
	public Vector3 collectibleResetPos02;
	public bool collectible1HasGravity;
	public bool collectible2HasGravity;
	
	public bool playingCollectibleSound;
	public float collectibleSoundTimerBase;
	public float collectibleSoundTimer;
	
	public float lastRealTimeSinceStartup;
	
	/// <summary>
	/// Seeds the countdown from its base so the first pickup sound gets the full duration.
	/// </summary>
	void Start(){
		collectibleSoundTimer = collectibleSoundTimerBase;		
	}
	
	void Update(){
		lastRealTimeSinceStartup = Time.realtimeSinceStartup - lastRealTimeSinceStartup;
	}
	
	/// <summary>
	/// While the flag is set, the timer drops by fixedDeltaTime each step; once it is at or below
	/// zero the flag clears and the timer returns to base. With base 0.5 and a 0.02 step, the reset
	/// lands after about 25 steps.
	/// </summary>
	void FixedUpdate(){							
		if(playingCollectibleSound == true){
			if(collectibleSoundTimer > 0.0f){
				collectibleSoundTimer -= Time.fixedDeltaTime;	
			}else{
				playingCollectibleSound = false;
				collectibleSoundTimer = collectibleSoundTimerBase;
			}			
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Collectible"){
			collectibleCount++;
			
			// Unmutes the trail sound on every pickup, whatever its number.
			GetComponent<PlayerParticles>().pickupTrailConstantSound.GetComponent<AudioSource>().mute = false;
						
			
			// Only numbers 1 and 2 have slots; any other number still raises the count, plays the
			// sound and overwrites the two shared flags below.
			if(other.gameObject.GetComponent<Collectible>().collectibleNumber == 1){				
				collectible1Collected = true;							
				GetComponent<PlayerParticles>().collectibleTrail01Pos = gameObject.transform.position;
				GetComponent<PlayerParticles>().collectibleTrail01Target = gameObject.transform.position;
				
				// Needs a Rigidbody on the collectible, and GetComponent runs before Destroy so
				// the value can still be read.
				collectible1HasGravity = other.gameObject.GetComponent<Rigidbody>().useGravity;
			}else if(other.gameObject.GetComponent<Collectible>().collectibleNumber == 2){				
				collectible2Collected = true;
				GetComponent<PlayerParticles>().collectibleTrail02Pos = gameObject.transform.position;
				GetComponent<PlayerParticles>().collectibleTrail02Target = gameObject.transform.position;
				
				collectible2HasGravity = other.gameObject.GetComponent<Rigidbody>().useGravity;
			}	
							
			if(theCollectibleSound != null){
				Instantiate(theCollectibleSound, transform.position, Quaternion.identity);	
				playingCollectibleSound = true;
			}
			
			if(other.gameObject.GetComponent<Collectible>().collectibleNumber == 1){
				Instantiate(theCollectCollectibleParticle, other.gameObject.transform.position, Quaternion.identity);
			}else if(other.gameObject.GetComponent<Collectible>().collectibleNumber == 2){
				Instantiate(theCollectCollectibleParticle02, other.gameObject.transform.position, Quaternion.identity);
			}		
						
			// store respawn position and fate of the collectible
			collectibleResetsOnDeath = other.gameObject.GetComponent<Collectible>().resetsOnDeath;			
			collectibleHasWrap = other.gameObject.GetComponent<Collectible>().hasWrap;
			
			if(other.gameObject.GetComponent<Collectible>().collectibleNumber == 1){
				collectibleResetPos = other.gameObject.GetComponent<Collectible>().resetPos;
			}else if(other.gameObject.GetComponent<Collectible>().collectibleNumber == 2){
				collectibleResetPos02 = other.gameObject.GetComponent<Collectible>().resetPos;
			}			
		
			// Needs at least one entry in theLights carrying both components.
			other.gameObject.GetComponent<Collectible>().theLights[0].GetComponent<DestroyAfterXSeconds>().enabled = true;
			other.gameObject.GetComponent<Collectible>().theLights[0].GetComponent<LightIntensityChange>().enabled = true;
	
			// Detaching the light keeps it alive after the collectible is destroyed, so its own
			// timed destroy and intensity change can run.
			other.gameObject.GetComponent<Collectible>().theLights[0].transform.parent = null;
		
			Destroy(other.gameObject);
		}
	}
	public void ResetCollectiblePosition(){ }
}
