using UnityEngine;

public class ActivateObjectTrigger : MonoBehaviour {

	public bool isCamera;
	// Use this for initialization
	void Start () {
	}

}
