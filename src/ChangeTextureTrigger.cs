/*
 * Changes another object's material when the player enters, either at once or after delay seconds
 * counted down in Update. changedTexture makes the change happen only once, whichever path reaches
 * it first.
 */
using UnityEngine;

public class ChangeTextureTrigger : MonoBehaviour 
{
	public GameObject objectToChangeTextureOn;
	public Material changeTextureTo;
	public bool videoTexture;
	public MovieTexture movTexture;
	public bool loop;

	public float delay;
	public bool startDelay;
    public bool changedTexture;

	void Start () 
	{
	
	}

	void Update()
	{
		if (startDelay)
		{
			if (delay > 0)
			{
				delay -= Time.deltaTime;
			}
            else if(!changedTexture)
			{
				ChangeTheTexture();
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if (delay > 0)
			{
				startDelay = true;
			}
			else
			{
				ChangeTheTexture();
			}

		}
	}

	void ChangeTheTexture()
	{
        if (!changedTexture)
        {
            objectToChangeTextureOn.GetComponent<Renderer>().material = changeTextureTo;

            if (videoTexture)
            {
                // The video is set after the new material is assigned, so it replaces that
                // material's main texture before playback starts.
                objectToChangeTextureOn.GetComponent<Renderer>().material.mainTexture = movTexture;
                movTexture.Play();
                movTexture.loop = loop;
            }

            changedTexture = true;
        }
	}
}
