/*
 * Moves and rescales the camera's OnCamDetector child when the player enters this trigger, but
 * only while SinglePlayerWrap reports no split screen and no background/foreground wrap. Start
 * first adjusts the stored Z position and Y scale when the Watermark's sixteen-ten support is on,
 * so the values applied later already include that change.
 */
using UnityEngine;

public class ChangeOnCamDetectorSizeAndPos : MonoBehaviour {

	public GameObject theCamera;
	public float theOnCamDetectorZPos;
	public float theOnCamDetectorXScale;
	public float theOnCamDetectorYScale;
	public float theOnCamDetectorZScale;

	// Use this for initialization
	void Start () {
		GameObject theWatermark = GameObject.Find ("Watermark");
		if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){
			if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){
				// Only a configured Z of exactly 200 is changed: a follow distance of 200 or 222.5
				// gives Z 222.5, and a distance of 135 or 150 gives Z 215 with Y scale 52.5; other
				// distances keep the inspector values.
				if(theOnCamDetectorZPos == 200){
					if(theCamera.GetComponent<SPCameraFollowObject>().distanceFromPlayer == 200 || theCamera.GetComponent<SPCameraFollowObject>().distanceFromPlayer == 222.5f){
						theOnCamDetectorZPos = 222.5f;
					}
					if(theCamera.GetComponent<SPCameraFollowObject>().distanceFromPlayer == 135 || theCamera.GetComponent<SPCameraFollowObject>().distanceFromPlayer == 150){
						theOnCamDetectorZPos = 215;
						theOnCamDetectorYScale = 52.5f;
					}
				}
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			if(GameObject.Find ("SPPlayer1").GetComponent<SinglePlayerWrap> ().SPSplitScreen == false && GameObject.Find ("SPPlayer1").GetComponent<SinglePlayerWrap> ().backgroundForegroundWrap == false && GameObject.Find ("SPPlayer1").GetComponent<SinglePlayerWrap> ().specialForFirstSplitScreenLevel == false){
				theCamera.transform.Find ("OnCamDetector").gameObject.transform.localPosition = new Vector3 (0, 0, theOnCamDetectorZPos);
				theCamera.transform.Find ("OnCamDetector").gameObject.transform.localScale = new Vector3 (theOnCamDetectorXScale, theOnCamDetectorYScale, theOnCamDetectorZScale);
			}
		}
	}
}
