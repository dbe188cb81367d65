using UnityEngine;

public class ParentToObject : MonoBehaviour {

    public float delay;

    public GameObject objectToParentTo;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Once the delay runs out, attaches to objectToParentTo, but only if the object has no
        // parent yet.
        if(delay > 0) {
            delay -= Time.deltaTime;
        }
        else {
            if(gameObject.transform.parent == null) {
                gameObject.transform.parent = objectToParentTo.transform;
            }
        }        
	}
}
