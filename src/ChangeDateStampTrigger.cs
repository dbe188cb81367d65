/*
 * When the player enters this trigger, the two configured date strings are copied into the
 * camera's SPCameraFollowObject, which is reached through the player's SinglePlayerWrap.theCamera.
 * The displayed stamp fields change only while the player's cameraFrozen is false, but the reserve
 * fields are written on every entry.
 */
using UnityEngine;

public class ChangeDateStampTrigger : MonoBehaviour {

	public string char01DateToChangeTo;
	public string char02DateToChangeTo;
	public bool waitUntilScreenUnlocked;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			// When cameraFrozen is true, the else branch below writes only the reserve copies and
			// leaves the displayed stamp as it was.
			if(other.gameObject.GetComponent<PlayerMovement>().cameraFrozen == false){
				other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().dateStampChar01 = char01DateToChangeTo;
				other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().dateStampChar02 = char02DateToChangeTo;
            
				other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().reserveDateStampChar01 = char01DateToChangeTo;
				other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().reserveDateStampChar02 = char02DateToChangeTo;
			}else{
				other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().reserveDateStampChar01 = char01DateToChangeTo;
				other.gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().reserveDateStampChar02 = char02DateToChangeTo;
			}
		}
	}
}
