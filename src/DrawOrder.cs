/*
 * Sets this object's material render queue to theDrawOrder once, when a Renderer exists.
 */
using UnityEngine;

public class DrawOrder : MonoBehaviour {

	public int theDrawOrder;

	// Use this for initialization
	void Start () {
		if(GetComponent<Renderer>() != null){
			GetComponent<Renderer>().material.renderQueue = theDrawOrder;	
		}
	}
}
