/*
 * Shows or hides this GameObject by the Watermark's consoleVersion flag, on Start and again on
 * each scene load: consoleOnly objects appear only on console builds, and pcOnly objects only on
 * the others.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ConsoleOrPCOnly : MonoBehaviour {

	public GameObject theWatermark;

	public bool consoleOnly = false;
	public bool pcOnly = false;

	// Use this for initialization
	void Start () {
		EnableAndDisableBasedOnVersion ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnLevelWasLoaded(){
		EnableAndDisableBasedOnVersion ();
	}

	void EnableAndDisableBasedOnVersion(){
		theWatermark = GameObject.Find ("Watermark");
		if(theWatermark.GetComponent<Watermark>().consoleVersion == false){
			// If neither flag is set, the active state is left as it is; consoleOnly wins if both
			// are set.
			if(consoleOnly == true){
				gameObject.SetActive(false);
			} else if(pcOnly == true) {
				gameObject.SetActive(true);
			}
		} else {
			if(consoleOnly == true){
				gameObject.SetActive(true);
			} else if(pcOnly == true) {
				gameObject.SetActive(false);
			}
		}
	}
}
