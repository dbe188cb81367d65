using UnityEngine;

// controls the rotation of sprites
public class CharacterRotationControl : MonoBehaviour 
{
    public Vector3 currentRotation;
    public Vector3 targetRotation;
    public float rotateSpeed;

	// Use this for initialization
	void Start () 
    {
	
	}

    // Update is called once per frame
    void FixedUpdate()
    {
        // Outside a 15 degree band around the target, z rotates by rotateSpeed per second;
        // eulerAngles.z is always 0 to 360, so targets outside that range never match.
        if (transform.rotation.eulerAngles.z < targetRotation.z - 15f || transform.rotation.eulerAngles.z > targetRotation.z + 15f)
        {
            transform.Rotate(new Vector3(0f, 0f, rotateSpeed) * Time.fixedDeltaTime);
        }
        else
        {
            // Inside the band this sets the rotation to the target vector every physics step.
            transform.eulerAngles = targetRotation;
        }
    }
}
