using UnityEngine;

public class SplitScreenVertEndingTrigger : MonoBehaviour {
	
	public bool setToFalse; //Setting the Bool to False.
	public bool setToTrue; //Setting the Bool to True.
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// setToTrue wins, setToFalse clears the bool, and with neither flag set it is left as it is.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			if(setToTrue){
				other.gameObject.GetComponent<SinglePlayerWrap>().endingSplitVertSpecial = true;
			}
			else if(setToFalse){
				other.gameObject.GetComponent<SinglePlayerWrap>().endingSplitVertSpecial = false;
			}
		}
	}
}
