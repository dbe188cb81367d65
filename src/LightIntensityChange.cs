/*
 * Pulses a Light's intensity, and optionally its range, at per-second rates between bounds. A
 * single direction flag, decided by intensity alone, drives both values.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightIntensityChange : MonoBehaviour 
{
    public float intensityMin;
    public float intensityMax;
    public float changeIntensitySpeed;
    public bool useRange;
    public float rangeMin;
    public float rangeMax;
    public float changeRangeSpeed;
    public bool intensityGoingUp;
    public bool dontStartAtMax;


	// Use this for initialization
	void Start () 
    {
	    // Unless dontStartAtMax is set, the light begins at its maximum and heads down. Otherwise
	    // the Inspector values for intensity and direction are kept.
	    if(dontStartAtMax == false)
        {
            gameObject.GetComponent<Light>().intensity = intensityMax;
            if(useRange == true)
            {
                gameObject.GetComponent<Light>().range = rangeMax;
            }
           
            intensityGoingUp = false;
        }
	}
	
    void Update()
    {
        if(intensityGoingUp == false)
        {
            gameObject.GetComponent<Light>().intensity -= Time.deltaTime * changeIntensitySpeed;
        }
        else if(intensityGoingUp == true)
        {
            gameObject.GetComponent<Light>().intensity += Time.deltaTime * changeIntensitySpeed;
        }
        
        if(useRange == true)
        {
            if(intensityGoingUp == false)
            {
                gameObject.GetComponent<Light>().range-= Time.deltaTime * changeRangeSpeed;
            }    
            else if(intensityGoingUp == true)
            {
                gameObject.GetComponent<Light>().range += Time.deltaTime * changeRangeSpeed;
            }
        }

        // The direction only flips after a bound is crossed, so intensity overshoots by up to one
        // frame's step. For example, a speed of 2 at 0.1 s per frame can go 0.2 past the bound.
        if(gameObject.GetComponent<Light>().intensity > intensityMax)
        {
            intensityGoingUp = false;
        }
        if(gameObject.GetComponent<Light>().intensity <= intensityMin)
        {
            intensityGoingUp = true;
        }

    }

   
}
