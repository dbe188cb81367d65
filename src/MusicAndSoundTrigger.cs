/*
 * Music and sound changes are driven from a player trigger. Entering can start the audioPlay
 * sources, arm a fade-out that ends by destroying a source, and arm a fade-in. Sources are given
 * either directly or by GameObject name in the s-prefixed strings, and a name of "None" turns that
 * path off. OnTriggerEnter only sets flags and starts sounds, while FixedUpdate advances the
 * delays and volume ramps on each physics step.
 */
using UnityEngine;

public class MusicAndSoundTrigger : MonoBehaviour {

	public AudioSource[] audioPlay;
	public bool bAudioPlay;
	public string[] sAudioPlay;
	public float audioPlayDelay;
	public bool startAudioPlayDelay;
	
	public AudioSource audioFadeOutDestroy;
	public string sAudioFadeOutDestroy;
	
	public bool startFadeOut;
	public float audioFadeOutSpeed;
	public float audioFadeOutDelay;
	
	public AudioSource audioFadeIn;
	public string sAudioFadeIn;
	public bool startFadeIn;
	public float audioFadeInSpeed;
	public float audioFadeInTarget;
	public bool instantFadeIn;
	public float audioFadeInDelay;
	public bool doneAudioFadeIn;
	
	public bool alsoSetAudioFadeInToPlayOnAwake;
	public bool  playAudioOnStart;
	public bool playedAudio;
	
	public bool dontDestroyTrigger;
	public bool allowMultipleTrigger;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(startAudioPlayDelay == true){
			if(audioPlayDelay>0f){
				audioPlayDelay -= Time.fixedDeltaTime;
			}else{
						// After the delay, every audioPlay source is started, and the flag is
						// cleared at the last index so the loop runs only once.
						for(int i=0;i<audioPlay.Length;i++){
							audioPlay[i].GetComponent<AudioSource>().Play();
							if(i>=audioPlay.Length-1){
								startAudioPlayDelay = false;
							}
						}
			}
		}
		
		if(startFadeOut == true){
			// The named source is looked up afresh on every step, so nothing happens if no object
			// has that name. When its volume reaches zero, the source is destroyed, and the
			// trigger is destroyed too unless dontDestroyTrigger is set.
			if(sAudioFadeOutDestroy != "None"){
				if(GameObject.Find (sAudioFadeOutDestroy) != null){
					GameObject.Find (sAudioFadeOutDestroy).GetComponent<AudioSource>().volume -= audioFadeOutSpeed * Time.fixedDeltaTime;
				
					if(GameObject.Find (sAudioFadeOutDestroy).GetComponent<AudioSource>().volume <= 0f){
						Destroy(GameObject.Find (sAudioFadeOutDestroy));
						
						if(dontDestroyTrigger == false){
							Destroy(gameObject);
						}
					}
				}
			}
			
			if(audioFadeOutDestroy != null){
				// The direct fade-out first waits out audioFadeOutDelay and then lowers the volume
				// by audioFadeOutSpeed per second, so a speed of 0.25 from a volume of 1 takes
				// about four seconds.
				if(audioFadeOutDelay>0f){
					audioFadeOutDelay -= Time.fixedDeltaTime;
				}else{
					audioFadeOutDestroy.GetComponent<AudioSource>().volume -= audioFadeOutSpeed * Time.fixedDeltaTime;
				
					if(audioFadeOutDestroy.GetComponent<AudioSource>().volume <= 0f){
						Destroy(audioFadeOutDestroy.gameObject);
					
						if(dontDestroyTrigger == false){
							Destroy(gameObject);
						}
					}
				}
			}
		}
		
