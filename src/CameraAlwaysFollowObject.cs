using UnityEngine;


public class CameraAlwaysFollowObject : MonoBehaviour {

	public GameObject objectToFollow;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Copies x and y only; the camera keeps its own z depth.
		transform.position = new Vector3(objectToFollow.transform.position.x, objectToFollow.transform.position.y, transform.position.z);
	}
}
