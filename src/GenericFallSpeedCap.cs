using UnityEngine;

public class GenericFallSpeedCap : MonoBehaviour
{
	public float maxFallSpeed;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void FixedUpdate()
	{
		// maxFallSpeed is a positive magnitude. Only downward speed is clamped, so rising speed
		// and the x and z speeds are left alone.
		if (GetComponent<Rigidbody>().velocity.y < -maxFallSpeed)
		{
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, -maxFallSpeed, GetComponent<Rigidbody>().velocity.z);
		}
	}
}
