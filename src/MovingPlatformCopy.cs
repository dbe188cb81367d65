using UnityEngine;


public class MovingPlatformCopy : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		// An empty handler. Ground contact has no effect on this object.
		if (other.gameObject.tag == "Ground")
        {

        }
	}


}
