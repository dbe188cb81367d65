/*
 * Plays and removes audio at level start after a fixed-step delay, and at level end when
 * ManageAudioLevelEnd is called; sources come either as direct references or as object names
 * looked up in the scene.
 */
using UnityEngine;

public class MusicAndSoundManager : MonoBehaviour
{
	public AudioSource[] audioPlayLevelStart;
	public AudioSource[] audioPlayLevelEnd;

	public AudioSource[] audioStopLevelStart;
	public string[] sAudioStopLevelStart;
	public AudioSource[] audioStopLevelEnd;
	public string[] sAudioStopLevelEnd;

	public float delayBeforeManageAudioLevelStart;
	private bool activatedManageAudioLevelStart;

	//some sounds need to not be destroyed immediantly, such as AMAZEDBRAINTELEPORT02-04.
	public float delayForStopAudioLevelEnd;
	private bool startedDelayForStopAudioLevelEndTimer;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void FixedUpdate()
	{
		// One-shot: the countdown runs to zero, then the level-start work runs once and the flag
		// stops it from repeating.
		if (activatedManageAudioLevelStart == false)
		{
			if (delayBeforeManageAudioLevelStart > 0.0f)
			{
				delayBeforeManageAudioLevelStart -= Time.fixedDeltaTime;
			}
			else
			{
				ManageAudioLevelStart();
				activatedManageAudioLevelStart = true;
			}
		}
	}

	public void ManageAudioLevelStart()
	{
		for (int i = 0; i < audioPlayLevelStart.Length; i++)
		{
			audioPlayLevelStart[i].Play();
		}

		for (int i = 0; i < audioStopLevelStart.Length; i++)
		{
			// Destroying an AudioSource removes only that component, while the name list below
			// destroys whole objects.
			Destroy(audioStopLevelStart[i]);
		}

		for (int i = 0; i < sAudioStopLevelStart.Length; i++)
		{
			Destroy(GameObject.Find(sAudioStopLevelStart[i]));
		}
	}

	public void ManageAudioLevelEnd()
	{
		for (int i = 0; i < audioPlayLevelEnd.Length; i++)
		{
			audioPlayLevelEnd[i].Play();
		}

		if (delayForStopAudioLevelEnd <= 0.0f)
		{
			for (int i = 0; i < audioStopLevelEnd.Length; i++)
			{
				Destroy(audioStopLevelEnd[i]);
			}

			for (int i = 0; i < sAudioStopLevelEnd.Length; i++)
			{
				Destroy(GameObject.Find(sAudioStopLevelEnd[i]));
			}
		}
		else
		{
			// With a positive delay, only the named objects are timed out, through their
			// DestroyAfterXSeconds component, which each one must have; audioStopLevelEnd is left
			// untouched.
			for (int i = 0; i < sAudioStopLevelEnd.Length; i++)
			{
				GameObject.Find(sAudioStopLevelEnd[i]).GetComponent<DestroyAfterXSeconds>().timeUntilDeath = delayForStopAudioLevelEnd;
			}
		}
	}

	public void ManageAudioGainAbility01()
	{
		Destroy(GameObject.Find("lowStatic01"));
	}
}
