using UnityEngine;

/// <summary>
/// Carries the player sprite's material from one level into the next.
/// </summary>
public class BringOverPlayerAnimation : MonoBehaviour 
{
	public bool grabAnimationOnEnd; // grab the player's current material on the end of the scene
	public bool setAnimationOnStart; // on spawn in the next level, set the player's animation
	public Material theFrame; // the material grabbed from the last level that this script will set the player to in this level

	// Use this for initialization
	void Start () 
	{
		if (setAnimationOnStart)
		{
			SetAnimation();
		}
	}
	
	/*
	 * Grab animation function
	 * 
	 * Activated by the FinishLevelControl script through SendMessage
	 * 
	 */ 
	public void GrabAnimation()
	{
		if (grabAnimationOnEnd)
		{
			// Keeps a reference to the material, so the next scene needs this object (and that
			// material) to still exist when SetAnimation runs.
			theFrame = GameObject.Find("SPPlayer1").transform.Find("CharacterSprite").GetComponent<Renderer>().material;
		}
	}

	/*
	 * Set animation function
	 * 
	 * Activated at start of scene through Start() function
	 * 
	 */
	public void SetAnimation()
	{
		// Runs in Start, so SPPlayer1 must already be in the scene; a null theFrame leaves the
		// sprite with no material.
		GameObject.Find("SPPlayer1").transform.Find("CharacterSprite").GetComponent<Renderer>().material = theFrame;
	}
}
