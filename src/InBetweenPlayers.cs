/*
 * Moves this object's Rigidbody each physics step to the midpoint of two assigned players by
 * averaging each axis. For example, players at x=2 and x=6 put it at x=4.
 */
using UnityEngine;

public class InBetweenPlayers : MonoBehaviour 
{
    public GameObject thePlayer1;
    public GameObject thePlayer2;
    

	// Use this for initialization
	void Start () 
    {}
	
	void FixedUpdate () 
    {
        gameObject.GetComponent<Rigidbody>().MovePosition(new Vector3((thePlayer1.transform.position.x + thePlayer2.transform.position.x)/2, 
                                                                      (thePlayer1.transform.position.y + thePlayer2.transform.position.y)/2, 
                                                                      (thePlayer1.transform.position.z + thePlayer2.transform.position.z)/2));
	}
}
