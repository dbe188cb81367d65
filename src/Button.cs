/*
 * When an object tagged Player enters this trigger, the button calls MoveObject if move is set,
 * otherwise it flips objectToEffect's renderer and collider when toggle is set. With toggle set,
 * leaving the trigger flips them back, so the target stays in its opposite state only while the
 * player is inside.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public GameObject objectToEffect;
	public bool move;
	public Vector3 moveDirection;
	public float moveSpeed;
	public float moveTimerBase;
	public float moveTimer;

	public bool toggle;

	// Use this for initialization
	void Start () {
		moveTimer = moveTimerBase;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void MoveObject() {
	}

	public void ToggleObject() {
		// The renderer and the collider are flipped separately, so if they start in different
		// states they stay in different states.
		if(objectToEffect.GetComponent<Renderer>().enabled == true) {
			objectToEffect.GetComponent<Renderer>().enabled = false;
		}
		else {
			objectToEffect.GetComponent<Renderer>().enabled = true;
		}
		if(objectToEffect.GetComponent<Collider>().enabled == true) {
			objectToEffect.GetComponent<Collider>().enabled = false;
		}
		else {
			objectToEffect.GetComponent<Collider>().enabled = true;
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player") {
			if(move == true) {
				/// move the object.
				MoveObject();
			}
			else if(toggle == true){
				ToggleObject();
			}
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.gameObject.tag == "Player" && toggle == true) {
			ToggleObject();
		}
	}
}
