using UnityEngine;

public class ChangeCharacterTrigger : MonoBehaviour 
{
	/// <summary>
	/// Branches are exclusive in this order: delayed wrap change, one-time swap, forced FG, forced
	/// BG, then plain swap.
	/// </summary>
	public int changeOnNextWraps; // will change the character on the next wrap. starts number of wraps to change at 3 (3 wraps, not wrapping back to start) and decreases on each other wrap.
	public bool destroyOnTrigger; // to destroy this trigger (the whole empty gameobject) after activation
	public bool toggleVisibilityOnWrap; // set to true, will toggle character visibility on wrap rather than instantly changing characters
	public bool onlyTriggerOnce;
	public bool triggered;
	public bool changeToBGCharacter; // change to BG (batga) sprite form
	public bool changeToFGCharacter; // change to FG (robin) sprite form

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// A positive count only arms the change on the swap controller; nothing swaps
			// immediately here.
			if (changeOnNextWraps > 0)
			{
				other.gameObject.GetComponent<CharacterSwapController>().willChangeOnNextWraps = changeOnNextWraps;
				if (toggleVisibilityOnWrap)
				{
					other.gameObject.GetComponent<CharacterSwapController>().willToggleOnNextWrap = true;
				}
			}
			else if (onlyTriggerOnce)
			{
				// onlyTriggerOnce affects only the plain swap; the FG and BG branches are skipped
				// whenever it is set.
				if (!triggered)
				{
					other.gameObject.GetComponent<CharacterSwapController>().SwapCharacters();
					triggered = true;
				}
			}
			else if (changeToFGCharacter)
			{
				other.gameObject.GetComponent<CharacterSwapController>().ChangeToFGChar();
			}
			else if (changeToBGCharacter)
			{
				other.gameObject.GetComponent<CharacterSwapController>().ChangeToBGChar();
			}
			else
			{
				other.gameObject.GetComponent<CharacterSwapController>().SwapCharacters();
			}
			
			// Applies after any branch, including one that did nothing because triggered was
			// already set.
			if (destroyOnTrigger) 
			{
				Destroy(gameObject);
			}
		}
	}
}
