/*
 * Draws up to two stretched textures over the whole 1280×720 GUI area on every OnGUI call.
 */
using UnityEngine;

public class CameraTexture : MonoBehaviour {

public Texture screenTexture01;
public bool texture01;
public Texture screenTexture02;
public bool texture02;

// Use this for initialization
void Start () {

	}
	
void OnGUI ()
{
	if(texture01)
	{
		GUI.DrawTexture(new Rect(0, 0, 1280, 720), screenTexture01, ScaleMode.StretchToFill, true, 10);
	}
		
	// The second texture is drawn after the first, so it lies on top when both flags are set.
	if(texture02)
	{
		GUI.DrawTexture(new Rect(0, 0, 1280, 720), screenTexture02, ScaleMode.StretchToFill, true, 10);
	}
}
}
