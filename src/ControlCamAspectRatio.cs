using UnityEngine;


public class ControlCamAspectRatio : MonoBehaviour
{
	public int w;						// The width of the desired aspect ratio
	public int h;						// The height of the desired aspect ratio
	public float aspectRatio;			// The aspect ratio


	void Start ()
	{
		// Calculate the apsect ratio needed
		aspectRatio = (float)w / h;

		// Set the camera component's aspect property to the required aspect ratio
		GetComponent<Camera>().aspect = aspectRatio;
	}
}
