/*
 * Tracks whether the player last used the keyboard or a controller, starting at keyboard. In any
 * frame with controller input the flag becomes false even if keys are also pressed; with no input
 * it keeps its last value.
 */
using UnityEngine;

public class InputMethodTracker : MonoBehaviour 
{

    public bool controllingWithKeyboard;

	// Use this for initialization
	void Start () 
    {
        controllingWithKeyboard = true;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(Input.GetAxis("HorizontalLeftJoy1") != 0 || Input.GetAxis("HorizontalRightJoy1") != 0 || Input.GetAxis("AButton1") != 0 || Input.GetAxis("Triggers1") != 0 || Input.GetAxis("VerticalLeftJoy1") != 0)
        {
            controllingWithKeyboard = false;
        }
        else if(Input.GetAxis("KeyboardA1") != 0 || Input.GetAxis("KeyboardD1") != 0 || Input.GetAxis("KeyboardW1") != 0 || Input.GetAxis("KeyboardS1") != 0 || Input.GetAxis("KeyboardLeftCtrl1") != 0 || Input.GetAxis("KeyboardRightCtrl1") != 0 || Input.GetAxis("KeyboardLeftShift1") != 0 || Input.GetAxis("KeyboardLeft1") != 0  || Input.GetAxis("KeyboardRight1") != 0  || Input.GetAxis("KeyboardUp1") != 0 || Input.GetAxis("KeyboardSpace1") != 0 || Input.GetAxis("KeyboardDown1") != 0)
        {
            controllingWithKeyboard = true;
        }

	}
}
