/*
 * Drives the hub's rotating cube: two intro spins, timed turns toward the face of the world that
 * HubManager.selection names, and fading of each world's scenery and music to match that
 * selection. Start reads the HubManager object found by name, places the cube on the selected
 * world's face once the intro is over, sets world icons from completion and lock flags, and skips
 * intro elements on a return visit. Update runs the intro spins, then each frame pushes fade
 * directions to FadeInOut components and advances any turn that RotateRight or RotateLeft
 * requested. Those two methods only pick the target and raise a flag.
 */
using UnityEngine;

public class HubCubeRotate : MonoBehaviour
{
    /// <summary>
    /// Degrees per second on each axis for the first intro spin, applied in local space by
    /// transform.Rotate; with (0, 90, 0) and howLongToIntroRotate 2 the cube turns about 180
    /// degrees before the snap to stopIntroRotateAt.
    /// </summary>
    public Vector3 introRotateSpeed;
    /// <summary>
    /// Exact Euler angles the cube is snapped to when the first spin ends, which removes the drift
    /// left by frame-sized steps.
    /// </summary>
    public Vector3 stopIntroRotateAt;
    /// <summary>
    /// Seconds of first-spin motion left; Update counts it down, so the inspector value is used up
    /// rather than kept.
    /// </summary>
    public float howLongToIntroRotate;
    /// <summary>
    /// Seconds to wait before the first spin starts; also used up by Update.
    /// </summary>
    public float introRotateDelay;
    /// <summary>
    /// Once true, the first spin is skipped and Update handles fading and turns instead; Start
    /// forces it true when the hub intro was already seen.
    /// </summary>
    public bool doneWithIntroRotate;
    /// <summary>
    /// Settings for the second intro spin, timed by its own delay and duration; it runs
    /// independently of the first spin and can overlap it if the delays allow.
    /// </summary>
    public Vector3 introRotate2Speed;
    public Vector3 stopIntroRotate2At;
    public float howLongToIntroRotate2;
    public float introRotate2Delay;
    /// <summary>
    /// World 1's scenery fades in only after this is true.
    /// </summary>
    public bool doneWithIntroRotate2;
    /// <summary>
    /// Euler angles the current turn ends on; set from the selection by Start, RotateRight and
    /// RotateLeft, and to world 1's angles when either intro spin ends.
    /// </summary>
    public Vector3 targetRotation;
    /// <summary>
    /// Degrees per second about the local forward axis during a turn; right turns use the negated
    /// value.
    /// </summary>
    public float rotationSpeed;
    /// <summary>
    /// Length of one turn in seconds; with rotationSpeed 90 and a base of 1, a turn sweeps about 90
    /// degrees before the snap to targetRotation.
    /// </summary>
    public float howLongToRotateBase;

    [HideInInspector]
    public float howLongToRotateTimer;
    /// <summary>
    /// Cube rotations, as Euler angles, that face each world; chosen by selection values 1 to 4.
    /// </summary>
    public Vector3 world1TargetRotation;
    public Vector3 world2TargetRotation;
    public Vector3 world3TargetRotation;
    public Vector3 world4TargetRotation;
    /// <summary>
    /// Set by RotateRight or RotateLeft and cleared by Update when the turn finishes; while both
    /// flags are set, neither turn advances.
    /// </summary>
    [HideInInspector]
    public bool rotatingRight;
    [HideInInspector]
    public bool rotatingLeft;
    [HideInInspector]
    public Quaternion from;
    /// <summary>
    /// Start and end orientations recorded when a turn is requested; Update itself turns by elapsed
    /// time and snaps to targetRotation.
    /// </summary>
    [HideInInspector]
    public Quaternion to;

    public GameObject theHubManager;
    public GameObject theWorld1Side;
    public GameObject theWorld2Side;
    public GameObject theWorld3Side;
    public GameObject theWorld4Side;

    public AudioSource world1Sound;
    public AudioSource world2Sound;
    public AudioSource world3Sound;
    public AudioSource world4Sound;

