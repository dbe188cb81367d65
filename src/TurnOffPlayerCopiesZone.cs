using UnityEngine;

public class TurnOffPlayerCopiesZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Set on every physics step while inside, so it overrides anything else turning copies back
	/// on.
	/// </summary>
	void OnTriggerStay ( Collider other )  {
		
		if ( other.gameObject.tag == "Player")
		{
			other.gameObject.GetComponent<SinglePlayerWrap>().showCharacterCopies = false;
		}
	}

	void OnTriggerExit ( Collider other )  {
		
		if ( other.gameObject.tag == "Player")
		{
			// Copies return on exit even if another such zone still overlaps the player.
			other.gameObject.GetComponent<SinglePlayerWrap>().showCharacterCopies = true;
		}
	}
}
