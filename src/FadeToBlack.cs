/*
 * Once startFade is set, drives this Light's intensity each physics step. With fadeUp it starts
 * from zero and rises at directionalLightFadeSpeed per second up to fadeUpIntensityMax; otherwise
 * it falls at that rate.
 */
using UnityEngine;

public class FadeToBlack : MonoBehaviour {

	public float directionalLightFadeSpeed;
	public bool startFade;
	public bool fadeUp;
	public float fadeUpIntensityMax;

	// Use this for initialization
	void Start () {
		if(fadeUp){
			GetComponent<Light>().intensity = 0;
		}
	}
	
	void FixedUpdate () {
		if(fadeUp){
			if(startFade){
				if(GetComponent<Light>().intensity < fadeUpIntensityMax){
					GetComponent<Light>().intensity += directionalLightFadeSpeed * Time.fixedDeltaTime;
				} else{
					// This clamps the last step's overshoot to the maximum.
					GetComponent<Light>().intensity = fadeUpIntensityMax;	
				}
			}
		} else{
			if(startFade){
				GetComponent<Light>().intensity -= directionalLightFadeSpeed * Time.fixedDeltaTime;	
			}
		}
	}
}
