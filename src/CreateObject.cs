/*
 * Waits for a Player-tagged collider to enter this trigger, counts down createDelay in physics
 * steps, then spawns one copy of theObjectToCreate. The copy may be parented and may be handed to
 * a Checkpoint. objectCreated stops any further spawns.
 */
using UnityEngine;

public class CreateObject : MonoBehaviour {

	public GameObject theObjectToCreate;
	public Vector3 createAtPos;
	public Vector3 theRotation;
	
	public GameObject objectPosToCreateAt;
	public bool parentToObject;
	public GameObject objectToParentTo;
	
	public float createDelay;
	
	public bool objectCreated;
	
	public bool startDelay;
	
	public GameObject checkpointToAssignObjectTo;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if(startDelay){
			if(createDelay > 0){
				// With createDelay 0.5 and a 0.02 s step, the spawn comes about 25 steps after the
				// player enters.
				createDelay -= Time.fixedDeltaTime;
			} else{
				if(!objectCreated){
					CreateTheObject();
				}
			}
		}
	}
	
	void CreateTheObject(){
		// The copy is made at the origin, and its position is set below: the offset is added to
		// objectPosToCreateAt, or is used as a world position when that is null.
		GameObject theNewObject = Instantiate(theObjectToCreate, new Vector3(0, 0, 0), Quaternion.Euler(theRotation)) as GameObject;
		if(objectPosToCreateAt != null){
			theNewObject.transform.position = objectPosToCreateAt.transform.position + createAtPos;	
		} else{
			theNewObject.transform.position = createAtPos;	
		}
		if(parentToObject){
			theNewObject.transform.parent = objectToParentTo.transform;	
		}
		if(checkpointToAssignObjectTo != null){
			// The Checkpoint gets the copy and its spawn world position. Parenting above keeps
			// that world position.
			checkpointToAssignObjectTo.GetComponent<Checkpoint>().collectible1ToTrack = theNewObject;
			checkpointToAssignObjectTo.GetComponent<Checkpoint>().collectible1Pos = theNewObject.transform.position;
		}
		objectCreated = true;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			startDelay = true;;
		}
	}
}
