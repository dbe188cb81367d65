using UnityEngine;

/// <summary>
/// After the player enters, grows the camera's NoiseEffect minimum and maximum grain intensity and
/// grain size together at fadeInSpeed per second for fadeInTimer seconds. It then shrinks all three
/// at fadeOutSpeed per second.
/// </summary>
public class TriggerNoiseAndGrain : MonoBehaviour {

	public GameObject theCamera;

	public float fadeInSpeed;

	public float fadeInTimer;

	public float fadeOutSpeed;

	public bool triggered;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(triggered == true){
			if(fadeInTimer > 0){

				theCamera.GetComponent<NoiseEffect>().grainIntensityMin += fadeInSpeed * Time.deltaTime;
				theCamera.GetComponent<NoiseEffect>().grainIntensityMax += fadeInSpeed * Time.deltaTime;
				theCamera.GetComponent<NoiseEffect>().grainSize += fadeInSpeed * Time.deltaTime;

				fadeInTimer-= Time.deltaTime;

			} else if(theCamera.GetComponent<NoiseEffect>().grainIntensityMin > 0 || theCamera.GetComponent<NoiseEffect>().grainIntensityMax > 0 || theCamera.GetComponent<NoiseEffect>().grainSize > 0){
				theCamera.GetComponent<NoiseEffect>().grainIntensityMin -= fadeOutSpeed * Time.deltaTime;
				theCamera.GetComponent<NoiseEffect>().grainIntensityMax -= fadeOutSpeed * Time.deltaTime;
				theCamera.GetComponent<NoiseEffect>().grainSize -= fadeOutSpeed * Time.deltaTime;
			}
		}
	}

	void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Player"){
			triggered = true;
		}
	}
}
