using UnityEngine;

// this was an idea for once the player starts the camera pans
// at the start of the scene, he'd be able to rotate the camera around their perspective
public class CamPivotRotate : MonoBehaviour 
{
	public float rotateSpeed;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	// called by singlePlayerWrap
	public void RotateCameraPivot(float horAmount, float vertAmount)
	{
		if (horAmount != 0 || vertAmount != 0)
		{
			// Rotation is scaled by deltaTime, so it is frame-rate independent; e.g. vertAmount 1,
			// rotateSpeed 90 at 0.02 s tilts 1.8 degrees. Positive input rotates in the negative
			// direction.
			transform.rotation = Quaternion.Euler(new Vector3(transform.eulerAngles.x
			                                                  - Time.deltaTime * (vertAmount * rotateSpeed), 
			                                                  transform.eulerAngles.y 
			                                                  - Time.deltaTime * (horAmount * rotateSpeed), 
			                                                  transform.eulerAngles.z));
		}
	}
}
