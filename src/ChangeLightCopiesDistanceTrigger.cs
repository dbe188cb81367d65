/*
 * When the player enters, stores new light copy distances on the player's SinglePlayerWrap and can
 * also toggle its light copies. Which pair of fields gets written depends on the split-screen
 * state.
 */
using UnityEngine;

public class ChangeLightCopiesDistanceTrigger : MonoBehaviour 
{
	public float horizontalDistanceToChangeTo;
	public float verticalDistanceToChangeTo;

	public bool toggleLightCopies;

	// Use this for initialization
	void Start () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// A 0 in either distance skips all distance changes, so a trigger meant only to toggle
			// leaves the distances alone.
			if (horizontalDistanceToChangeTo != 0f && verticalDistanceToChangeTo != 0f)
			{
				if (other.gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen)
				{
					// In split screen the values are only stored, with no ChangeLightCopyDistances
					// call. Outside split screen that call applies them at once.
					if (!other.gameObject.GetComponent<SinglePlayerWrap>().horizontalSplit)
					{
						other.gameObject.GetComponent<SinglePlayerWrap>().splitVerticalLightXDistance = horizontalDistanceToChangeTo;
						other.gameObject.GetComponent<SinglePlayerWrap>().splitVerticalLightYDistance = verticalDistanceToChangeTo;
					}
					else
					{
						other.gameObject.GetComponent<SinglePlayerWrap>().splitHorizontalLightXDistance = horizontalDistanceToChangeTo; 
						other.gameObject.GetComponent<SinglePlayerWrap>().splitHorizontalLightYDistance = verticalDistanceToChangeTo;
					}
				}
				else
				{
					other.gameObject.GetComponent<SinglePlayerWrap>().horizontalLightCopyDistance = horizontalDistanceToChangeTo;
					other.gameObject.GetComponent<SinglePlayerWrap>().verticalLightCopyDistance = verticalDistanceToChangeTo;
					other.gameObject.GetComponent<SinglePlayerWrap>().ChangeLightCopyDistances();
				}
			}

			if (toggleLightCopies)
			{
				other.gameObject.GetComponent<SinglePlayerWrap>().ToggleLightCopies();
			}
		}
	}
}
