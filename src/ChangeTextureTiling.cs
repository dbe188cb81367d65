/*
 * Each physics step, once a delay has run out, changes the tiling of this renderer's material. The
 * linear mode adds changeTilingSpeed per second to both axes and can stop at tilingMinimum. The
 * smooth mode eases from startTileValue to tilingMinimum over travelTime seconds.
 */
using UnityEngine;

public class ChangeTextureTiling : MonoBehaviour 
{
	public float changeTilingSpeed; // how fast to change tile tiling
	public bool useTilingMinimum; // don't tile past a set max/min of tiling
	public float tilingMinimum;
	public bool dontStartDelayUntilTriggered;
	public bool delayTriggered;
	public float delay; // how long is there a delay in starting this
	public bool useSmoothStep;
	public float travelTime; // take this many seconds to converge onto new texture tile
	public float timePassed;
	public float timeRatio;
	public float startTileValue;

	
	void Start () 
	{

	}

	// Update is called once per frame
	void FixedUpdate () 
	{

		// Here the countdown waits for delayTriggered. A delay already at 0 or less still starts
		// the tiling change at once.
		if (dontStartDelayUntilTriggered)
		{
			if (delayTriggered)
			{
				if (delay > 0)
				{
					delay -= Time.fixedDeltaTime;
				}
			}
		}
		else
		{
			if (delay > 0)
			{
				delay -= Time.fixedDeltaTime;
			}
		}
		
		if (delay <= 0)
		{
			if (!useSmoothStep)
			{
				if (!useTilingMinimum)
				{
					GetComponent<Renderer>().material.mainTextureScale = new Vector2(GetComponent<Renderer>().material.mainTextureScale.x 
					                                                                 + changeTilingSpeed * Time.fixedDeltaTime, 
					                                                                      GetComponent<Renderer>().material.mainTextureScale.y 
					                                                                 + changeTilingSpeed * Time.fixedDeltaTime);
				}
				else if (GetComponent<Renderer>().material.mainTextureScale.x > tilingMinimum)
				{
					GetComponent<Renderer>().material.mainTextureScale = new Vector2(GetComponent<Renderer>().material.mainTextureScale.x 
					                                                                 + changeTilingSpeed * Time.fixedDeltaTime, 
					                                                                 GetComponent<Renderer>().material.mainTextureScale.y 
					                                                                 + changeTilingSpeed * Time.fixedDeltaTime);
				}
				else
				{
					GetComponent<Renderer>().material.mainTextureScale =  new Vector2(tilingMinimum, tilingMinimum);
				}
			}
			else
			{
				if (timePassed < travelTime)
				{
					timePassed += Time.fixedDeltaTime;
				}
				else
				{
					// Capping timePassed makes the ratio end at exactly 1, so the tiling settles
					// on tilingMinimum.
					timePassed = travelTime;
				}

				// With travelTime 2 and 1 second passed, the ratio is 0.5, and SmoothStep puts the
				// tiling midway between startTileValue and tilingMinimum.
				timeRatio = (timePassed / travelTime);
				
				GetComponent<Renderer>().material.mainTextureScale = new Vector2(Mathf.SmoothStep(startTileValue, tilingMinimum, timeRatio), Mathf.SmoothStep(startTileValue, tilingMinimum, timeRatio)) ; 
			}
		}
	}
}
