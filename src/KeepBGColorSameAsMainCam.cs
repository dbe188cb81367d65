using UnityEngine;

public class KeepBGColorSameAsMainCam : MonoBehaviour {

	public GameObject camToKeepBGSameAs;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Copied every frame so mid-play changes to the main camera's colour carry over.
		GetComponent<Camera>().backgroundColor = camToKeepBGSameAs.GetComponent<Camera>().backgroundColor;
	}
}
