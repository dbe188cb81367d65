using UnityEngine;

/// <summary>
/// On start, shows movTexture on this object's material, plays it, and sets its looping from loop.
/// </summary>
public class VideoController : MonoBehaviour {

	public MovieTexture movTexture;

	public bool loop;
	
	// Use this for initialization
	void Start () {
		
		GetComponent<Renderer>().material.mainTexture = movTexture;
		movTexture.Play();
		movTexture.loop = loop;
	}
}