    public GameObject world1Icon;
    public GameObject world2Icon;
    public GameObject world3Icon;
    public GameObject world4Icon;
    public Material world2IconOn;
    public Material world2IconOff;
    public Material world3IconOn;
    public Material world3IconOff;
    public Material world4IconOn;
    public Material world4IconOff;

    public Material securityRoom01;
    public Material securityRoom02;
    public Material securityRoom03;

    public GameObject decayParticle;

    public Vector3 playerStartPos;

    public GameObject theEndGameRenderTexture;

    public GameObject theTeleportPlayer01;
    public GameObject theTeleportPlayer02;
    public GameObject theTeleportPlayer03;

    public GameObject theRenderTextureEnviron01;
    public GameObject theRenderTextureEnviron02;

    public Material matToChangeRenderTextureTo;
    /// <summary>
    /// Seconds before world 1's face gets its new material; Start zeroes it on a return visit so
    /// the swap happens on the first frame.
    /// </summary>
    public float changeRenderTextureTimer;
    /// <summary>
    /// Guards the one-time material swap in Update.
    /// </summary>
    public bool changedRenderTexture;

    public GameObject leftArrow;
    public GameObject rightArrow;

    public GameObject theControllerJumpIcon;
    public GameObject theKeyboardJumpIcon;

    public Material worldCompletedTexture;
    public Material worldLockedTexture;

    /// <summary>
    /// Scenery per world; every element needs a FadeInOut component, since Update sets its fields
    /// each frame without a null check.
    /// </summary>
    public GameObject[] world1Scenery;
    public GameObject[] world2Scenery;
    public GameObject[] world3Scenery;
    public GameObject[] world4Scenery;

    public GameObject theHubCamera;

	// Use this for initialization
	void Start () 
    {
        // Found by name, so the scene must contain an object called HubManager with a HubManager
        // component; every later access goes through this reference.
        theHubManager = GameObject.Find("HubManager");
        howLongToRotateTimer = howLongToRotateBase;
        // When either intro is over, the cube is placed straight on the selected world's face with
        // no animation; a selection outside 1 to 4 leaves the rotation as authored.
        if(doneWithIntroRotate || theHubManager.GetComponent<HubManager>().doneWithHubIntro)
        {
            if(theHubManager.GetComponent<HubManager>().selection == 1)
            {
                targetRotation = world1TargetRotation;
                transform.rotation = Quaternion.Euler(world1TargetRotation);
            }
            else if(theHubManager.GetComponent<HubManager>().selection == 2)
            {
                targetRotation = world2TargetRotation;
                transform.rotation = Quaternion.Euler(world2TargetRotation);
            }
            else if(theHubManager.GetComponent<HubManager>().selection == 3)
            {
                targetRotation = world3TargetRotation;
                transform.rotation = Quaternion.Euler(world3TargetRotation);
            }
            else if(theHubManager.GetComponent<HubManager>().selection == 4)
            {
                targetRotation = world4TargetRotation;
                transform.rotation = Quaternion.Euler(world4TargetRotation);
            }
        }


        // Finishing worlds 1 and 2 unlocks 3 and 4 in the shared HubManager, so the lock checks
        // below already see the new state.
        if(theHubManager.GetComponent<HubManager>().doneWithWorld1 && theHubManager.GetComponent<HubManager>().doneWithWorld2)
        {
            theHubManager.GetComponent<HubManager>().world3Locked = false;
            theHubManager.GetComponent<HubManager>().world4Locked = false;
        }

        // Completed wins over locked; an icon that is neither keeps the material it was given in
        // the scene.
        if(theHubManager.GetComponent<HubManager>().doneWithWorld1)
        {
            world1Icon.GetComponent<Renderer>().material = worldCompletedTexture;
        }
        else if (theHubManager.GetComponent<HubManager>().world1Locked)
        {
            world1Icon.GetComponent<Renderer>().material = worldLockedTexture;
        }

        if(theHubManager.GetComponent<HubManager>().doneWithWorld2)
        {
            world2Icon.GetComponent<Renderer>().material = worldCompletedTexture;
        }
        else if (theHubManager.GetComponent<HubManager>().world2Locked)
        {
            world2Icon.GetComponent<Renderer>().material = worldLockedTexture;
        }

        if(theHubManager.GetComponent<HubManager>().doneWithWorld3)
        {
            world3Icon.GetComponent<Renderer>().material = worldCompletedTexture;
        }
        else if (theHubManager.GetComponent<HubManager>().world3Locked)
        {
            world3Icon.GetComponent<Renderer>().material = worldLockedTexture;
        }

        if(theHubManager.GetComponent<HubManager>().doneWithWorld4)
        {
            world4Icon.GetComponent<Renderer>().material = worldCompletedTexture;
        }
        else if (theHubManager.GetComponent<HubManager>().world4Locked)
        {
            world4Icon.GetComponent<Renderer>().material = worldLockedTexture;
        }


        // Return visit after the intro: both spins are marked done, the arrow parents' LerpMove
        // runs almost at once, and the jump prompts are removed.
        if(theHubManager.GetComponent<HubManager>().doneWithHubIntro)
        {
            doneWithIntroRotate = true;
            doneWithIntroRotate2 = true;
            leftArrow.transform.parent.gameObject.GetComponent<LerpMove>().travelTime = 0.1f;
            leftArrow.transform.parent.gameObject.GetComponent<LerpMove>().delay = 0.0f;
            rightArrow.transform.parent.gameObject.GetComponent<LerpMove>().travelTime = 0.1f;
            rightArrow.transform.parent.gameObject.GetComponent<LerpMove>().delay = 0.0f;

            changeRenderTextureTimer = 0.0f;

            if(theControllerJumpIcon != null)
            {
                Destroy(theControllerJumpIcon);
            }
            if(theKeyboardJumpIcon != null)
            {
                Destroy(theKeyboardJumpIcon);
            }
        }

	}

