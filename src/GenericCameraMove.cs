/*
 * After delay counts down, moves the Rigidbody by moveSpeed per second on each physics step.
 */
using UnityEngine;

public class GenericCameraMove : MonoBehaviour {

public bool relativeMovement;
public Vector3 moveSpeed;
public float delay;

// Use this for initialization
void Start () 
{
	
}

void FixedUpdate()
{
	if(delay > 0)
	{
		delay -= Time.fixedDeltaTime;
	}
	else
	
	if(relativeMovement == false)
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the displacement per
		// second is moveSpeed.
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + moveSpeed * Time.deltaTime);
	}
}
}
