/*
 * Each frame, moves this Rigidbody to the object named SPPlayer1, searching by name; it does
 * nothing while that object is absent.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour 
{
	void Start()
	{
	}
	
	void Update () 
	{
		if (GameObject.Find("SPPlayer1") != null)
		{
			GetComponent<Rigidbody>().MovePosition(GameObject.Find("SPPlayer1").transform.position);
		}
	}
}
