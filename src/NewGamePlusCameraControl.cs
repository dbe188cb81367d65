/*
 * Makes this camera copy settings from the Camera on its parent object so both render alike. Start
 * copies the depth texture mode once and sets transparency sorting to orthographic. Update then
 * copies, every frame, the background colour, the SunShafts settings, the Bloom enabled state and
 * the screen-lock glitch state. A parent with a Camera is required from Start onward.
 */
using UnityEngine;
using Kino;

public class NewGamePlusCameraControl : MonoBehaviour
{

    public AnalogGlitch theScreenLockAnalogGlitch;

    public AnalogGlitch theDeathAnalogGlitch;

    // Use this for initialization
    void Start()

    {

        // This is copied only once, so later changes to the parent's depth texture mode are not
        // followed.
        GetComponent<Camera>().depthTextureMode = transform.parent.gameObject.GetComponent<Camera>().depthTextureMode;

        GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;

    }
    // Update is called once per frame
    void Update()

    {

        GetComponent<Camera>().backgroundColor = transform.parent.gameObject.GetComponent<Camera>().backgroundColor;

        // When this camera has SunShafts, the parent must have one too, because the parent's
        // component is read without a null check.
        if (GetComponent<SunShafts>() != null)
        {

            if (transform.parent.gameObject.GetComponent<SunShafts>().enabled)
            {

                // Sun parameters are copied only while the parent's effect is on; while it is off,
                // they keep their last copied values.
                GetComponent<SunShafts>().enabled = true;

                GetComponent<SunShafts>().sunColor = transform.parent.gameObject.GetComponent<SunShafts>().sunColor;

                GetComponent<SunShafts>().sunTransform = transform.parent.gameObject.GetComponent<SunShafts>().sunTransform;

                GetComponent<SunShafts>().sunShaftIntensity = transform.parent.gameObject.GetComponent<SunShafts>().sunShaftIntensity;

                GetComponent<SunShafts>().sunShaftBlurRadius = transform.parent.gameObject.GetComponent<SunShafts>().sunShaftBlurRadius;

                GetComponent<SunShafts>().maxRadius = transform.parent.gameObject.GetComponent<SunShafts>().maxRadius;

            }

            else

            {

                GetComponent<SunShafts>().enabled = false;

            }

        }

        if (transform.parent.gameObject.GetComponent<Bloom>() != null && GetComponent<Bloom>() != null)
        {

            if (transform.parent.gameObject.GetComponent<Bloom>().enabled)
            {

                GetComponent<Bloom>().enabled = true;

            }

            else

            {

                GetComponent<Bloom>().enabled = false;

            }
        }

        if (theScreenLockAnalogGlitch != null)

        {

            // Reads the parent's SPCameraFollowObject, which must exist whenever
            // theScreenLockAnalogGlitch is assigned here.
            if (transform.parent.gameObject.GetComponent<SPCameraFollowObject>().theScreenLockAnalogGlitch != null)

            {

                theScreenLockAnalogGlitch.enabled = transform.parent.gameObject.GetComponent<SPCameraFollowObject>().theScreenLockAnalogGlitch.enabled;

            }

        }

    }

}
