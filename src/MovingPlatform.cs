/*
 * Moves a platform by moveSpeed each fixed step through its Rigidbody and reverses its x and y
 * motion when it enters a Ground or Death collider; Start records the position and speed that
 * ResetMovingPlatform restores.
 */
using UnityEngine;
using System;


public class MovingPlatform : MonoBehaviour
{
	public Vector3 moveSpeed;

    public Vector3 startPosition;
    public Vector3 initialMoveSpeed;

    private MovingPlatformBreakWrap theMovingPlatformBreakWrap;


    // Use this for initialization
    void Start()
	{
        theMovingPlatformBreakWrap = GetComponent<MovingPlatformBreakWrap>();

        startPosition = transform.position;
        initialMoveSpeed = moveSpeed;
    }

    void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Ground" || other.gameObject.tag == "Death") //if it's touched the ground, change it's movespeed.
        {
            // In this mode a touch only counts once the platform's pivot lies inside the other
            // collider's bounds.
            if (theMovingPlatformBreakWrap.partOffScreenWhileLocked == true)
            {
                if (other.gameObject.GetComponent<Collider>().bounds.Contains(transform.position))
                {
                    ReverseDirection();
                }
            }
            else
            {
                ReverseDirection();
            }
        }
	}

	void FixedUpdate()
	{
        GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + moveSpeed * Time.fixedDeltaTime);
    }

    public void ReverseDirection()
    {
        // Negates x and y and keeps z: (2, -1, 3) becomes (-2, 1, 3).
        moveSpeed = new Vector3(moveSpeed.x = moveSpeed.x * -1, moveSpeed.y = moveSpeed.y * -1, moveSpeed.z);
    }

    public void ResetMovingPlatform()
    {
        transform.position = startPosition;
        moveSpeed = initialMoveSpeed;
    }
}
