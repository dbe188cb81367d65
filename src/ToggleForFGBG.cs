/*
 * Shows or hides this object's Renderer, or its Light, depending on whether the player's
 * foreground state matches objectInFG. Turning on waits until the state has matched for
 * turnOnDelay seconds. Turning off is immediate and restarts the delay.
 */
using UnityEngine;
using InControl;

public class ToggleForFGBG : MonoBehaviour {

    
    /// <summary>
    /// True means visible while the player is in the foreground; false means visible while the
    /// player is not.
    /// </summary>
    public bool objectInFG;
    public bool isObject;
    public bool isLight;
    public GameObject thePlayer;

    /// <summary>
    /// Counted down only while the player's state matches, and reset to turnOnDelayBase on each
    /// mismatch.
    /// </summary>
    public float turnOnDelayBase;
    public float turnOnDelay;

	// Use this for initialization
	void Start () {
        // The player is looked up once by name; if there is no SPPlayer1, thePlayer keeps its
        // inspector value.
        if (GameObject.Find("SPPlayer1") != null)
        {
            thePlayer = GameObject.Find("SPPlayer1");
        }

        turnOnDelay = turnOnDelayBase;

    }
	
	// Update is called once per frame
	void Update () {
        // isObject takes priority, isLight is checked only when isObject is false, and with
        // neither set nothing changes.
        if (isObject)
        {
            if (objectInFG)
            {
                if (thePlayer.GetComponent<SinglePlayerWrap>().inForeground)
                {
                    // Example: with turnOnDelayBase 0.5, the renderer appears half a second after
                    // the player enters the foreground; leaving earlier cancels it.
                    if (turnOnDelay > 0)
                    {
                        turnOnDelay -= Time.deltaTime;
                    }
                    else
                    {
                        GetComponent<Renderer>().enabled = true;
                    }
                }
                else
                {
                    GetComponent<Renderer>().enabled = false;
                    turnOnDelay = turnOnDelayBase;
                }
            }
            else
            {
                if (thePlayer.GetComponent<SinglePlayerWrap>().inForeground)
                {
                    GetComponent<Renderer>().enabled = false;
                    turnOnDelay = turnOnDelayBase;
                }
                else
                {
                    if (turnOnDelay > 0)
                    {
                        turnOnDelay -= Time.deltaTime;
                    }
                    else
                    {
                        GetComponent<Renderer>().enabled = true;
                    }
                }
            }

        }
        else if(isLight)
        {
            // Same rules as for objects, applied to the Light component.
            if (objectInFG)
            {
                if (thePlayer.GetComponent<SinglePlayerWrap>().inForeground)
                {
                    if (turnOnDelay > 0)
                    {
                        turnOnDelay -= Time.deltaTime;
                    }
                    else
                    {
                        GetComponent<Light>().enabled = true;
                    }
                }
                else
                {
                    GetComponent<Light>().enabled = false;
                    turnOnDelay = turnOnDelayBase;
                }
            }
            else
            {
                if (thePlayer.GetComponent<SinglePlayerWrap>().inForeground)
                {
                    GetComponent<Light>().enabled = false;
                    turnOnDelay = turnOnDelayBase;
                }
                else
                {
                    if (turnOnDelay > 0)
                    {
                        turnOnDelay -= Time.deltaTime;
                    }
                    else
                    {
                        GetComponent<Light>().enabled = true;
                    }
                }
            }
        }
    }
}
