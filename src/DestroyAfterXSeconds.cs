/*
 * After timeUntilDeath seconds, counted down in physics steps, destroys its own GameObject, only
 * this component, or a scene object found by name. In timed-sound mode the countdown advances only
 * while the relevant AudioSource is playing. An optional fade lowers the named object's volume and
 * destroys it at zero. The named target is looked up again after each scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyAfterXSeconds : MonoBehaviour {

	public float timeUntilDeath;
	public bool nonLoopParticleSystem;

	public bool timedSound;

	public bool destroyImmediately;
	public bool destroyByName;
	public string sDestroyObject;
	public GameObject theDestroyByNameObject;

	public bool fadeOutTheVolume;
	public float fadeOutSpeed;

	public bool destroyThisScriptWhenDone;

	// Use this for initialization
	void Start () {
		// Because Destroy is deferred, the lookup below can still catch this same object, which
		// compares as null once gone, so the timer then destroys this object or component instead.
		if (destroyImmediately == true && destroyByName == true) {
			if (GameObject.Find (sDestroyObject) != null) {
				Destroy (GameObject.Find (sDestroyObject));
			}
		}

		if (destroyByName == true) {
			if (GameObject.Find (sDestroyObject) != null) {
				theDestroyByNameObject = GameObject.Find (sDestroyObject);
			}
		}

		if (nonLoopParticleSystem == true) {
			// For a non-looping particle system, the start lifetime replaces the inspector time.
			timeUntilDeath = gameObject.GetComponent<ParticleSystem> ().startLifetime;
		}
	}
	
	void FixedUpdate () {
		if (timedSound == false) {
			if (timeUntilDeath > 0) {
				timeUntilDeath -= Time.fixedDeltaTime;
			} else {
				// A timer holding exactly -1 never triggers destruction, so -1 set in the
				// inspector turns the timed destruction off.
				if(timeUntilDeath != -1){
					if(destroyByName == true){
						if(theDestroyByNameObject != null){
							Destroy (theDestroyByNameObject);
						} else {
							if(destroyThisScriptWhenDone == true){
								Destroy (this);
							} else {
								Destroy (gameObject);
							}
						}
					} else {
						if(destroyThisScriptWhenDone == true){
							Destroy (this);
						} else {
							Destroy (gameObject);
						}
					}
				}
			}
		} else {
			if(destroyByName == true){
				if(theDestroyByNameObject != null){
					if(theDestroyByNameObject.GetComponent<AudioSource>().isPlaying == true){
						if (timeUntilDeath > 0) {
							timeUntilDeath -= Time.fixedDeltaTime;
						} else {
							if(timeUntilDeath != -1){
								Destroy (theDestroyByNameObject);
							}
						}
					}
				} else {
					// When the named object is missing, timed-sound mode destroys at once rather
					// than waiting.
					if(destroyThisScriptWhenDone == true){
						Destroy (this);
					} else {
						Destroy (gameObject);
					}
				}
			} else {
				if(gameObject.GetComponent<AudioSource>().isPlaying == true){
					if (timeUntilDeath > 0) {
						timeUntilDeath -= Time.fixedDeltaTime;
					} else {
						if(timeUntilDeath != -1){
							if(destroyThisScriptWhenDone == true){
								Destroy (this);
							} else {
								Destroy (gameObject);
							}
						}
					}
				}
			}
		}

		if (fadeOutTheVolume == true) {
			if (destroyByName == true) {
				if (theDestroyByNameObject != null) {
					// The fade runs alongside the timer and destroys the named object once its
					// volume reaches 0, whichever comes first.
					if (theDestroyByNameObject.GetComponent<AudioSource> ().volume > 0) {
						theDestroyByNameObject.GetComponent<AudioSource> ().volume -= fadeOutSpeed * Time.fixedDeltaTime;
					} else {
						Destroy (theDestroyByNameObject);
					}
				}
			}
		}
	}

	void OnLevelWasLoaded(){
		if (destroyByName == true) {
			if (GameObject.Find (sDestroyObject) != null) {
				theDestroyByNameObject = GameObject.Find (sDestroyObject);
			}
		}
	}
}
