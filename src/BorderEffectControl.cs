/*
 * Offsets the material's texture vertically by where the starting local y lies between screenMinY
 * and screenMaxY.
 */
using UnityEngine;

public class BorderEffectControl : MonoBehaviour {

public float startLocalY;
public float screenMinY, screenMaxY;

// Use this for initialization
void Start () {

	startLocalY = transform.localPosition.y; 
	
	// A zero range is skipped to avoid dividing by zero; with min 0, max 10 and y 2.5, the offset
	// is 0.25.
	if(screenMaxY - screenMinY != 0)
	{
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, (startLocalY - screenMinY) / (screenMaxY - screenMinY));
	}
}
}
