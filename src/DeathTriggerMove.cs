/*
 * Moves a hazard at a constant moveSpeed through its Rigidbody each physics step. On ground
 * contact it either bounces or spawns an impact effect and destroys itself. Its sound source is
 * enabled only while it overlaps the camera's OnCamDetector.
 */
using UnityEngine;

public class DeathTriggerMove : MonoBehaviour {

	public Vector3 moveSpeed;
	public bool bounces;
	public GameObject theSpawnParticle01;
	public GameObject theSpawnParticle02;
	public float theSpawnParticleTimerBase;
	public float theSpawnParticleTimer;
	public GameObject theCollideParticle;
	public GameObject theCollideParticleDown;
	public GameObject theDeathTriggerSound;

	// Use this for initialization
	void Start () {
		theSpawnParticleTimer = theSpawnParticleTimerBase;
		theDeathTriggerSound.GetComponent<AudioSource> ().enabled = false;
	}
	
	void FixedUpdate () {
		GetComponent<Rigidbody> ().MovePosition (GetComponent<Rigidbody> ().position + moveSpeed * Time.fixedDeltaTime);
	}

	void Update () {
		if (theSpawnParticleTimer > 0) {
			theSpawnParticleTimer -= Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Ground") {
			if (bounces == true) {
				// Bouncing flips the X and Y components and keeps Z, so (3, -2, 0) becomes (-3, 2,
				// 0).
				moveSpeed = new Vector3 (moveSpeed.x = moveSpeed.x * -1, moveSpeed.y = moveSpeed.y * -1, moveSpeed.z);
			}
			else{
				//add particles
				if(moveSpeed.x != 0){
					// Any X motion picks the side impact effect, even when Y is also non-zero;
					// purely vertical motion uses the downward effect, rotated -90 degrees about
					// Z.
					GameObject go = Instantiate(theCollideParticle, transform.position, Quaternion.identity) as GameObject;
				} else if(moveSpeed.y != 0) {
					GameObject go = Instantiate(theCollideParticleDown, transform.position, Quaternion.Euler(0, 0, -90)) as GameObject;
				}
				Destroy (gameObject);
			}
		}
		if (other.gameObject.name == "OnCamDetector") {
			theDeathTriggerSound.GetComponent<AudioSource> ().enabled = true;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.name == "OnCamDetector") {
			theDeathTriggerSound.GetComponent<AudioSource> ().enabled = false;
		}
	}
}
