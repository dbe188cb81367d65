/*
 * Removes this object at start when Find returns no object with that name.
 */
using UnityEngine;

public class DestroyIfObjectNull : MonoBehaviour {

	public string theObjectToSearchFor;

	// Use this for initialization
	void Start () {
		if(GameObject.Find(theObjectToSearchFor) == null){
			Destroy(this.gameObject);	
		}
	}
}
