using UnityEngine;

public class KeyWalk : MonoBehaviour {
	
	public float xMove;
	
	[HideInInspector]
	public Vector3 moveAmount;
	public float groundTopSpeed;
	private Collider[] checkInFront;
	public bool goingLeft;
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Pushes along xMove until speed reaches groundTopSpeed in either direction; at zero x
	/// velocity it always pushes.
	/// </summary>
	void FixedUpdate () {
		moveAmount = new Vector3(xMove, 0, 0);
		// move left towards max speed
		if(this.GetComponent<Rigidbody>().velocity.x < 0) {
			if(this.GetComponent<Rigidbody>().velocity.x > -groundTopSpeed) {
				// Inside FixedUpdate, Time.deltaTime returns the fixed step.
				this.GetComponent<Rigidbody>().AddForce(moveAmount * Time.deltaTime);
			}
		// move right towards max speed
		} else if(this.GetComponent<Rigidbody>().velocity.x > 0) {
			if(this.GetComponent<Rigidbody>().velocity.x < groundTopSpeed) {
				this.GetComponent<Rigidbody>().AddForce(moveAmount * Time.deltaTime);
			}
		// start moving
		} else {
			this.GetComponent<Rigidbody>().AddForce(moveAmount * Time.deltaTime);
		}
		
		// go other way if something is in front
		// look at the appropriate side
		if(moveAmount.x > 0) {
			// Probes 2 units ahead with a 0.1 radius; any collider found there reverses xMove.
			checkInFront = Physics.OverlapSphere (transform.position + new Vector3(2, 0, 0), 0.1f);
		} else if(moveAmount.x < 0) {
			checkInFront = Physics.OverlapSphere (transform.position - new Vector3(2, 0, 0), 0.1f);
		}
		
		if(checkInFront.Length == 0) {
		// go the other way
		} else {
			// Only the force flips; the current velocity decays under the opposite push.
			xMove = xMove * -1;
		}
	}
	
	private void OnDrawGizmos() {
	}
}
