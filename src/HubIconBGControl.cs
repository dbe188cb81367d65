/*
 * Each frame shows this object's renderer with the material for selected world 2, 3 or 4 and hides
 * it for world 1; any other selection leaves it as it was.
 */
using UnityEngine;

public class HubIconBGControl : MonoBehaviour {

    public GameObject theHubManager;
    public Material matWorld2;
    public Material matWorld3;
    public Material matWorld4;

	// Use this for initialization
	void Start () {
        // Found by name, so a HubManager object must exist in the scene before Update runs.
        theHubManager = GameObject.Find("HubManager");
	}
	
	// Update is called once per frame
	void Update () {
        if(theHubManager.GetComponent<HubManager>().selection == 1)
        {
            gameObject.GetComponent<Renderer>().enabled = false;
        }
        else if(theHubManager.GetComponent<HubManager>().selection == 2)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
            gameObject.GetComponent<Renderer>().material = matWorld2;
        }
        else if(theHubManager.GetComponent<HubManager>().selection == 3)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
            gameObject.GetComponent<Renderer>().material = matWorld3;

        }
        else if(theHubManager.GetComponent<HubManager>().selection == 4)
        {
            gameObject.GetComponent<Renderer>().enabled = true;
            gameObject.GetComponent<Renderer>().material = matWorld4;
        }
	}
}
