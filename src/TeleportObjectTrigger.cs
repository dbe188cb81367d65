/*
 * Moves a chosen object to a set position the first time a Player-tagged collider enters this
 * trigger. Each axis can instead keep the object's current coordinate, and a moving platform's
 * speed can be set at the same time.
 */
using UnityEngine;

public class TeleportObjectTrigger : MonoBehaviour {
	public float xToMoveTo;
	public bool sameX;
	public float yToMoveTo;
	public bool sameY;
	public float zToMoveTo;
	public bool sameZ;
	public bool teleported;
	public GameObject theGameObjectToTeleport;
	public bool setMovingPlatformSpeed;
	public Vector3 movingPlatformSpeed;

	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter ( Collider other )  {
		// The teleported flag makes this trigger fire once, because nothing in this class clears
		// it.
		if (other.gameObject.tag == "Player" && !teleported)
		{
			// A same-axis flag overwrites the stored target with the current coordinate, so that
			// axis does not change.
			if (sameX) {
				xToMoveTo = theGameObjectToTeleport.transform.position.x;
			}
			if (sameY) {
				yToMoveTo = theGameObjectToTeleport.transform.position.y;
			}
			if (sameZ) {
				zToMoveTo = theGameObjectToTeleport.transform.position.z;
			}

			theGameObjectToTeleport.transform.position = new Vector3 ( xToMoveTo, yToMoveTo, zToMoveTo);

			if (setMovingPlatformSpeed)
				theGameObjectToTeleport.GetComponent<MovingPlatform> ().moveSpeed = movingPlatformSpeed;
			
			teleported = true;
		}
	}
}
