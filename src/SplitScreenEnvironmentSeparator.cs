using UnityEngine;

/// <summary>
/// Four flags only; Start is empty, so nothing here uses them.
/// </summary>
public class SplitScreenEnvironmentSeparator : MonoBehaviour {
	public bool leftDay; //Things on the leftDay have to be a Day Level.
	public bool leftNight; //Things on the leftNight have to be a Night Level.
	public bool rightDay; //Things on the rightDay have to be a Day Level.
	public bool rightNight; //Things on the rightNight have to be a Night Level.
	
	// Use this for initialization
	void Start () {
	
	}
}
