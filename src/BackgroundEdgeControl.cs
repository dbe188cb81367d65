/*
 * Decides once, at Start, which of four edge caps around this background stay visible. Each cap
 * that is assigned and has its side flag set is shown, detached from its parent and given a fixed
 * z scale. A cap whose flag is clear is destroyed, so nothing else can use it later.
 */
using UnityEngine;

// this is for background images that are 1024x1024 squares
// basically has pretty gradients on the edges that change into solid backgrounds
// this script removes the edges on appropriate sides
public class BackgroundEdgeControl : MonoBehaviour 
{
	public GameObject topCap;
	public GameObject bottomCap;
	public GameObject leftCap;
	public GameObject rightCap;
	public bool top;
	public bool bottom;
	public bool left;
	public bool right;

	// Use this for initialization
	void Start () 
	{
		if (topCap != null)
		{
			if (top)
			{
				topCap.GetComponent<Renderer>().enabled = true;
				// Unparenting before the scale change makes the new localScale a world-space
				// scale, so it is no longer multiplied by this background's own scale.
				topCap.transform.parent = null;
				topCap.transform.localScale = new Vector3(topCap.transform.localScale.x, topCap.transform.localScale.y, -0.1875f);
			}
			else
			{
				Destroy(topCap);
			}
		}
		else
		{
			Destroy(topCap);
		}
		if (bottomCap != null)
		{
			if (bottom)
			{
				bottomCap.GetComponent<Renderer>().enabled = true;
				bottomCap.transform.parent = null;
				bottomCap.transform.localScale = new Vector3(bottomCap.transform.localScale.x, bottomCap.transform.localScale.y, -0.1875f);
			}
			else
			{
				Destroy(bottomCap);
			}
		}
		else
		{
			Destroy(bottomCap);
		}

		if (leftCap != null)
		{
			if (left)
			{
				leftCap.GetComponent<Renderer>().enabled = true;
				leftCap.transform.parent = null;
				leftCap.transform.localScale = new Vector3(leftCap.transform.localScale.x, leftCap.transform.localScale.y, -0.1875f);
			}
			else
			{
				Destroy(leftCap);
			}
		}
		else
		{
			Destroy(leftCap);
		}
		if (rightCap != null)
		{
			if (right)
			{
				rightCap.GetComponent<Renderer>().enabled = true;
				rightCap.transform.parent = null;
				// Unlike the other three caps, the right cap gets a positive z scale.
				rightCap.transform.localScale = new Vector3(rightCap.transform.localScale.x, rightCap.transform.localScale.y, 0.1875f);
			}
			else
			{
				Destroy(rightCap);
			}
		}
		else
		{
			Destroy(rightCap);
		}
	}
}
