/*
 * One on/off state of this object is flipped: a Light, the whole GameObject, a Camera, a particle
 * system's Renderer, or by default the Renderer. The first true flag in that order decides which.
 * ToggleVis is public, and timerTriggered also fires it once when timer runs out. With
 * togglesOffAfterTime, a visible Renderer is hidden again after togglesOffAfterTimerBase seconds,
 * and toggledOff blocks repeats until ToggleVis shows it again.
 */
using UnityEngine;

public class ToggleVisibility : MonoBehaviour {
	public 	bool isLight;
	public 	bool isGroup;
	public 	bool isCamera;
	public 	bool isParticle;
	
	public 	bool timerTriggered;
	public 	float timer;
	
	public 	bool addToTimer;
	public 	float amountToAddToTimer;
	
	public 	bool triggered;
	
	public 	bool togglesOffAfterTime;
	public 	float togglesOffAfterTimerBase;
	public 	float togglesOffAfterTimer;
	public 	bool toggledOff;
	

	// Use this for initialization
	void Start () {
		
		// The off-timer starts from its base value, and the one-shot timer can be lengthened by
		// amountToAddToTimer before counting begins.
		togglesOffAfterTimer = togglesOffAfterTimerBase;
		
		if(addToTimer){
			timer += amountToAddToTimer;
		}
		
	}
	
	void FixedUpdate(){
		if(timerTriggered == true && triggered == false){
			if(timer > 0){
				timer -= Time.fixedDeltaTime;
			}else{
				ToggleVis();
				triggered = true;
			}
		}
		
		// Hiding goes through ToggleVis, so it hides the Renderer only when no earlier flag such
		// as isLight or isGroup is set.
		if(togglesOffAfterTime == true && GetComponent<Renderer>().enabled == true && toggledOff == false){
			if(togglesOffAfterTimer > 0){
				togglesOffAfterTimer -= Time.fixedDeltaTime;
			}else{
				ToggleVis();
				toggledOff = true;
				togglesOffAfterTimer = togglesOffAfterTimerBase;
			}
		}
	}
	
	public void ToggleVis () {
		if (isLight == true) {
			if (gameObject.GetComponent<Light> ().enabled == true) {
				gameObject.GetComponent<Light> ().enabled = false;
			} else {
				gameObject.GetComponent<Light> ().enabled = true;
			}
		} else if (isGroup == true) {
			if (gameObject.activeSelf == true) {
				gameObject.SetActive (false);
			} else {
				gameObject.SetActive (true);
			}
		} else if (isCamera == true) {
			if (gameObject.GetComponent<Camera> ().enabled == true) {
				gameObject.GetComponent<Camera> ().enabled = false;
			} else {
				gameObject.GetComponent<Camera> ().enabled = true;

			}
		} else if (isParticle == true) {
			if (GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled == true) {
				GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = false;
			} else {
				GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = true;
				toggledOff = false;
			}
		} else {
			if (GetComponent<Renderer> ().enabled == true) {
				GetComponent<Renderer> ().enabled = false;
			} else {
				GetComponent<Renderer> ().enabled = true;
				toggledOff = false;
			}
		}
	}
}
