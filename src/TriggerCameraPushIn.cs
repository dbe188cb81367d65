/*
 * Once the player enters this trigger, slides the camera's viewport down and widens its field of
 * view each frame at per-second rates until both reach their stop values. Start zeroes the field
 * of view first, and Update acts only on the pushInFromBottom flag.
 */
using UnityEngine;

public class TriggerCameraPushIn : MonoBehaviour {
	public GameObject theCamera;
	public bool pushInFromBottom;
	public bool pushInFromTop;
	public bool pushInFromRight;
	public bool pushInFromLeft;
	public float pushInSpeedViewport;
	public float pushInSpeedFOV;
	public float viewportMinYToStopAt;
	public float FOVMaxToStopAt;
	public bool triggered;
	void Start(){
		theCamera.GetComponent<Camera>().fieldOfView = 0f;
	}
	void Update () {
		if(triggered){
			if(pushInFromBottom){
				if(theCamera.GetComponent<Camera>().rect.y > viewportMinYToStopAt){
					theCamera.GetComponent<Camera>().rect = new Rect(0f, theCamera.GetComponent<Camera>().rect.y - (pushInSpeedViewport * Time.deltaTime), 1, 1);
				} else {
					// Past the stop point y is pinned to viewportMinYToStopAt, and width and
					// height stay at the full 1 by 1.
					theCamera.GetComponent<Camera>().rect = new Rect(0f, viewportMinYToStopAt, 1, 1);
				}
				if(theCamera.GetComponent<Camera>().fieldOfView < FOVMaxToStopAt){
					theCamera.GetComponent<Camera>().fieldOfView += (pushInSpeedFOV * Time.deltaTime);
				} else {
					theCamera.GetComponent<Camera>().fieldOfView = FOVMaxToStopAt;
				}
			}
		}
	}
	void OnTriggerEnter(Collider other){
		if(!triggered) {
			if(other.gameObject.tag == "Player"){
				triggered = true;
			}
		}
	}
}
