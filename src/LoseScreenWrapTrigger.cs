/*
 * Strips a player's screen-wrap abilities when a Player-tagged collider enters. It sets the chosen
 * SinglePlayerWrap "no…Wrap" flags, can turn off hasAbility, removes the CharacterStillEnding
 * component from a given object, and plays a lose sound once. In turnOffOnlyOnceFreeCam mode,
 * entry changes the wrap flags only while the camera's cameraFollowing is true. OnTriggerStay then
 * keeps reapplying the bottom-to-top block and the screen-lock removal, and starts an
 * ambient-light fade that Update runs. Without that flag, only OnTriggerEnter acts.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LoseScreenWrapTrigger : MonoBehaviour 
{
    public bool turnOffRToL;
    public bool turnOffLToR;
    public bool turnOffTToB;
    public bool turnOffBToT;
    public bool turnOffOnlyOnceFreeCam;
    public bool turnOffScreenLock;
    public GameObject leftParticle, rightParticle, topParticle, bottomParticle;
    public GameObject theCamera;
    public GameObject thePlayer;
    public AudioSource soundLoseScreenWrap;
    public bool playedSoundLoseScreenWrap;
    public GameObject theCharacterStillEnding;

    /// <summary>
    /// These fields drive the ambient-light fade. It starts from OnTriggerStay and progresses
    /// through Update.
    /// </summary>
    public bool startTheRenderColorChange;
    public Color startRenderColor, endRenderColor;
    public float renderColorChangeDuration, renderColorChangeTimePassed;
    public float renderColorTimeRatio;

	// Use this for initialization
	void Start () 
    { 
	}
    
    void Update()
    {
        if(startTheRenderColorChange == true)
        {
            // Elapsed time is capped at the duration, so the ratio settles at 1 and the ambient
            // light holds endRenderColor. For example, a duration of 2 gives a ratio of 0.5 after
            // 1 s, which is halfway between the colors.
            if(renderColorChangeTimePassed < renderColorChangeDuration)
            {
                renderColorChangeTimePassed += Time.deltaTime;
            }
            else if(renderColorChangeTimePassed >= renderColorChangeDuration)
            {
                renderColorChangeTimePassed = renderColorChangeDuration;
            }

            renderColorTimeRatio = renderColorChangeTimePassed / renderColorChangeDuration;

            RenderSettings.ambientLight = Color.Lerp(startRenderColor, endRenderColor, renderColorTimeRatio);
        }
    }

    //Basic tricks for wrap sections of levels
    //Make sure in single player you check player status first
    //This will allow you to do all 4 wrap options 
    //Or some before giving up screen lock
    void OnTriggerEnter (Collider other)
    {
        // In this mode, wrap flags are only changed while the camera is following. Screen-lock
        // removal and the fade are left to OnTriggerStay.
        if(turnOffOnlyOnceFreeCam == true)
        {
            if(other.gameObject.tag == "Player")
            {
                // The component is removed on any player entry, whether or not the camera is
                // following.
                if(theCharacterStillEnding.GetComponent<CharacterStillEnding>() != null)
                {
                    Destroy(theCharacterStillEnding.GetComponent<CharacterStillEnding>());
                }
                if(theCamera.GetComponent<SPCameraFollowObject>().cameraFollowing == true) 
                {
                    if(turnOffLToR == true)
                     {
                        other.gameObject.GetComponent<SinglePlayerWrap>().noLToRWrap = true;
                     }

                     if(turnOffRToL == true)
                     {
                         other.gameObject.GetComponent<SinglePlayerWrap>().noRToLWrap = true;
                     }

                     if(turnOffTToB == true)
                     {
                        other.gameObject.GetComponent<SinglePlayerWrap>().noTToBWrap = true;
                     }

                     if(turnOffBToT == true)
                     {
                        other.gameObject.GetComponent<SinglePlayerWrap>().noBToTWrap = true;
                     }

                     // This block is empty on purpose in this mode, because OnTriggerStay handles
                     // hasAbility here.
                     if(turnOffScreenLock == true)
                     {
                     }

                     // The played flag is shared by both trigger paths. The sound plays at most
                     // once per component unless the field is reset.
                     if(playedSoundLoseScreenWrap == false)
                     {
                        soundLoseScreenWrap.Play();
                        playedSoundLoseScreenWrap = true;
                     }
                }//end cammmm
            }
        }
        else if(other.gameObject.tag == "Player")
        {
            if(theCharacterStillEnding.GetComponent<CharacterStillEnding>() != null)
            {
                Destroy(theCharacterStillEnding.GetComponent<CharacterStillEnding>());
            }
            if(turnOffLToR == true)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().noLToRWrap = true;
            }
            if(turnOffRToL == true)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().noRToLWrap = true;
            }
            if(turnOffTToB == true)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().noTToBWrap = true;
            }
            if(turnOffBToT == true)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().noBToTWrap = true;
            }
            // Only the path outside turnOffOnlyOnceFreeCam mode removes the ability at entry, and
            // it does so without checking the camera.
            if(turnOffScreenLock == true)
            {
                other.gameObject.GetComponent<SinglePlayerWrap>().hasAbility = false;
            }

            if(playedSoundLoseScreenWrap == false)
            {
               soundLoseScreenWrap.Play();
               playedSoundLoseScreenWrap = true;
            }
        }//end player

    }// end tigr


    void OnTriggerStay (Collider other)
    {

        if(turnOffOnlyOnceFreeCam == true)
        {
            if(other.gameObject.tag == "Player")
            {
                if(theCharacterStillEnding.GetComponent<CharacterStillEnding>() != null)
                {
                    Destroy(theCharacterStillEnding.GetComponent<CharacterStillEnding>());
                }
                // Once set, this flag is never cleared here, so the fade runs to completion even
                // after the player leaves.
                startTheRenderColorChange = true;

                if(turnOffBToT == true)
                {
                    other.gameObject.GetComponent<SinglePlayerWrap>().noBToTWrap = true;
                }

                // Screen-lock removal waits until the camera is following, and it is retried every
                // step while the player stays inside.
                if(turnOffScreenLock == true && theCamera.GetComponent<SPCameraFollowObject>().cameraFollowing == true)
                {
                    other.gameObject.GetComponent<SinglePlayerWrap>().hasAbility = false;
                }

                if(playedSoundLoseScreenWrap == false)
                {
                   soundLoseScreenWrap.Play();
                   playedSoundLoseScreenWrap = true;
                }

            }//end Player
        }
    }// end tigr
}
