using UnityEngine;

public class DelaySound : MonoBehaviour {
	
	public float delayTimer; //Delay before the sound plays.
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// deltaTime inside FixedUpdate reads as the fixed step in Unity.
	/// </summary>
	void FixedUpdate () {
		//Decrement the timer.
		delayTimer -= Time.deltaTime;
		
		// The lower bound plus the -200 below make this fire once; a starting value of -100 or
		// less never plays.
		if(delayTimer < 0 && delayTimer > -100f)
		{
			PlaySound(); //Plays the sound.
			
			delayTimer = -200f; //Changes the timer so that it only plays once and so we can have multple sounds with different time bases.
		}
	}
	
	void PlaySound () {
		//Play the sound.
		GetComponent<AudioSource>().Play();
	}
}
