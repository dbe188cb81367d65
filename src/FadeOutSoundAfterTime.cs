/*
 * Waits a set time, then lowers the AudioSource volume every physics step and destroys the object
 * when it is silent.
 */
using UnityEngine;

public class FadeOutSoundAfterTime : MonoBehaviour {
	
	public float timeUntilFade;
	public float fadeOutSpeed;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(timeUntilFade > 0) {
			timeUntilFade -= Time.fixedDeltaTime;
		} else {
			this.GetComponent<AudioSource>().volume = this.GetComponent<AudioSource>().volume - fadeOutSpeed * Time.fixedDeltaTime;
			
			if(this.GetComponent<AudioSource>().volume <= 0) {
				Destroy(this.gameObject);
			}
		}
	}
}
