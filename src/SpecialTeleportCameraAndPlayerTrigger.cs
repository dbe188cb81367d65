using UnityEngine;

/// <summary>
/// Holds player and split camera references only; it has no behaviour.
/// </summary>
public class SpecialTeleportCameraAndPlayerTrigger : MonoBehaviour {

	public GameObject thePlayer;
	
	public GameObject theSplitCam01;
	public GameObject theSplitCam02;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
