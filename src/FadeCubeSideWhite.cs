/*
 * Sets the renderer's second material to full alpha at start. Each frame it then lowers that alpha
 * by fadeSpeed per second until it is zero or just below.
 */
using UnityEngine;

public class FadeCubeSideWhite : MonoBehaviour {

	public float fadeSpeed;

	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().materials[1].color = new Color(GetComponent<Renderer>().materials[1].color.r, GetComponent<Renderer>().materials[1].color.g, GetComponent<Renderer>().materials[1].color.b, 1);
	}
	
	// Update is called once per frame
	void Update () {
		// The renderer needs at least two materials. With fadeSpeed 0.5 the side clears in about
		// two seconds.
		if(GetComponent<Renderer>().materials[1].color.a > 0){
			GetComponent<Renderer>().materials[1].color = new Color(GetComponent<Renderer>().materials[1].color.r, GetComponent<Renderer>().materials[1].color.g, GetComponent<Renderer>().materials[1].color.b, GetComponent<Renderer>().materials[1].color.a - (fadeSpeed * Time.deltaTime));
		}
	}
}
