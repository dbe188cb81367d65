/*
 * Plays jump, land and footstep sounds for the player, picking the set from
 * PlayerMovement.currentGroundType on the same object: 0 and 3 use the plain set, 1 grass and 2
 * snow. Jump and land sounds are prefabs instantiated at the player's position. Run sounds are
 * AudioSources chosen at random and started only when none of that set is already playing.
 * CheckGroundTypeStatus enables the run set that matches the ground and disables the other two. A
 * Spring trigger blocks landing sounds for half a second.
 */
using UnityEngine;

public class PlayerSounds : MonoBehaviour {

	public GameObject jumpSound;
	public GameObject landSound;
	public GameObject grassJumpSound;
	public GameObject grassLandSound;
	public GameObject snowJumpSound;
	public GameObject snowLandSound;

	/// <summary>
	/// Set to runSoundTimerBase in Start, whenever the player is airborne, and at the end of each
	/// PlayRunSound call.
	/// </summary>
	public float runSoundTimerBase;
	public float runSoundTimer;
	public AudioSource[] summerRunSounds;
	public int summerRunSoundChoice;
	public AudioSource[] grassRunSounds;
	public int grassRunSoundChoice;
	public AudioSource[] winterRunSounds;
	public int winterRunSoundChoice;

	/// <summary>
	/// Recomputed on each PlayRunSound call, and only for the set that matches the current ground
	/// type.
	/// </summary>
	public bool otherRunSoundIsPlaying;

	/// <summary>
	/// Starts at runSoundTimeBufferBase and is lowered only in the plain-ground branch of
	/// PlayRunSound. It is not reset after that.
	/// </summary>
	public float runSoundTimeBufferBase;
	public float runSoundTimeBuffer;

	/// <summary>
	/// Seconds left during which PlayLandSound does nothing; the Spring trigger sets it to 0.5.
	/// </summary>
	public float delayAllowLandSound;

	void Start()
	{
		runSoundTimer = runSoundTimerBase;
		runSoundTimeBuffer = runSoundTimeBufferBase;
	}

	void FixedUpdate()
	{
		// Counted down per physics step, so it can end slightly below zero, which the <= 0 test in
		// PlayLandSound still accepts.
		if (delayAllowLandSound > 0)
		{
			delayAllowLandSound -= Time.fixedDeltaTime;
		}

		if (GetComponent<PlayerPhysics>().grounded)
		{
			if (GetComponent<PlayerPhysics>().deltaX != 0)
			{
			}
		}
		else
		{
			runSoundTimer = runSoundTimerBase;
		}
	}

	public void SetScreenLock(bool locked)
	{

	}

	public void PlayJumpSound()
	{
		// Ground type 3 shares the plain sound with 0; any value other than 0 to 3 spawns nothing.
		if (GetComponent<PlayerMovement>().currentGroundType == 0 || GetComponent<PlayerMovement>().currentGroundType == 3)
		{
			Instantiate(jumpSound, transform.position, Quaternion.identity);
		}
		else if (GetComponent<PlayerMovement>().currentGroundType == 1)
		{
			Instantiate(grassJumpSound, transform.position, Quaternion.identity);
		}
		else if (GetComponent<PlayerMovement>().currentGroundType == 2)
		{
			Instantiate(snowJumpSound, transform.position, Quaternion.identity);
		}
	}

	public void PlayLandSound()
	{
		if (delayAllowLandSound <= 0)
		{
			if (GetComponent<PlayerMovement>().currentGroundType == 0 || GetComponent<PlayerMovement>().currentGroundType == 3)
			{
                // Only plain ground also waits for PlayerMovement's bufferBeforeAllowLandAnimTimer
                // to reach zero; grass and snow landings skip this check.
                if (GetComponent<PlayerMovement>().bufferBeforeAllowLandAnimTimer <= 0)
                {
                    Instantiate(landSound, transform.position, Quaternion.identity);
                }
			}
			else if (GetComponent<PlayerMovement>().currentGroundType == 1)
			{
				Instantiate(grassLandSound, transform.position, Quaternion.identity);
			}
			else if (GetComponent<PlayerMovement>().currentGroundType == 2)
			{
				Instantiate(snowLandSound, transform.position, Quaternion.identity);
			}
		}
	}

	public void PlayRunSound()
	{

		if (GetComponent<PlayerMovement>().currentGroundType == 0 || GetComponent<PlayerMovement>().currentGroundType == 3)
		{
			otherRunSoundIsPlaying = false;
			// The integer Random.Range excludes its maximum, so 4 sounds give an index from 0 to
			// 3. The array must not be empty.
			summerRunSoundChoice = Random.Range(0, summerRunSounds.Length);
			
			// The random pick is dropped if any sound in the set is still playing, so footsteps in
			// one set never overlap.
			for (int s3 = 0; s3 < summerRunSounds.Length; s3++)
			{
				if (summerRunSounds[s3].isPlaying)
				{
					otherRunSoundIsPlaying = true;
				}
			}
			
			if (!otherRunSoundIsPlaying)
			{
				summerRunSounds[summerRunSoundChoice].GetComponent<AudioSource>().Play();
			}
			else
			{
				// When a footstep is skipped on plain ground, the buffer loses one fixed step.
				runSoundTimeBuffer -= Time.fixedDeltaTime;
			}
		}
		else if (GetComponent<PlayerMovement>().currentGroundType == 1)
		{
			otherRunSoundIsPlaying = false;
			grassRunSoundChoice = Random.Range(0, grassRunSounds.Length);
			
			for (int s4 = 0; s4 < grassRunSounds.Length; s4++)
			{
				if (grassRunSounds[s4].isPlaying)
				{
					otherRunSoundIsPlaying = true;
				}
			}
			
			if (!otherRunSoundIsPlaying)
			{
				grassRunSounds[grassRunSoundChoice].GetComponent<AudioSource>().Play();
			}
		}
		else if (GetComponent<PlayerMovement>().currentGroundType == 2)
		{
			otherRunSoundIsPlaying = false;
			winterRunSoundChoice = Random.Range(0, winterRunSounds.Length);
			
			for (int s5 = 0; s5 < winterRunSounds.Length; s5++)
			{
				if (winterRunSounds[s5].isPlaying)
				{
					otherRunSoundIsPlaying = true;
				}
			}
			
			if (!otherRunSoundIsPlaying)
			{
				winterRunSounds[winterRunSoundChoice].GetComponent<AudioSource>().Play();
			}
		}
		// Reset on every call, whatever the ground type and whether or not a sound started.
		runSoundTimer = runSoundTimerBase;
	}

