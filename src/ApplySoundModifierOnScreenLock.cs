/*
 * Fades filters on this object's AudioSource as the player's camera locks and unlocks. Update
 * decides when to process: an ordinary source only while it plays unmuted, a death-trigger source
 * while its parent's FakeScreenWrapObject is in camera, and a moving-platform source while the
 * player is inside its trigger. The last two also keep processing until an unlock has finished.
 * SoundModificationProcess enables the chosen filters once when cameraFrozen turns true, disables
 * them once crossFadeTimeRatio falls to zero, and between those points lerps their parameters by
 * that ratio. didLockEffects and didUnlockEffects alternate, so each transition fires once.
 */
using UnityEngine;

public class ApplySoundModifierOnScreenLock : MonoBehaviour {

public GameObject thePlayer;
public bool soundOnDeathTrigger;
public bool soundOnMovingPlatform;
public bool inMovingPlatformSoundRadius;
public bool delayEffect;
public bool reverb, highPass, lowPass;
/// <summary>
/// Start and target pairs for the lerp: a ratio of 0 gives the start value and 1 gives the target.
/// reverbDryLevelStart is left at its default of 0. The low-pass at a ratio of 0.5 gives 22000 +
/// (2750 − 22000) × 0.5 = 12375 Hz.
/// </summary>
float reverbDryLevelStart;
float lowPassCutoffFrequencyStart = 22000;
float lowPassCutoffFrequencyTarget = 2750;
float highPassCutoffFrequencyStart = 10;
float highPassCutoffFrequencyTarget = 1100;
float reverbDryLevelTarget = -1353;
float reverbRoomStart = -10000;
float reverbRoomTarget = -507;

public float lockEffectsDelayBase;
float lockEffectsDelay;
public float unlockEffectsDelayBase;
float unlockEffectsDelay;
public bool startLockEffects;
public bool startUnlockEffects;
public bool didLockEffects;
public bool didUnlockEffects;

public bool summerFootstep, fallFootstep, winterFootstep;

// Use this for initialization
void Start () {

	if(GameObject.Find("SPPlayer1") != null)
	{
		thePlayer = GameObject.Find("SPPlayer1");
	}

}

// Update is called once per frame
void Update () {

	if(!soundOnDeathTrigger && !soundOnMovingPlatform)
	{
		if(!GetComponent<AudioSource>().mute && GetComponent<AudioSource>().enabled == true && GetComponent<AudioSource>().isPlaying == true)
		{
			SoundModificationProcess();
		}
	}
	else if(soundOnDeathTrigger)
	{
		// A death-trigger source needs a parent with FakeScreenWrapObject.
		if(transform.parent.gameObject.GetComponent<FakeScreenWrapObject>().inCam == true)
		{
			SoundModificationProcess();
		}
		else if(didUnlockEffects == false)
		{
			SoundModificationProcess();
		}
	}
	else if(soundOnMovingPlatform)
	{
		if(inMovingPlatformSoundRadius)
		    {
		    SoundModificationProcess();
		}
	    else if(didUnlockEffects == false)
	      		{
		    SoundModificationProcess();
		}
	}
}

void SoundModificationProcess()
{
	if(thePlayer != null)
	{
		// Filters are switched on once per lock; the flag swap stops this block from repeating
		// until an unlock completes.
		if(didLockEffects == false && thePlayer.GetComponent<PlayerMovement>().cameraFrozen == true)
		{
			if(reverb == true && GetComponent<AudioReverbFilter>().enabled == false)
			{
				GetComponent<AudioReverbFilter>().enabled = true;
			}
			
			if(highPass == true && GetComponent<AudioHighPassFilter>().enabled == false)
			{
				GetComponent<AudioHighPassFilter>().enabled = true;
			}
			
			if(lowPass == true && GetComponent<AudioLowPassFilter>().enabled == false)
			{
				GetComponent<AudioLowPassFilter>().enabled = true;
			}
			
			didLockEffects = true;
			didUnlockEffects = false;
			startLockEffects = false;
		}
	
		if(didUnlockEffects == false)
		{
			// An unlock happens either for a player without the ability at tracker 0, or for an
			// unfrozen camera at tracker 2. Filters are turned off and the flags swapped only once
			// the cross-fade ratio reaches zero, so this block keeps running each frame until
			// then.
			if((thePlayer.GetComponent<SinglePlayerWrap>().hasAbility == false && thePlayer.GetComponent<PlayerMovement>().firstLockUnlockTracker == 0) ||
			(thePlayer.GetComponent<PlayerMovement>().cameraFrozen == false && thePlayer.GetComponent<PlayerMovement>().firstLockUnlockTracker == 2))
			{
				if(reverb == true && GetComponent<AudioReverbFilter>().enabled == true && thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio <= 0)
				{
					GetComponent<AudioReverbFilter>().enabled = false;
				}
				
				if(highPass == true && GetComponent<AudioHighPassFilter>().enabled == true && thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio <= 0)
				{
					GetComponent<AudioHighPassFilter>().enabled = false;
				}
				
				if(lowPass == true && GetComponent<AudioLowPassFilter>().enabled == true && thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio <= 0)
				{
					GetComponent<AudioLowPassFilter>().enabled = false;
				}
				
				
				if(thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio <= 0)
				{
					didUnlockEffects = true;
					didLockEffects = false;
					startUnlockEffects = false;
				}
			}
		}
		
		
		// The same condition as the unlock, minus the cameraFrozen test, so the parameters also
		// follow the ratio during the lock fade-in. Mathf.Lerp clamps the ratio to 0..1.
		if((thePlayer.GetComponent<SinglePlayerWrap>().hasAbility == false && thePlayer.GetComponent<PlayerMovement>().firstLockUnlockTracker == 0) ||
			(thePlayer.GetComponent<PlayerMovement>().firstLockUnlockTracker == 2))
		{
			if(reverb == true)
			{
				GetComponent<AudioReverbFilter>().dryLevel = Mathf.Lerp(reverbDryLevelStart, reverbDryLevelTarget, thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio);
				GetComponent<AudioReverbFilter>().room = Mathf.Lerp(reverbRoomStart, reverbRoomTarget, thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio);
			}
			
			if(highPass == true)
			{
				GetComponent<AudioHighPassFilter>().cutoffFrequency = Mathf.Lerp(highPassCutoffFrequencyStart, highPassCutoffFrequencyTarget, thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio);
			}
			
			if(lowPass == true)
			{
				GetComponent<AudioLowPassFilter>().cutoffFrequency = Mathf.Lerp(lowPassCutoffFrequencyStart, lowPassCutoffFrequencyTarget, thePlayer.GetComponent<SinglePlayerWrap>().crossFadeTimeRatio);
			}
		}
	}
}

void OnTriggerEnter(Collider other)
{
	if(other.gameObject.tag == "Player" && gameObject.tag == "MovingPlatformSound")
	{
		inMovingPlatformSoundRadius = true;
	}
}

void OnTriggerExit(Collider other)
{
	if(other.gameObject.tag == "Player" && gameObject.tag == "MovingPlatformSound")
	{
		inMovingPlatformSoundRadius = false;
	}
}

void OnLevelWasLoaded()
{
	// Refreshes the player after each level load; if none is found, the old reference is kept.
	if(GameObject.Find("SPPlayer1") != null)
	{
		thePlayer = GameObject.Find("SPPlayer1");
	}
}
}
