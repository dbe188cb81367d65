using UnityEngine;

public class MaintainColliderSize : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void FixedUpdate()
	{
		//so that if the thing gets crushed, it still colliders with the ground.
		GetComponent<BoxCollider>().size = new Vector3(1.0f, 1.0f, 1.0f);
	}
}
