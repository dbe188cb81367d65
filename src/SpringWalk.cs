using UnityEngine;

/// <summary>
/// Pushes a rigidbody along x with xMove and reverses it when something lies 2 units ahead.
/// </summary>
public class SpringWalk : MonoBehaviour {
	/// attach to spring object parent to make it walk
	
	public float xMove;
	
	[HideInInspector] public Vector3 moveAmount;
	
	public float groundTopSpeed;
	
	private Collider[] checkInFront;
	
	public bool goingLeft;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		moveAmount = new Vector3(xMove, 0, 0);
		
		// Force is added only while speed in the current direction is under groundTopSpeed. The
		// check is on the sign of the velocity, not of xMove, so a reversal still brakes at full
		// force.
		if(GetComponent<Rigidbody>().velocity.x < 0f) {
			if(GetComponent<Rigidbody>().velocity.x > -groundTopSpeed) {
				GetComponent<Rigidbody>().AddForce(moveAmount * Time.deltaTime);
			}
		}
		else if(GetComponent<Rigidbody>().velocity.x > 0f) {
			if(GetComponent<Rigidbody>().velocity.x < groundTopSpeed) {
				GetComponent<Rigidbody>().AddForce(moveAmount * Time.deltaTime);
			}
		}
		// if 0
		else {
			GetComponent<Rigidbody>().AddForce(moveAmount * Time.deltaTime);
		}
		
		// first off check if an object are going to hit in front of this
		if(moveAmount.x > 0f) {
			// The 0.1 radius probe 2 units ahead also detects this object's own or nearby
			// colliders if they reach that point. When xMove is 0, checkInFront may stay unassigned,
			// which the check below treats as nothing ahead.
			checkInFront = Physics.OverlapSphere(transform.position + new Vector3(2, 0, 0), 0.1f);
		}
		else if(moveAmount.x < 0f) {
			checkInFront = Physics.OverlapSphere(transform.position - new Vector3(2, 0, 0), 0.1f);
		}
		
		if(checkInFront == null || checkInFront.Length == 0) {
			/// keep going
		}
		else {
			// flip move direciton as we've hit something
			xMove = xMove * - 1f;
		}
	}
}
