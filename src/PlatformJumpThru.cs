/*
 * Acts as a one-way platform: each physics step, its colliders are on only while SPPlayer1 is
 * above this object's pivot. This lets the player pass up through it and land on top. isGround
 * chooses between one collider object and two directly assigned colliders.
 */
using UnityEngine;

public class PlatformJumpThru : MonoBehaviour 
{
    public GameObject thePlayer;
    public GameObject theColliderObject;
    public bool isGround;
    public Collider theGroundCollider01, theGroundCollider02;
    

	// Use this for initialization
	void Start () 
    {
	    // The player is found by name, replacing any Inspector value.
	    thePlayer = GameObject.Find("SPPlayer1");	
	}
	
    void Update()
    {
    }
	
	void FixedUpdate ()
    {
        if(isGround == false)
        {
            // The comparison is strict, so when the player is exactly level with the pivot the
            // colliders are off.
            if(thePlayer.transform.position.y > gameObject.transform.position.y)
            {
                theColliderObject.GetComponent<Collider>().enabled = true;
            }
            else
            {
                theColliderObject.GetComponent<Collider>().enabled = false;
            }
        }
        else if(isGround == true)
        {
            if(thePlayer.transform.position.y > gameObject.transform.position.y)
            {
                theGroundCollider01.enabled = true;
                theGroundCollider02.enabled = true;
            }
            else
            {
                theGroundCollider01.enabled = false;
                theGroundCollider02.enabled = false;
            }
        }
	}
}
