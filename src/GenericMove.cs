using UnityEngine;
using System;

public class GenericMove : MonoBehaviour
{
	public bool moveRandomSpeed;
	public Vector3 moveSpeedMin;
	public Vector3 moveSpeedMax;
	public Vector3 moveSpeed;

	public float xToStopAt;
	public float yToStopAt;
	public float zToStopAt;

	public bool startMoving;
	public bool stopMoving;

	public float delayBeforeMove;

	public bool moveForever;

	// Use this for initialization
	void Start()
	{
		if (moveRandomSpeed == true)
		{
			// Each axis is drawn on its own once at start. Min and max are inclusive float bounds.
			moveSpeed = new Vector3(UnityEngine.Random.Range(moveSpeedMin.x, moveSpeedMax.x), UnityEngine.Random.Range(moveSpeedMin.y, moveSpeedMax.y), UnityEngine.Random.Range(moveSpeedMin.z, moveSpeedMax.z));
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (stopMoving == false) //if moving should not have been stopped
		{
			if (startMoving == true) //if moving was even started.
			{
				// The delay only counts down after startMoving is set, so it is measured from the
				// trigger, not from scene load.
				if (delayBeforeMove <= 0.0f) //if there is no delay
				{
					GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + moveSpeed * Time.deltaTime);
				}
				else
				{
					delayBeforeMove -= Time.deltaTime;

				}
			}
		}

		// The stop checks run even before movement starts, so an object placed past a limit snaps
		// to it at once. X and y are checked only in the direction of motion. Z always clamps from
		// below, whatever the direction.
		if (moveForever == false)
		{
			if (moveSpeed.x > 0)
			{
				if (transform.position.x > xToStopAt)
				{
					transform.position = new Vector3(xToStopAt, transform.position.y, transform.position.z);

					stopMoving = true;
				}
			}
			else if (moveSpeed.x < 0)
			{
				if (transform.position.x < xToStopAt)
				{
					transform.position = new Vector3(xToStopAt, transform.position.y, transform.position.z);

					stopMoving = true;
				}
			}

			if (moveSpeed.y > 0)
			{
				if (transform.position.y > yToStopAt)
				{
					transform.position = new Vector3(transform.position.x, yToStopAt, transform.position.z);

					stopMoving = true;
				}
			}
			else if (moveSpeed.y < 0)
			{
				if (transform.position.y < yToStopAt)
				{
					transform.position = new Vector3(transform.position.x, yToStopAt, transform.position.z);

					stopMoving = true;
				}
			}

			if (transform.position.z < zToStopAt)
			{
				transform.position = new Vector3(transform.position.x, transform.position.y, zToStopAt);

				stopMoving = true;
			}
		}
	}

	/// <summary>
	/// Clouds destroy themselves when they reach a CloudBoundary. Other tags ignore the trigger.
	/// </summary>
	void OnTriggerEnter(Collider other) //remember BOTH need to have a collider, one of them a trigger, don't forget to set the other to be a trigger too, and have a rigidbody for one.
	{
		if (this.gameObject.tag == "Cloud") //be a cloud
		{
			if (other.gameObject.tag == "CloudBoundary") //if it hit the thing that destroys everything
			{
				Destroy(this.gameObject);
			}
		}
	}
}
