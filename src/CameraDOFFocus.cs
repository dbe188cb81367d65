/*
 * Animates a DepthOfField34 effect on this object through phases run in order. Each frame, only
 * the first phase whose timer is still positive runs. Three phases lower the blur spread, one
 * raises it, and a final one grows the focal size. Each phase changes its value at speed ×
 * deltaTime until its timer reaches zero.
 */
using UnityEngine;

public class CameraDOFFocus : MonoBehaviour {

public float startBlurSpread01, speedBlurSpread01, timerBlurSpread01;
public float speedBlurSpread02, timerBlurSpread02;
public float speedBlurSpread03, timerBlurSpread03;
public float speedBlurSpread04, timerBlurSpread04;

public float startFocalSize01, speedFocalSize01, timerFocalSize01;

// Use this for initialization
void Start () {

	// Start values are written once, and the phases then change them cumulatively.
	GetComponent<DepthOfField34>().maxBlurSpread = startBlurSpread01;
	GetComponent<DepthOfField34>().focalSize = startFocalSize01;
}

// Update is called once per frame
void Update () {

	if(timerBlurSpread01 > 0)
	{
		GetComponent<DepthOfField34>().maxBlurSpread -= speedBlurSpread01 * Time.deltaTime;
		
		timerBlurSpread01 -= Time.deltaTime;
	}
	else if(timerBlurSpread02 > 0)
	{
		GetComponent<DepthOfField34>().maxBlurSpread -= speedBlurSpread02 * Time.deltaTime;
		
		timerBlurSpread02 -= Time.deltaTime;
	}
	else if(timerBlurSpread03 > 0)
	{
		GetComponent<DepthOfField34>().maxBlurSpread += speedBlurSpread03 * Time.deltaTime;
		
		timerBlurSpread03 -= Time.deltaTime;
	}
	else if(timerBlurSpread04 > 0)
	{
		GetComponent<DepthOfField34>().maxBlurSpread -= speedBlurSpread04 * Time.deltaTime;
		
		timerBlurSpread04 -= Time.deltaTime;
		
		// The fourth phase ends early at a blur spread of 1 and clamps to that value, so it never
		// goes below 1.
		if(GetComponent<DepthOfField34>().maxBlurSpread < 1)
		{
			timerBlurSpread04 = 0;
			GetComponent<DepthOfField34>().maxBlurSpread = 1;
		}
	}
	else if(timerFocalSize01 > 0)
	{
		GetComponent<DepthOfField34>().focalSize += speedFocalSize01 * Time.deltaTime;
		
		timerFocalSize01 -= Time.deltaTime;
	}
}
}
