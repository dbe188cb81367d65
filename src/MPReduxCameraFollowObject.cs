/*
 * Each physics step, when followMode is on, this component places its object at the follow
 * object's x and y and at z = -distanceFromZeroZ. The other mode flags and numbers are not read
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class MPReduxCameraFollowObject : MonoBehaviour 
{
    public GameObject followObject;
    public int camNum;
    public int playerAttachedToNum;
    public bool followMode, lockMode, movingToPlayerMode;
    public float distanceFromZeroZ;
    
	// Use this for initialization
	void Start () 
    {
	}
	
	void FixedUpdate () 
	{
        if(followMode == true)
        {
            gameObject.transform.position = new Vector3(followObject.transform.position.x, followObject.transform.position.y, -distanceFromZeroZ);
        }
	}
}
