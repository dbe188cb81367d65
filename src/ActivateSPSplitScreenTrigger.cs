using UnityEngine;

/// <summary>
/// Fires once per scene load: replaces the single start camera with two split-screen cameras, each
/// offset 23.2 units left and right of it.
/// </summary>
public class ActivateSPSplitScreenTrigger : MonoBehaviour 
{
	public bool triggered;
	public bool onlyTriggerDuringScreenLock; // trigger only when screenLock movement lock is triggered
	public GameObject cameraToDeactivate; // the camera created at start of scene, which this script will delete
	public GameObject cameraToActivate01; // splitscreen 01
	public GameObject cameraToActivate02; // splitscreen 02
	
	public AudioSource soundToPlayOnTrigger;
	public GameObject [] grounds;
	// Use this for initialization
	void Start () 
	{
		
	}

	void OnTriggerEnter(Collider other)
	{
		// The triggered flag blocks a second activation; it is only set inside ActivateTheSplit,
		// so an entry that fails the checks can still trigger later.
		if (other.gameObject.tag == "Player" && !triggered)
		{
			if (onlyTriggerDuringScreenLock)
			{
				// With screen-lock mode on, entries while the camera is not frozen are ignored and
				// leave the trigger armed.
				if (other.GetComponent<PlayerMovement>().cameraFrozen)
				{
					ActivateTheSplit();
				}
			}
			else
			{
				ActivateTheSplit();
			}
		}
	}

	void ActivateTheSplit()
	{
		// only split once the camera has moved past the starting area
		// this is to prevent mirrortriggerL1screenlock from activating the splitscreen in the squiggly area in the beginning

        if (cameraToDeactivate.transform.position.x >= -30f) {

            // Positions are read from cameraToDeactivate before it is destroyed below; e.g. a
            // start camera at x = 10 gives split cameras at x = -13.2 and x = 33.2.
            cameraToActivate01.transform.position = new Vector3(cameraToDeactivate.transform.position.x - 23.2f, 
                                                                cameraToDeactivate.transform.position.y,
                                                                cameraToDeactivate.transform.position.z);
            cameraToActivate02.transform.position = new Vector3(cameraToDeactivate.transform.position.x + 23.2f,
                                                                cameraToDeactivate.transform.position.y,
                                                                cameraToDeactivate.transform.position.z);

            // Destroy takes effect at the end of the frame, but nothing below reads
            // cameraToDeactivate again, and the x check above is never repeated because triggered
            // is set.
            Destroy(cameraToDeactivate); // get rid of the camera created at start of scene, do not need since this trigger spawns splitscreens

            GameObject.Find("SPPlayer1").gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen = true;

            cameraToActivate01.GetComponent<Camera>().enabled = true;

            cameraToActivate01.transform.Find("BorderBottomParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
            cameraToActivate01.transform.Find("BorderLeftParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
            cameraToActivate01.transform.Find("BorderTopParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
            cameraToActivate01.transform.Find("BorderRightParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;

            cameraToActivate01.GetComponent<SPCameraFollowObject>().enabled = true;

            cameraToActivate02.GetComponent<Camera>().enabled = true;

            cameraToActivate02.transform.Find("BorderBottomParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
            cameraToActivate02.transform.Find("BorderLeftParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
            cameraToActivate02.transform.Find("BorderTopParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;
            cameraToActivate02.transform.Find("BorderRightParticle").GetComponent<ParticleSystem>().GetComponent<Renderer>().enabled = true;

            cameraToActivate02.GetComponent<SPCameraFollowObject>().enabled = true;

            soundToPlayOnTrigger.Play();

            // Set only after every Find call succeeds; if a border child is missing, the exception
            // leaves triggered false and the start camera already destroyed.
            triggered = true;

            // stop the first splitscreen camera from following the player for now
            cameraToActivate01.GetComponent<SPCameraFollowObject>().cameraFollowing = false;
            cameraToActivate01.GetComponent<SPCameraFollowObject>().camMovingToPlayer = false;

            // In New Game Plus both split cameras end up disabled even though their follow scripts
            // and borders were switched on above.
            if ( GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus )
            {
                cameraToActivate01.GetComponent<Camera>().enabled = false;
                cameraToActivate02.GetComponent<Camera>().enabled = false;
                
            }

        }

	}

}
