/*
 * When the player enters, stores new copy distances on the player's SinglePlayerWrap and moves its
 * four character copies to match, in local space around the player.
 */
using UnityEngine;

public class ChangeCharacterCopiesDistanceTrigger : MonoBehaviour 
{
	public float horizontalDistanceToChangeTo;
	public float verticalDistanceToChangeTo;
	public float topDistanceToChangeTo;
	public float bottomDistanceToChangeTo;

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.gameObject.GetComponent<SinglePlayerWrap>().horizontalCharCopyDistance = horizontalDistanceToChangeTo;
			other.gameObject.GetComponent<SinglePlayerWrap>().verticalCharCopyDistance = verticalDistanceToChangeTo;
			
			GameObject charCopy01 = other.gameObject.GetComponent<SinglePlayerWrap>().characterCopyLeft;
			GameObject charCopy02 = other.gameObject.GetComponent<SinglePlayerWrap>().characterCopyRight;
			GameObject charCopy03 = other.gameObject.GetComponent<SinglePlayerWrap>().characterCopyTop;
			GameObject charCopy04 = other.gameObject.GetComponent<SinglePlayerWrap>().characterCopyBottom;
			
			// Only x changes for the side copies, and their y and z keep their current local
			// values. With a horizontal distance of 10, the left copy goes to x -10 and the right
			// copy to x 10.
			charCopy01.transform.localPosition = new Vector3(-horizontalDistanceToChangeTo, charCopy01.transform.localPosition.y, charCopy01.transform.localPosition.z);
			charCopy02.transform.localPosition = new Vector3(horizontalDistanceToChangeTo, charCopy02.transform.localPosition.y, charCopy02.transform.localPosition.z);

			// Separate top and bottom distances apply only when both are nonzero. If either is 0,
			// both copies use the vertical distance: top 4, bottom 0 and vertical 6 give y 6 and y
			// -6.
			if (topDistanceToChangeTo != 0f && bottomDistanceToChangeTo != 0f)
			{
				// The z offset is read from the object named SPPlayer1, not from the collider that
				// entered.
				charCopy03.transform.localPosition = new Vector3(charCopy03.transform.localPosition.x, topDistanceToChangeTo, GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().characterCopyZOffset);
				charCopy04.transform.localPosition = new Vector3(charCopy04.transform.localPosition.x, -bottomDistanceToChangeTo, GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().characterCopyZOffset);
			}
			else
			{
				charCopy03.transform.localPosition = new Vector3(charCopy03.transform.localPosition.x, verticalDistanceToChangeTo, GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().characterCopyZOffset);
				charCopy04.transform.localPosition = new Vector3(charCopy04.transform.localPosition.x, -verticalDistanceToChangeTo, GameObject.Find("SPPlayer1").GetComponent<SinglePlayerWrap>().characterCopyZOffset);
			}
		}
	}
}