	// Update is called once per frame
	void Update () 
    {
        // One-time swap of world 1's face material once changeRenderTextureTimer runs out; the
        // material chosen depends on whether world 1 is finished, and the face is rescaled in both
        // cases.
        if (!changedRenderTexture)
        {
            if (changeRenderTextureTimer > 0.0f)
            {
                changeRenderTextureTimer -= Time.deltaTime;
            }
            else
            {

                if (!theHubManager.GetComponent<HubManager>().doneWithWorld1)
                {
                    theWorld1Side.GetComponent<Renderer>().material = matToChangeRenderTextureTo;

                }else
                    theWorld1Side.GetComponent<Renderer>().material = worldCompletedTexture;

                theWorld1Side.transform.localScale = new Vector3(42.0f, 42.0f, 42.0f);
                changedRenderTexture = true;
            }
        }

	    // First intro spin: wait out introRotateDelay, rotate for howLongToIntroRotate seconds,
	    // then snap to stopIntroRotateAt and aim targetRotation at world 1.
	    if(!doneWithIntroRotate)
        {
            if(introRotateDelay > 0.0f)
            {
                introRotateDelay -= Time.deltaTime;
            }
            else
            {
                if(howLongToIntroRotate > 0.0f)
                {
                    transform.Rotate(new Vector3(introRotateSpeed.x, introRotateSpeed.y, introRotateSpeed.z) * Time.deltaTime);
                    howLongToIntroRotate -= Time.deltaTime;
                }else
                {
                    targetRotation = world1TargetRotation;
                    transform.rotation = Quaternion.Euler(stopIntroRotateAt);
                    doneWithIntroRotate = true;
                    
                }
            }

        }else
        {
            // After the first spin, every frame: the selected world's scenery fades in, or out
            // while HubCameraControl.doLoadLevelAnimation is set, and every other world's scenery
            // fades out. The flags are rewritten each frame, so a selection change shows on the
            // next frame.
            if(theHubManager.GetComponent<HubManager>().selection == 1)
            {
                if(theHubCamera.GetComponent<HubCameraControl>().doLoadLevelAnimation)
                {
                    for(int x = 0; x<world1Scenery.Length; x++)
                    {
                        world1Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                        world1Scenery[x].GetComponent<FadeInOut>().startFade = true;
                    }

                }else
                {
                    // World 1's scenery waits for the second intro spin so it does not appear
                    // mid-intro; worlds 2 to 4 have no such wait.
                    if(doneWithIntroRotate2)
                    {
                        for(int x = 0; x<world1Scenery.Length; x++)
                        {
                            world1Scenery[x].GetComponent<FadeInOut>().fadeIn = true;
                            world1Scenery[x].GetComponent<FadeInOut>().startFade = true;
                        }
                    }

                }


                for(int x = 0; x<world2Scenery.Length; x++)
                {
                    world2Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world2Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world3Scenery.Length; x++)
                {
                    world3Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world3Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world4Scenery.Length; x++)
                {
                    world4Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world4Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }
                
            }
            if(theHubManager.GetComponent<HubManager>().selection == 2)
            {
                // Each of worlds 2 to 4 plays at full volume only while selected and is silenced
                // otherwise; world 1's sound is not touched here.
                if(world2Sound != null)
                {
                    world2Sound.GetComponent<AudioSource>().volume = 1;
                }

                if(theHubCamera.GetComponent<HubCameraControl>().doLoadLevelAnimation)
                {
                    for(int x = 0; x<world2Scenery.Length; x++)
                    {
                        world2Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                        world2Scenery[x].GetComponent<FadeInOut>().startFade = true;
                    }

                }else
                {
                    for(int x = 0; x<world2Scenery.Length; x++)
                    {
                        world2Scenery[x].GetComponent<FadeInOut>().fadeIn = true;
                        world2Scenery[x].GetComponent<FadeInOut>().startFade = true;
                    }

                }

                for(int x = 0; x<world1Scenery.Length; x++)
                {
                    world1Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world1Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world3Scenery.Length; x++)
                {
                    world3Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world3Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world4Scenery.Length; x++)
                {
                    world4Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world4Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }
                

            }else if(world2Sound != null)
            {
                world2Sound.GetComponent<AudioSource>().volume = 0;
            }
            if(theHubManager.GetComponent<HubManager>().selection == 3)
            {
         
                if(world3Sound != null)
                {
                    world3Sound.GetComponent<AudioSource>().volume = 1;
                }   
                   
                if(theHubCamera.GetComponent<HubCameraControl>().doLoadLevelAnimation)
                {
                    for(int x = 0; x<world3Scenery.Length; x++)
                    {
                        world3Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                        world3Scenery[x].GetComponent<FadeInOut>().startFade = true;
                    }

                }else
                {
                    for(int x = 0; x<world3Scenery.Length; x++)
                    {
                        world3Scenery[x].GetComponent<FadeInOut>().fadeIn = true;
                        world3Scenery[x].GetComponent<FadeInOut>().startFade = true;
                    }

                }

                for(int x = 0; x<world1Scenery.Length; x++)
                {
                    world1Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world1Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world2Scenery.Length; x++)
                {
                    world2Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world2Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world4Scenery.Length; x++)
                {
                    world4Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world4Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }
                

            }else if(world3Sound != null)
            {
                world3Sound.GetComponent<AudioSource>().volume = 0;
            }

            if(theHubManager.GetComponent<HubManager>().selection == 4)
            {
                if(world4Sound != null)
                {
                    world4Sound.GetComponent<AudioSource>().volume = 1;
                }

                if(theHubCamera.GetComponent<HubCameraControl>().doLoadLevelAnimation)
                {
                    for(int x = 0; x<world4Scenery.Length; x++)
                    {
                        world4Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                        world4Scenery[x].GetComponent<FadeInOut>().startFade = true;
                    }

                }else
                {
                    for(int x = 0; x<world4Scenery.Length; x++)
                    {
                        world4Scenery[x].GetComponent<FadeInOut>().fadeIn = true;
                        world4Scenery[x].GetComponent<FadeInOut>().startFade = true;
                    }

                }

                for(int x = 0; x<world1Scenery.Length; x++)
                {
                    world1Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world1Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world2Scenery.Length; x++)
                {
                    world2Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world2Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }

                for(int x = 0; x<world3Scenery.Length; x++)
                {
                    world3Scenery[x].GetComponent<FadeInOut>().fadeIn = false;
                    world3Scenery[x].GetComponent<FadeInOut>().startFade = true;
                }
                

            }else if(world4Sound != null)
            {
                world4Sound.GetComponent<AudioSource>().volume = 0;
            }

            // Right turn: rotate negatively about the local forward axis until the timer runs out,
            // then snap to targetRotation so the last frame's overshoot does not build up, reset
            // the timer and clear the flag.
            if(rotatingRight && !rotatingLeft)
            {
                if(howLongToRotateTimer > 0.0f)
                {
                    transform.Rotate(Vector3.forward * -rotationSpeed * Time.deltaTime);
                    howLongToRotateTimer -= Time.deltaTime;
                }
                else
                {
                    transform.rotation = Quaternion.Euler(targetRotation);
                    howLongToRotateTimer = howLongToRotateBase;
                    rotatingRight = false;
                }
            }
            // Left turn mirrors the right turn with a positive rotation direction.
            if(rotatingLeft && !rotatingRight)
            {
                if(howLongToRotateTimer > 0.0f)
                {
                    transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);
                    howLongToRotateTimer -= Time.deltaTime;
                }
                else
                {
                    transform.rotation = Quaternion.Euler(targetRotation);
                    howLongToRotateTimer = howLongToRotateBase;
                    rotatingLeft = false;
                }
             }
        }
        // Second intro spin, checked every frame whatever the state of the first; it ends the same
        // way, snapping to stopIntroRotate2At and aiming at world 1.
        if(!doneWithIntroRotate2)
        {
            if(introRotate2Delay > 0.0f)
            {
                introRotate2Delay -= Time.deltaTime;
            }
            else
            {
                if(howLongToIntroRotate2 > 0.0f)
                {
                    transform.Rotate(new Vector3(introRotate2Speed.x, introRotate2Speed.y, introRotate2Speed.z) * Time.deltaTime);
                    howLongToIntroRotate2 -= Time.deltaTime;
                }else
                {
                    targetRotation = world1TargetRotation;
                    transform.rotation = Quaternion.Euler(stopIntroRotate2At);
                    doneWithIntroRotate2 = true;
                    
                }
            }

        }
	}

    /// <summary>
    /// Requests a right turn toward the current selection's face; selection must already hold the
    /// new world, as the target is read only here. A selection outside 1 to 4 keeps the previous
    /// target. Calling during a turn leaves the timer running, so the turn ends early on the new
    /// target.
    /// </summary>
    public void RotateRight()
    {
        if(theHubManager.GetComponent<HubManager>().selection == 1)
        {
            targetRotation = world1TargetRotation;
        }else if(theHubManager.GetComponent<HubManager>().selection == 2)
        {
            targetRotation = world2TargetRotation;
        }else if(theHubManager.GetComponent<HubManager>().selection == 3)
        {
            targetRotation = world3TargetRotation;
        }else if(theHubManager.GetComponent<HubManager>().selection == 4)
        {
            targetRotation = world4TargetRotation;
        }

        from = transform.rotation;
        to = Quaternion.Euler(targetRotation);
        rotatingRight = true;
    }

    /// <summary>
    /// Left-turn counterpart of RotateRight, with the same target and timing rules.
    /// </summary>
    public void RotateLeft()
    {
        if(theHubManager.GetComponent<HubManager>().selection == 1)
        {
            targetRotation = world1TargetRotation;
        }
        else if(theHubManager.GetComponent<HubManager>().selection == 2)
        {
            targetRotation = world2TargetRotation;
        }
        else if(theHubManager.GetComponent<HubManager>().selection == 3)
        {
            targetRotation = world3TargetRotation;
        }
        else if(theHubManager.GetComponent<HubManager>().selection == 4)
        {
            targetRotation = world4TargetRotation;
        }
        from = transform.rotation;
        to = Quaternion.Euler(targetRotation);
        rotatingLeft = true;



    }


   
}
