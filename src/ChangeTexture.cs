/*
 * When ChangeTheTexture is called, either replaces the whole material or puts a movie texture,
 * with its loop flag, on the current material.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour 
{
	// for encounter trigger when finished counting down
	public Material textureToChangeTo;
	public bool videoTexture;
	public MovieTexture movTexture;
	public bool loop = false;

	void Start () 
	{
	
	}

	public void ChangeTheTexture()
	{
		if (videoTexture)
		{
			GetComponent<Renderer>().material.mainTexture = movTexture;
            movTexture.loop = loop;
		}
		else
		{
			GetComponent<Renderer>().material = textureToChangeTo;
		}
	}
}
