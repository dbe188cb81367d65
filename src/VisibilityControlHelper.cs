using UnityEngine;

/// <summary>
/// Only stores the four screen-edge points. Nothing in this class computes or updates them.
/// </summary>
public class VisibilityControlHelper : MonoBehaviour {

	//this shows where the edges of the screen are based on visible space and based on camera position.
	public Vector3 leftSideOfScreen;

	public Vector3 rightSideOfScreen;

	public Vector3 bottomOfScreen;

	public Vector3 topOfScreen;

	// Use this for initialization
	void Start () {
	
	}
}
