/*
 * Toggles the global time scale from two keyboard axes: one switches between 1 and
 * fastForwardSpeed, the other between 1 and 0.1.
 */
using UnityEngine;

public class GameSpeedController : MonoBehaviour {
	public bool allowTimeScaleToggle,inFastForwardMode;
	public float fastForwardSpeed;
    public float currentTimeScale;
    public bool allowPauseModeToggle, inPauseMode;

    // Use this for initialization
    void Start ()
    {
		allowTimeScaleToggle = true;
	}

    void FixedUpdate()
    {
        // Space is tested first, so shift is ignored while space is held. Each toggle fires once
        // per press, because it re-arms only when neither axis is held.
        if (Input.GetAxis("KeyboardSpace1") != 0)
        {

            if (allowTimeScaleToggle == true)
            {
				if (inFastForwardMode == false)
				{
					allowTimeScaleToggle = false;
					Time.timeScale = fastForwardSpeed;
					inFastForwardMode = true;


				}
				else
				{
					allowTimeScaleToggle = false;
					Time.timeScale = 1f;
					inFastForwardMode = false;
				}
            }
		}
        else if(Input.GetAxis("KeyboardLeftShift1") != 0)
        {
            if (allowPauseModeToggle == true)
            {
 
                if (inPauseMode == false)
                {
                    allowPauseModeToggle = false;
                    Time.timeScale = 0.1f;
                    inPauseMode = true;


                }
                else
                {
                    allowPauseModeToggle = false;
                    Time.timeScale = 1f;
                    inPauseMode = false;
                }
            }
		}
		else
		{
			allowTimeScaleToggle = true;
			allowPauseModeToggle = true;
		}
    }
}
