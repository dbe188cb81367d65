/*
 * Trigger that sets or flips the player's showFakeWrapLights flag on SinglePlayerWrap when the
 * player enters. forceOff takes priority over forceOn, and with neither set each entry toggles the
 * flag.
 */
using UnityEngine;

public class ToggleShowFakeWrapLightsTrigger : MonoBehaviour {

    public bool forceOff;
    public bool forceOn;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            if(forceOff)
            {
                // Only the flag changes here; the four lights are not touched.
                other.gameObject.GetComponent<SinglePlayerWrap>().showFakeWrapLights = false;
            }
            else if (forceOn)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().showFakeWrapLights = true;
            }
            else
            {
                // In toggle mode, switching off also disables the right, left, top and bottom
                // Light components held by SinglePlayerWrap; switching on only sets the flag.
                if(other.gameObject.GetComponent<SinglePlayerWrap>().showFakeWrapLights)
                {
                    other.gameObject.GetComponent<SinglePlayerWrap>().showFakeWrapLights = false;
                    other.gameObject.GetComponent<SinglePlayerWrap>().rightLight.GetComponent<Light>().enabled = false;
                    other.gameObject.GetComponent<SinglePlayerWrap>().leftLight.GetComponent<Light>().enabled = false;
                    other.gameObject.GetComponent<SinglePlayerWrap>().topLight.GetComponent<Light>().enabled = false;
                    other.gameObject.GetComponent<SinglePlayerWrap>().bottomLight.GetComponent<Light>().enabled = false;
                }
                else
                {
                    other.gameObject.GetComponent<SinglePlayerWrap>().showFakeWrapLights = true;
                }
            }
        }
    }
}
