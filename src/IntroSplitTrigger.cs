/*
 * Switches from the single co-op intro camera to the two split-screen cameras when a Player-tagged
 * collider enters. It then destroys its own object so the switch happens once.
 */
using UnityEngine;

public class IntroSplitTrigger : MonoBehaviour 
{
    

	// Use this for initialization
	void Start () 
    {
	    
	}
    public void IntroSplit()
    {
        GameObject.Find("CameraCoopIntro").gameObject.GetComponent<Camera>().enabled = false;   
        GameObject.Find("Camera1").gameObject.GetComponent<Camera>().enabled = true;   
        GameObject.Find("Camera2").gameObject.GetComponent<Camera>().enabled = true;   

        
    }

    void OnTriggerEnter (Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            IntroSplit();
            Destroy(gameObject);
        }
    }
}