		if(doneAudioFadeIn == false){
			if(startFadeIn == true){
				
				if(audioFadeIn != null){
					if(audioFadeInDelay>0f){
						audioFadeInDelay -= Time.fixedDeltaTime;
					}else{
						// With playAudioOnStart, the source is started once after the delay, at
						// full volume if instantFadeIn is set. Otherwise it is restarted here only
						// when instantFadeIn is set and the source has stopped.
						if(playAudioOnStart == true){
							if(playedAudio == false){
								if(instantFadeIn == true){
									audioFadeIn.GetComponent<AudioSource>().volume = 1;
								}
									
								audioFadeIn.Play();
								playedAudio = true;
							}
						}else{
							if(instantFadeIn == true && audioFadeIn.isPlaying == false){
								audioFadeIn.Play();
							}
						}
						
						if(alsoSetAudioFadeInToPlayOnAwake == true){
							if(audioFadeIn.GetComponent<AudioSource>().playOnAwake == false){
								audioFadeIn.GetComponent<AudioSource>().playOnAwake = true;
							}
						}
						
							audioFadeIn.GetComponent<AudioSource>().volume += audioFadeInSpeed * Time.fixedDeltaTime;
						if(sAudioFadeIn != "None"){
							GameObject.Find (sAudioFadeIn).GetComponent<AudioSource>().volume += audioFadeInSpeed * Time.fixedDeltaTime;
						}
						
						// A target of zero means fading up to full volume 1; any other value caps
						// the volume, and the first source to reach the cap ends the fade.
						if(audioFadeInTarget == 0){
							if(audioFadeIn.GetComponent<AudioSource>().volume >= 1f){
								audioFadeIn.GetComponent<AudioSource>().volume = 1f;
								doneAudioFadeIn = true;
							}
						}else{
							if(audioFadeIn.GetComponent<AudioSource>().volume >= audioFadeInTarget){
								audioFadeIn.GetComponent<AudioSource>().volume = audioFadeInTarget;
								doneAudioFadeIn = true;
							}
							
							if(sAudioFadeIn != "None"){
								if(GameObject.Find (sAudioFadeIn).GetComponent<AudioSource>().volume >= audioFadeInTarget){
									GameObject.Find (sAudioFadeIn).GetComponent<AudioSource>().volume = audioFadeInTarget;
									doneAudioFadeIn = true;
								}
							}
						}
					}
				}
				
				// On this named-only path, a target of zero never sets doneAudioFadeIn.
				if(sAudioFadeIn != "None"){
					if(audioFadeInDelay>0f){
						audioFadeInDelay -= Time.fixedDeltaTime;
					}else{
						if(GameObject.Find (sAudioFadeIn) != null){
							GameObject.Find (sAudioFadeIn).GetComponent<AudioSource>().volume += audioFadeInSpeed * Time.fixedDeltaTime;
						}
				
						if(audioFadeInTarget == 0){
							
						}else{
							if(sAudioFadeIn != "None"){
								if(GameObject.Find (sAudioFadeIn).GetComponent<AudioSource>().volume >= audioFadeInTarget){
									GameObject.Find (sAudioFadeIn).GetComponent<AudioSource>().volume = audioFadeInTarget;
									doneAudioFadeIn = true;
								}
							}
						}
					}
				}
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			
			// A positive audioPlayDelay defers playback to FixedUpdate. Otherwise each source that
			// is not already playing starts now, and the trigger destroys itself unless
			// dontDestroyTrigger is set. playedAudio then blocks repeats until OnTriggerExit
			// clears it.
			if(audioPlay.Length > 0){
					
					if(audioPlayDelay>0f){
						startAudioPlayDelay = true;
						
					}else{
						
						if(playedAudio == false){
							for(int i=0;i<audioPlay.Length;i++){
								if(audioPlay[i].isPlaying == false){
									audioPlay[i].Play();
									
									if(dontDestroyTrigger == false){
										Destroy(gameObject);
									}
								}
							}
							
							playedAudio = true;
						}
					}
			}
			
			if(sAudioFadeOutDestroy != "None"){
				startFadeOut = true;
			}
			if(audioFadeOutDestroy != null){
				startFadeOut = true;
			}
			
			// The fade-in is armed only once. The direct source starts now unless a delay remains,
			// and its volume is set to zero unless instantFadeIn is set.
			if(startFadeIn == false){
				if(sAudioFadeIn != "None"){
					startFadeIn = true;
				}
				
				if(audioFadeIn != null){
					if(audioFadeIn.isPlaying == false){
						if(audioFadeInDelay <= 0){
							audioFadeIn.Play();
						}
					}
					
					if(instantFadeIn == false){
						audioFadeIn.volume = 0;
					}
					
					startFadeIn = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Leaving the trigger re-arms immediate playback, but only when allowMultipleTrigger is set.
	/// </summary>
	void OnTriggerExit (Collider other) {
		if(other.gameObject.tag == "Player"){
			if(allowMultipleTrigger == true){
				playedAudio = false;
			}
		}
	}
}
