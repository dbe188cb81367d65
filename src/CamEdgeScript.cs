using UnityEngine;

public class CamEdgeScript : MonoBehaviour 
{
	public bool playerTriggering; // is the player currently touching this edge
	public bool top;
	public bool left;
	public bool right;
	public bool bottom;
	public GameObject theCam;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (left)
		{
			// Only left edges follow the camera, staying 25 units to its left at z = 0; other
			// edges stay where placed.
			transform.position = new Vector3(theCam.transform.position.x - 25f, theCam.transform.position.y, 0f); 
		}
	}

	void OnTriggerStay(Collider other) 
	{
		if (other.gameObject.tag == "Player") 
		{
			// Set every physics step while the player overlaps, and cleared only on exit.
			playerTriggering = true;
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if (other.gameObject.tag == "Player") 
		{
			playerTriggering = false;
		}
	}
}
