using UnityEngine;

/// <summary>
/// Starts a FadeInOutGUI fade when the player enters the trigger. In normal mode it targets the
/// camera found as "SPCamera1", setting startFade the first time and startFade02 once startFade is
/// already set. In new-game-plus mode it instead fades the cloned cameras under both split-screen
/// cameras. It does so only while the Watermark's NewGamePlusControl reports new game plus active
/// and not disabled.
/// </summary>
public class TriggerFadeInOutGUI : MonoBehaviour {

	public GameObject theCamera;

	public bool forNewGamePlus;

	public GameObject theWatermark;

	public GameObject theSplitCam01;

	public GameObject theSplitCam02;

	// Use this for initialization
	void Start () {

		if(GameObject.Find("SPCamera1") != null){
			theCamera = GameObject.Find("SPCamera1");
		}

		if(forNewGamePlus == true){
			theWatermark = GameObject.Find("Watermark");
			theSplitCam01 = GameObject.Find("SPSplitCamera1");
			theSplitCam02 = GameObject.Find("SPSplitCamera2");
		}
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){

			if(forNewGamePlus == true){
				if(theWatermark != null){
					if(theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus == true && theWatermark.GetComponent<NewGamePlusControl>().disableNewGamePlus == false){
						theSplitCam01.transform.Find("SPSplitCamera1Copy(Clone)").gameObject.GetComponent<FadeInOutGUI>().startFade = true;
						theSplitCam02.transform.Find("SPSplitCamera2Copy(Clone)").gameObject.GetComponent<FadeInOutGUI>().startFade = true;
					}
				}
			} else {
				if(theCamera.GetComponent<FadeInOutGUI>().startFade == false){
					theCamera.GetComponent<FadeInOutGUI>().startFade = true;
				} else {
					theCamera.GetComponent<FadeInOutGUI>().startFade02 = true;
				}
			}
		}
	}
}
