using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wall-clock delta per frame that keeps running when timeScale is 0.
/// </summary>
public class TimeController : MonoBehaviour {

	public static float deltaTime;
	static float _lastframetime;
	
	// Use this for initialization
	void Start () {

		//Get a baseline of the time
		_lastframetime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {

		//Calculate an unscaled delta time
		deltaTime = Time.realtimeSinceStartup - _lastframetime;
		// Static, so with several instances each one resets the baseline and later ones read
		// near-zero deltas.
		_lastframetime = Time.realtimeSinceStartup; 
	}
}
