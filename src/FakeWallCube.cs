using UnityEngine;


/// <summary>
/// Wall that matches the single-player camera's roll and only remains while that player's camera is
/// frozen.
/// </summary>
public class FakeWallCube : MonoBehaviour 
{
    
    public GameObject theSPPlayer1;

    public GameObject thePlayer1;
    public GameObject thePlayer2;

    public GameObject theCamera;

    public bool singlePlayerWall;

	// Use this for initialization
	void Start () 
    {
        theCamera = GameObject.Find("SPCamera1");

        // Counter-rotating by the camera's z angle keeps the wall upright on screen.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, 
                    transform.eulerAngles.y, 
                    -theCamera.transform.eulerAngles.z);

        if(singlePlayerWall == false)
        {
            thePlayer1 = GameObject.Find("Player1");
            thePlayer2 = GameObject.Find("Player2");
        }
        if(singlePlayerWall == true || theSPPlayer1 == null)
        {
            theSPPlayer1 = GameObject.Find("SPPlayer1");
        }
	
	}



    void Update()
    {
    }
	
    void FixedUpdate ()
    {
	    // The single-player reference is read even for multiplayer walls, so Start looks up
	    // SPPlayer1 for them too when the Inspector left it empty.
	    if(theSPPlayer1.GetComponent<PlayerMovement>().cameraFrozen == true)
        {
            //don't destroy if frozen
        }
        else
        {
            Destroy(gameObject);
        }
	}
    
}