	/// <summary>
	/// Each run-sound entry needs an ApplySoundModifierOnScreenLock beside its AudioSource. Ground
	/// type 3 matches no branch here, so all enable states stay as they were.
	/// </summary>
	public void CheckGroundTypeStatus()
	{
		if (GetComponent<PlayerMovement>().currentGroundType == 0)
		{
			for (int t = 0; t < summerRunSounds.Length; t++)
			{
				summerRunSounds[t].GetComponent<AudioSource>().enabled = true;
				summerRunSounds[t].GetComponent<ApplySoundModifierOnScreenLock>().enabled = true;
			}
			for (int u = 0; u < grassRunSounds.Length; u++)
			{
				grassRunSounds[u].GetComponent<AudioSource>().enabled = false;
				grassRunSounds[u].GetComponent<ApplySoundModifierOnScreenLock>().enabled = false;
			}
			for (int v = 0; v < winterRunSounds.Length; v++)
			{
				winterRunSounds[v].GetComponent<AudioSource>().enabled = false;
				winterRunSounds[v].GetComponent<ApplySoundModifierOnScreenLock>().enabled = false;
			}

		}
		else if (GetComponent<PlayerMovement>().currentGroundType == 1)
		{
			for (int s = 0; s < summerRunSounds.Length; s++)
			{
				summerRunSounds[s].GetComponent<AudioSource>().enabled = false;
				summerRunSounds[s].GetComponent<ApplySoundModifierOnScreenLock>().enabled = false;
			}
			for (int g = 0; g < grassRunSounds.Length; g++)
			{
				grassRunSounds[g].GetComponent<AudioSource>().enabled = true;
				grassRunSounds[g].GetComponent<ApplySoundModifierOnScreenLock>().enabled = true;
			}
			for (int i = 0; i < winterRunSounds.Length; i++)
			{
				winterRunSounds[i].GetComponent<AudioSource>().enabled = false;
				winterRunSounds[i].GetComponent<ApplySoundModifierOnScreenLock>().enabled = false;
			}
		}
		else if (GetComponent<PlayerMovement>().currentGroundType == 2)
		{
			for (int k = 0; k < summerRunSounds.Length; k++)
			{
				summerRunSounds[k].GetComponent<AudioSource>().enabled = false;
				summerRunSounds[k].GetComponent<ApplySoundModifierOnScreenLock>().enabled = false;
			}
			for (int l = 0; l < grassRunSounds.Length; l++)
			{
				grassRunSounds[l].GetComponent<AudioSource>().enabled = false;
				grassRunSounds[l].GetComponent<ApplySoundModifierOnScreenLock>().enabled = false;
			}
			for (int m = 0; m < winterRunSounds.Length; m++)
			{
				winterRunSounds[m].GetComponent<AudioSource>().enabled = true;
				winterRunSounds[m].GetComponent<ApplySoundModifierOnScreenLock>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Recurses inside a single call, so the whole fade happens at once rather than over frames.
	/// For example, volume 0.2, target 1, speed 2 and a fixed step of 0.02 rise by 0.04 per call,
	/// then snap to 1. Speed must be positive, and the target must be within AudioSource's 0–1
	/// volume range, or the target is never reached.
	/// </summary>
	public void RaiseSoundVolume(AudioSource sound, float volumeTarget, float changeVolumeSpeed)
	{
		if (sound.volume < volumeTarget)
		{
			sound.volume += changeVolumeSpeed * Time.fixedDeltaTime;
			RaiseSoundVolume(sound, volumeTarget, changeVolumeSpeed);
		}
		else
		{
			sound.volume = volumeTarget;
		}
	}
	
	/// <summary>
	/// Mirrors RaiseSoundVolume downward in one call. If the final volume is 0 or below, a playing
	/// source is also stopped.
	/// </summary>
	public void LowerSoundVolume(AudioSource sound, float volumeTarget, float changeVolumeSpeed)
	{
		if (sound.volume > volumeTarget)
		{
			sound.volume -= changeVolumeSpeed * Time.fixedDeltaTime;
			LowerSoundVolume(sound, volumeTarget, changeVolumeSpeed);
		}
		else
		{
			sound.volume = volumeTarget;
			
			if (sound.volume <= 0 && sound.isPlaying)
			{
				sound.Stop();
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Spring")
		{
			delayAllowLandSound = 0.5f;
		}
	}
}
