/*
 * When the player enters, passes this trigger's vignette speed and duration to the scene camera's
 * follow component.
 */
using UnityEngine;

public class VignetteIncreaseTrigger : MonoBehaviour {

	public float howLongToIncreaseVignette;
	public float howFastToIncreaseVignette;
	public GameObject theCamera;

	// Use this for initialization
	void Start () {
		// Any camera assigned in the inspector is replaced by the object named SPCamera1.
		theCamera = GameObject.Find ("SPCamera1");

	}
	
	void OnTriggerEnter ( Collider other )  
	{
	if(other.gameObject.tag =="Player")
		{
			theCamera.GetComponent<SPCameraFollowObject>().shrinkScreenNoWrapZoneVignetteIncreaseSpeed = howFastToIncreaseVignette;
			theCamera.GetComponent<SPCameraFollowObject>().shrinkScreenNoWrapZoneVignetteIncreaseTimer = howLongToIncreaseVignette;
		}
	}

}
