/*
 * On player entry, sets SinglePlayerWrap.dontShowSplitScreenFuzz. Both flags are checked
 * independently and forceOn runs last, so with both set the value ends up false; with neither set
 * nothing changes.
 */
using UnityEngine;

public class ToggleSplitScreenStatic : MonoBehaviour {

    public bool forceOn;
    public bool forceOff;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            if(forceOff)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().dontShowSplitScreenFuzz = true;
                
            }
            if(forceOn)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().dontShowSplitScreenFuzz = false;

            }
        }
    }
}
