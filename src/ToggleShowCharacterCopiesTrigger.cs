/*
 * Trigger volume that turns the player's four character copies on or off when the player walks in.
 * It sets SinglePlayerWrap.showCharacterCopies and also directly enables or disables the Renderers
 * of the right, left, top and bottom copy children.
 */
using UnityEngine;

public class ToggleShowCharacterCopiesTrigger : MonoBehaviour {

    public bool forceOff;
    public bool forceOn;

	// Use this for initialization
	void Start () {
	
	}
	

    /// <summary>
    /// Only objects tagged Player are affected; forceOff wins when both flags are set, and with
    /// neither set the trigger does nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            if(forceOff)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().showCharacterCopies = false;
                // The renderers are changed together with the flag, so the copies hide or show on
                // the same frame.
                other.gameObject.transform.Find("CharacterCopyRight").gameObject.GetComponent<Renderer>().enabled = false;
                other.gameObject.transform.Find("CharacterCopyLeft").gameObject.GetComponent<Renderer>().enabled = false;
                other.gameObject.transform.Find("CharacterCopyTop").gameObject.GetComponent<Renderer>().enabled = false;
                other.gameObject.transform.Find("CharacterCopyBottom").gameObject.GetComponent<Renderer>().enabled = false;
            }
            else if (forceOn)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().showCharacterCopies = true;
                other.gameObject.transform.Find("CharacterCopyRight").gameObject.GetComponent<Renderer>().enabled = true;
                other.gameObject.transform.Find("CharacterCopyLeft").gameObject.GetComponent<Renderer>().enabled = true;
                other.gameObject.transform.Find("CharacterCopyTop").gameObject.GetComponent<Renderer>().enabled = true;
                other.gameObject.transform.Find("CharacterCopyBottom").gameObject.GetComponent<Renderer>().enabled = true;
            }
        }
    }
}
