/*
 * Copies another object's x and y onto this one every frame while keeping its own z.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour 
{
	public GameObject theObjectToFollow;
	
	void Start () 
	{		
	
	}
	
	void Update () 
	{
		this.transform.position = new Vector3(theObjectToFollow.transform.position.x, theObjectToFollow.transform.position.y, this.transform.position.z);
	}
}
