using UnityEngine;

public class SetCameraTransparencySortMode : MonoBehaviour {
	public bool orthographic; //Is this orthographic?
	
	// Use this for initialization
	void Start () {
		// Needs a Camera on this object; left false, the camera keeps its existing sort mode.
		if(orthographic){
			GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
