/*
 * Pushes the rigidbody once along world x at start, with a force chosen between minForceAmount and
 * maxForceAmount.
 */
using UnityEngine;

public class LeafAddForceAtStart : MonoBehaviour {
	
	public float minForceAmount;
	public float maxForceAmount;
	public float forceAmount;

	// Use this for initialization
	void Start () {
		forceAmount = Random.Range(minForceAmount, maxForceAmount);
		
		GetComponent<Rigidbody>().AddForce(new Vector3(forceAmount, 0f, 0f));
	}
}
