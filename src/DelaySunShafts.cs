using UnityEngine;

public class DelaySunShafts : MonoBehaviour {

	public float delay;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(delay > 0){
			delay -= Time.deltaTime;	
		} else{
			// Re-enabled every frame once the delay runs out; needs a SunShafts component on this
			// object.
			GetComponent<SunShafts>().enabled = true;	
		}
	}
}
