/*
 * The fade works on this object's AudioSource. It rises from startVolume to targetVolume, or, when
 * fadeOut is set, falls to silence and then destroys the object. Nothing happens while
 * dontStartFadeYet is true.
 */
using UnityEngine;

public class MusicAndSoundFadeIn : MonoBehaviour {
	public float audioFadeInSpeed;
	public float startVolume;
	public float targetVolume;
	public bool 	reachedTargetVolume;

	public bool fadeOut;
	public float audioFadeOutSpeed;

	public bool dontStartFadeYet;
	
	void Start () {
		if(!fadeOut){
				GetComponent<AudioSource> ().volume = startVolume;
		}
	}
	
	void FixedUpdate () {
		if(!dontStartFadeYet){
			if(!fadeOut){
				if(!reachedTargetVolume){
					// Volume rises by audioFadeInSpeed per second, so a speed of 0.5 from 0
					// reaches a target of 1 in about two seconds, after which it is snapped to the
					// target.
					if(GetComponent<AudioSource> ().volume < targetVolume){
						GetComponent<AudioSource> ().volume += audioFadeInSpeed * Time.fixedDeltaTime;
					}else{
						GetComponent<AudioSource> ().volume = targetVolume;
						reachedTargetVolume = true;
					}
				}
			}else{
				if(GetComponent<AudioSource> ().volume > 0){
					GetComponent<AudioSource> ().volume -= audioFadeOutSpeed * Time.fixedDeltaTime;
				}else{
					Destroy(gameObject);
				}
			}
		}
	}
}
