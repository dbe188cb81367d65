using UnityEngine;

public class VisibilityControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
