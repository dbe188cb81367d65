using UnityEngine;

/// <summary>
/// Data only: options that the jump controller reads for this spot.
/// </summary>
public class DevJumpToSpotNew : MonoBehaviour {

	public bool useSplitCamera1;
	public bool useSplitCamera2;
	public bool forceGravRightSideUp;
	public bool forceGravUpsideDown;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
