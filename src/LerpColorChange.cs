/*
 * Fades a Light's colour or a Camera's background between two colours, in up to two independent
 * phases that start when their flags are set from outside. Each phase adds the fixed timestep to
 * its elapsed time, turns that into a 0–1 ratio of its duration and lerps its colour pair. The
 * second phase runs after the first in the same step, so it wins if both target the same
 * component.
 */
using UnityEngine;

public class LerpColorChange : MonoBehaviour {

	public Color color01;
	public Color color02;
	public Color theColor;

	public float timeRatio;
	public float timePassed;
	public float duration;

	public bool isLight;
	public bool isCamBG;

	public bool startColorChange;

	public bool setNewIntensity;
	public float theNewIntensity;

	public bool doneWithColorChange01;


	public Color color03;
	public Color color04;
	public Color theColorB;
	
	public float timeRatio02;
	public float timePassed02;
	public float duration02;

	public bool isLight02;
	public bool isCamBG02;

	public bool startColorChange02;

	public bool doneWithColorChange02;


	// Use this for initialization
	void Start () {

	}
	
	/// <summary>
	/// Runs per physics step, so fade length in seconds doesn't depend on frame rate.
	/// </summary>
	void FixedUpdate () {

		if (startColorChange == true) {

			if (timePassed < duration) {

				timePassed += Time.fixedDeltaTime;

			}

			else {

				// Clamping pins the ratio at 1, so color02 is reapplied every later step while the
				// flag stays on.
				timePassed = duration;

				// do a setter for the intensity, for lights,
				// if true :o
				if (setNewIntensity == true){

					// This runs on every step after the fade ends, not just once.
					gameObject.GetComponent<Light>().intensity = theNewIntensity;
					gameObject.GetComponent<Light>().cullingMask = 1048375;

				}

				doneWithColorChange01 = true;

			}
			
			timeRatio = ( timePassed / duration );
			
			// Color.Lerp clamps its ratio, so a step overshooting duration (1.99 + 0.02 of 2.0)
			// still gives color02.
			theColor = Color.Lerp( color01, color02, timeRatio );

			// Light takes precedence; the camera is only coloured when isLight is false.
			if (isLight == true) {

				gameObject.GetComponent<Light>().color = theColor;

			}

			else if (isCamBG == true) {

				gameObject.GetComponent<Camera>().backgroundColor = theColor;

			}

		}

		//second phase color bit.
		if (startColorChange02 == true) {
			
			if (timePassed02 < duration02) {
				
				timePassed02 += Time.fixedDeltaTime;
				
			}
			
			else {
				
				timePassed02 = duration02;
				
				// Nothing here clears this flag or resets timePassed02.
				doneWithColorChange02 = true;
				
			}
			
			timeRatio02 = ( timePassed02 / duration02 );
			
			theColorB = Color.Lerp( color03, color04, timeRatio02 );
			
			if (isLight02 == true) {
				
				gameObject.GetComponent<Light>().color = theColorB;
				
			}
			
			else if (isCamBG02 == true) {

				gameObject.GetComponent<Camera>().backgroundColor = theColorB;
				
			}
			
		}

	}



}
