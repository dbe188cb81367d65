using UnityEngine;

/// <summary>
/// Shows a texture through TheGUI on one or two cameras when the player enters the trigger. Neither
/// flag set targets the single-player camera, and multiplayer alone targets the two multiplayer
/// split cameras. spSplitScreen targets the two single-player split cameras whatever multiplayer
/// says. TriggerTexture copies the display settings into each target's TheGUI and resets its fade
/// state.
/// </summary>
public class TriggerGUI : MonoBehaviour {

	public GameObject theCamera;

	public bool spSplitScreen;

	public GameObject spSplitCam01;

	public GameObject spSplitCam02;

	public bool multiplayer;

	public GameObject mpSplitCam01;

	public GameObject mpSplitCam02;

	public Texture2D theTexture;

	public float displayTime;

	public float fadeInSpeed;

	public float fadeOutSpeed;

	public bool destroyAfterTrigger;

	// Use this for initialization
	void Start () {
		// Only the single-player camera is looked up here, so split-screen and multiplayer targets
		// must be assigned in the Inspector.
		if(spSplitScreen == false && multiplayer == false){
			if(GameObject.Find("SPCamera1") != null){
				theCamera = GameObject.Find("SPCamera1");
			}
		}
	}

	void TriggerTexture(){
		if(spSplitScreen == false){
			if(multiplayer == false){
				theCamera.GetComponent<TheGUI>().textureToDisplay = theTexture;
				theCamera.GetComponent<TheGUI>().textureTimer = displayTime;
				// Opacity 0 with fadedIn and fadedOut both false restarts the display from
				// invisible, even if a texture was already showing.
				theCamera.GetComponent<TheGUI>().opacity = 0;
				theCamera.GetComponent<TheGUI>().fadeInSpeed = fadeInSpeed;
				theCamera.GetComponent<TheGUI>().fadedIn = false;
				theCamera.GetComponent<TheGUI>().fadeOutSpeed = fadeOutSpeed;
				theCamera.GetComponent<TheGUI>().fadedOut = false;
			} else {
				mpSplitCam01.GetComponent<TheGUI>().textureToDisplay = theTexture;
				mpSplitCam01.GetComponent<TheGUI>().textureTimer = displayTime;
				mpSplitCam01.GetComponent<TheGUI>().opacity = 0;
				mpSplitCam01.GetComponent<TheGUI>().fadeInSpeed = fadeInSpeed;
				mpSplitCam01.GetComponent<TheGUI>().fadedIn = false;
				mpSplitCam01.GetComponent<TheGUI>().fadeOutSpeed = fadeOutSpeed;
				mpSplitCam01.GetComponent<TheGUI>().fadedOut = false;

				mpSplitCam02.GetComponent<TheGUI>().textureToDisplay = theTexture;
				mpSplitCam02.GetComponent<TheGUI>().textureTimer = displayTime;
				mpSplitCam02.GetComponent<TheGUI>().opacity = 0;
				mpSplitCam02.GetComponent<TheGUI>().fadeInSpeed = fadeInSpeed;
				mpSplitCam02.GetComponent<TheGUI>().fadedIn = false;
				mpSplitCam02.GetComponent<TheGUI>().fadeOutSpeed = fadeOutSpeed;
				mpSplitCam02.GetComponent<TheGUI>().fadedOut = false;
			}
		} else {
			// The split-screen branch writes identical settings to both cameras, so each half of
			// the screen shows the same texture with the same timing.
			spSplitCam01.GetComponent<TheGUI>().textureToDisplay = theTexture;
			spSplitCam01.GetComponent<TheGUI>().textureTimer = displayTime;
			spSplitCam01.GetComponent<TheGUI>().opacity = 0;
			spSplitCam01.GetComponent<TheGUI>().fadeInSpeed = fadeInSpeed;
			spSplitCam01.GetComponent<TheGUI>().fadedIn = false;
			spSplitCam01.GetComponent<TheGUI>().fadeOutSpeed = fadeOutSpeed;
			spSplitCam01.GetComponent<TheGUI>().fadedOut = false;

			spSplitCam02.GetComponent<TheGUI>().textureToDisplay = theTexture;
			spSplitCam02.GetComponent<TheGUI>().textureTimer = displayTime;
			spSplitCam02.GetComponent<TheGUI>().opacity = 0;
			spSplitCam02.GetComponent<TheGUI>().fadeInSpeed = fadeInSpeed;
			spSplitCam02.GetComponent<TheGUI>().fadedIn = false;
			spSplitCam02.GetComponent<TheGUI>().fadeOutSpeed = fadeOutSpeed;
			spSplitCam02.GetComponent<TheGUI>().fadedOut = false;
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			TriggerTexture();
			if(destroyAfterTrigger == true){
				// The whole trigger object is destroyed only after TriggerTexture has run, so it
				// cannot fire again. Without destroyAfterTrigger, every entry restarts the
				// display.
				Destroy(gameObject);
			}
		}
	}
}
