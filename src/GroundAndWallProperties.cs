using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;


public class GroundAndWallProperties : MonoBehaviour 
{
    public GameObject thePlayer;
    public PhysicMaterial thePhysicsMaterial;

	// Use this for initialization
	void Start () 
    {
	    thePlayer = GameObject.Find("SPPlayer1");
	}
    
    void FixedUpdate()
    {
        if(thePlayer != null)
        {
            // The collider's material is set to the assigned physics material every physics step
            // whenever SPPlayer1 exists.
            gameObject.GetComponent<Collider>().sharedMaterial = thePhysicsMaterial;
        }
    }

}
