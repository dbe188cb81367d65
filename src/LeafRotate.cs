/*
 * Spins the object at a rate picked per axis at Start between minRotateSpeed and maxRotateSpeed,
 * in degrees per second. Nothing happens until delay has counted down. After that the object may
 * be unparented, and the first matching mode applies. Timed mode rotates for howLongToRotate
 * seconds. The no-wrap-zone mode waits for the parent zone to have been on screen and for the
 * player to hold collectible 1 or 2. The gear mode rotates while the root platform is in camera.
 * The player-triangle mode rotates while collectibles are held and trail seeking is off. Otherwise
 * the object always rotates.
 */
using UnityEngine;

public class LeafRotate : MonoBehaviour {
	
	public Vector3 minRotateSpeed;
	public Vector3 maxRotateSpeed;
	
	public Vector3 rotateSpeed;
	
	public float delay;
	
	public bool timedRotate;
	public float howLongToRotate;
	
	public bool unparentAfterDelay;
	
	public bool noWrapZoneTarget;
	public GameObject noWrapZoneParent;
	
	public bool movingPlatformGear;
	
	public bool thePlayerCollectibleTriangle;
	
	// Use this for initialization
	void Awake () {
		if(noWrapZoneTarget == true) {
			// The parent is captured in Awake, before Update can clear it through
			// unparentAfterDelay.
			noWrapZoneParent = transform.parent.gameObject;
		}
	}
	
	void Start () {
		rotateSpeed = new Vector3(Random.Range(minRotateSpeed.x, maxRotateSpeed.x),
		                          Random.Range(minRotateSpeed.y, maxRotateSpeed.y),
		                          Random.Range(minRotateSpeed.z, maxRotateSpeed.z));
	}
	
	// Update is called once per frame
	void Update () {
		/// start rotating
		if(delay > 0f) {
			delay -= Time.deltaTime;
		}
		else {
			if(unparentAfterDelay == true) {
				if(transform.parent != null) {
					transform.parent = null;
				}
			}
			
			if(timedRotate == true) {
				if(howLongToRotate > 0f) {
					transform.Rotate(new Vector3 (rotateSpeed.x, rotateSpeed.y, rotateSpeed.z) * Time.deltaTime);
					
					// howLongToRotate is used up as it counts down, so timed rotation runs only
					// once for the life of the component.
					howLongToRotate -= Time.deltaTime;
				}
				else {
					// do nothing
				}
			}
			else if(noWrapZoneTarget == true) {
				// only start rotate after the breakable object has been on screen.
				if(noWrapZoneParent != null && noWrapZoneParent.GetComponent<NoWrapZone>().hasBeenOnScreen == true) {
					if(noWrapZoneParent.GetComponent<NoWrapZone>().thePlayer.GetComponent<PlayerInventory>().collectible1Collected == true ||
					noWrapZoneParent.GetComponent<NoWrapZone>().thePlayer.GetComponent<PlayerInventory>().collectible2Collected == true) {
						transform.Rotate(new Vector3 (rotateSpeed.x, rotateSpeed.y, rotateSpeed.z) * Time.deltaTime);
					}
				}
			}
			else if(movingPlatformGear == true) {
				if(transform.root.gameObject.GetComponent<MovingPlatformBreakWrap>().inCam == true) {
					transform.Rotate(new Vector3 (rotateSpeed.x, rotateSpeed.y, rotateSpeed.z) * Time.deltaTime);
				}
			}
			else if(thePlayerCollectibleTriangle == true) {
				if(transform.root.gameObject.GetComponent<PlayerInventory>().collectibleCount > 0 && transform.root.gameObject.GetComponent<PlayerParticles>().trailSeekingMode == false) {
					transform.Rotate(new Vector3 (rotateSpeed.x, rotateSpeed.y, rotateSpeed.z) * Time.deltaTime);
				}
			}
			else {
				transform.Rotate(new Vector3 (rotateSpeed.x, rotateSpeed.y, rotateSpeed.z) * Time.deltaTime);
			}
		}
	}
}
