/*
 * Player entries and exits both add to one private counter, and the running total is logged on
 * each event.
 */
using UnityEngine;

public class ScreenWrapTrigger : MonoBehaviour {

	private int screenwraps;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			screenwraps ++;
			Debug.Log ("Player Entered " + screenwraps);
	}
}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			screenwraps ++;
			Debug.Log ("Player Exit " + screenwraps);
		}
	}
}
