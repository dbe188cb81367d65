/*
 * Clamps follow cameras at a level edge. Each direction flag chooses which SPCameraFollowObject
 * "cantMove" flag is set when a camera or player enters, or while a camera stays inside. On exit,
 * the same flag is cleared along with the matching axis lock. Up-blocking is reapplied every
 * physics step while a MainCamera stays inside, so it holds even if something else clears it.
 * Start shows or hides the renderers of two god-ray particle objects, and both references must be
 * assigned either way.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;




public class CloudWall : MonoBehaviour 
{
    public bool stopsMovingUp;
    public bool stopsMovingRight;
    public bool stopsMovingDown;
    public bool stopsMovingLeft;
    public bool haveGodRayParticles;
    public GameObject  godRayParticle01;
    public GameObject godRayParticle02;
    /// <summary>
    /// Filled in by OnTriggerStay and reused in a later step when the staying camera collider has
    /// no SPCameraFollowObject of its own.
    /// </summary>
    private SPCameraFollowObject theStayCameraFollowObject;
    


	// Use this for initialization
	void Start () 
    {
        if(haveGodRayParticles == true)
        {
            godRayParticle01.GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
            godRayParticle02.GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
        }
        else if(haveGodRayParticles == false)
        {
            godRayParticle01.GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = false;
            godRayParticle02.GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = false;
        }    
	}
    

    //This function is used to clamp the screen in that direction
    //If you don't want all 4 directions, or none, feel free to change things around
    //Affects the cameras used, damn splitscreen.
    void OnTriggerEnter (Collider other)
    {
        // Left is checked before right, so a wall with both flags set only blocks left for an
        // entering camera; up-blocking for cameras is left to OnTriggerStay.
        if(other.tag == "MainCamera")
        {
            if(stopsMovingLeft == true) 
            {
                other.GetComponent<SPCameraFollowObject>().cantMoveLeft = true;
            }
            else if(stopsMovingRight == true)
            {
                other.GetComponent<SPCameraFollowObject>().cantMoveRight = true;
            }
        }//end camera move stop

        // A Player collider only affects up-movement, and only when the player object itself
        // carries SPCameraFollowObject with SPSplitScreen on.
        if(other.gameObject.tag == "Player")
        {
            SPCameraFollowObject theOtherCamera = null;

            if(other.gameObject.GetComponent<SPCameraFollowObject>() != null)
            {
                theOtherCamera = other.gameObject.GetComponent<SPCameraFollowObject>();
            }

            if(stopsMovingUp == true && theOtherCamera != null && theOtherCamera.SPSplitScreen == true)
            {
                theOtherCamera.cantMoveUp = true;
            }
        }//end player move stop
    }




    void OnTriggerStay(Collider other)
    {

        if(other.gameObject.tag == "MainCamera")
        {
            // Both branches of the split-screen check below set the same flag, so any camera
            // inside an up-blocking wall cannot move up.
            if(stopsMovingUp == true)
            {
                if(other.gameObject.GetComponent<SPCameraFollowObject>() != null)
                {
                    theStayCameraFollowObject = other.gameObject.GetComponent<SPCameraFollowObject>();
                    if(theStayCameraFollowObject.SPSplitScreen == true)
                    {
                        theStayCameraFollowObject.cantMoveUp = true;
                    }
                    else
                    {
                        theStayCameraFollowObject.cantMoveUp = true;
                    }
                }//end has Cam
                else if(theStayCameraFollowObject != null)
                {
                    theStayCameraFollowObject.cantMoveUp = true;
                }
            }//end stops move
        }//end Camera
    }



    //Opposite of before, just frees up the camera.
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "MainCamera")
        {
            SPCameraFollowObject theOtherCamera = null;
            
            if(other.gameObject.GetComponent<SPCameraFollowObject>() != null)
            {
                theOtherCamera = other.gameObject.GetComponent<SPCameraFollowObject>();
            }

            // Exit checks up, then left, then right, and only the first true flag is released: up
            // clears lockY, while the sides clear lockX.
            if(stopsMovingUp == true)
            {
                if(other.gameObject.GetComponent<SPCameraFollowObject>() != null)
                {
                    if(theOtherCamera.SPSplitScreen == true)
                    {
                        theOtherCamera.cantMoveUp = false;
                        theOtherCamera.lockY = false;
                    }
                    else
                    {
                        theOtherCamera.cantMoveUp = false;
                        theOtherCamera.lockY = false;
                    }
                }
            }
            else if(stopsMovingLeft == true)
            {
                theOtherCamera.cantMoveLeft = false;
                theOtherCamera.lockX = false;
            }
            else if(stopsMovingRight == true)
            {
                theOtherCamera.cantMoveRight = false;
                theOtherCamera.lockX = false;
            }
        }//end Camera

       
        // For players, the camera is reached through SinglePlayerWrap. The up case uses
        // thePrimarySplitCam in split screen and theCamera otherwise, while the left and right
        // cases always use theCamera.
        if(other.gameObject.tag == "Player")
        {
            SinglePlayerWrap theOtherPlayer = null;

            if(other.gameObject.GetComponent<SinglePlayerWrap>() != null)
            {
                theOtherPlayer = other.gameObject.GetComponent<SinglePlayerWrap>();
            }

            if(stopsMovingUp == true)
            {
                if(theOtherPlayer != null)
                {
                    if(theOtherPlayer.SPSplitScreen == true)
                    {
                        theOtherPlayer.thePrimarySplitCam.GetComponent<SPCameraFollowObject>().cantMoveUp = false;
                        theOtherPlayer.thePrimarySplitCam.GetComponent<SPCameraFollowObject>().lockY = false;
                    }
                    else
                    {
                        theOtherPlayer.theCamera.GetComponent<SPCameraFollowObject>().cantMoveUp = false;
                        theOtherPlayer.theCamera.GetComponent<SPCameraFollowObject>().lockY = false;
                    }
                }//end has player
            }
            else if(stopsMovingLeft == true)
            {
                theOtherPlayer.theCamera.GetComponent<SPCameraFollowObject>().cantMoveLeft = false;
                theOtherPlayer.theCamera.GetComponent<SPCameraFollowObject>().lockX = false;
            }
            else if(stopsMovingRight == true)
            {
                theOtherPlayer.theCamera.GetComponent<SPCameraFollowObject>().cantMoveRight = false;
                theOtherPlayer.theCamera.GetComponent<SPCameraFollowObject>().lockX = false;
            }
        }
    }//end Trig Exit
}
