using UnityEngine;

/// <summary>
/// After the player enters, raises the camera's Vignetting chromatic aberration at fadeInSpeed per
/// second for fadeInTimer seconds. It then lowers it at fadeOutSpeed per second while it stays
/// above zero, and finally sets done.
/// </summary>
public class TriggerChromaticAberration : MonoBehaviour {

	public GameObject theCamera;
	
	public float fadeInSpeed;

	public float fadeInTimer;

	public float fadeOutSpeed;

	public bool triggered;

	public bool done;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(triggered == true){
			if(fadeInTimer > 0){

				// Scaling by Time.deltaTime makes the rate per second, so a speed of 2 for 1.5
				// seconds adds about 3.
				theCamera.GetComponent<Vignetting>().chromaticAberration += fadeInSpeed * Time.deltaTime;

				fadeInTimer-= Time.deltaTime;

			} else if(theCamera.GetComponent<Vignetting>().chromaticAberration > 0){
				theCamera.GetComponent<Vignetting>().chromaticAberration-= fadeOutSpeed * Time.deltaTime;
			} else {
				done = true;
			}
		}
	}

	void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Player"){
			triggered = true;
		}
	}
}
