/*
 * Starts movement on other objects after a player enters this trigger: entering or staying sets
 * startDelayTimer, Update counts delay down to zero, and then it fires objectToTrigger or the
 * objectsToTrigger array once, guarded by triggerDone. ResetOnRespawn restores the delay and the
 * flags so the sequence can run again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveTrigger : MonoBehaviour
{
	public string uniqueIdentifier;
	public GameObject objectToTrigger;
	public GameObject[] objectsToTrigger;
	public string sObjectToTrigger;
	public float delay;
	/// <summary>
	/// Delay as configured, kept in Start; ResetOnRespawn copies it back after the countdown has
	/// used up delay.
	/// </summary>
	private float initialDelay;
	public bool startDelayTimer;
	public bool delayDone;
	public bool triggerDone;
	public bool onlyTriggerOnGrounded;
	public bool onlyTriggerOnScreenUnlocked;

	public AnimationClip theAnimation;

	// Use this for initialization
	void Start()
	{
		initialDelay = delay;
	}

	// Update is called once per frame
	void Update()
	{
		if (startDelayTimer == true)
		{
			if (delay > 0.0f)
			{
				delay -= Time.deltaTime;
			}
			else
			{
				delayDone = true;
			}
		}

		if (delayDone == true)
		{
			// A single object gets GenericMove before LerpMove, and because triggerDone is set
			// here, the array below is skipped whenever objectToTrigger is assigned.
			if (objectToTrigger != null && triggerDone == false) //if triggering another object with a movement script.
			{
				if (objectToTrigger.GetComponent<GenericMove>() != null)
				{
					objectToTrigger.GetComponent<GenericMove>().startMoving = true;
				}
				else if (objectToTrigger.GetComponent<LerpMove>() != null)
				{
					objectToTrigger.GetComponent<LerpMove>().StartMoving();
				}
				triggerDone = true;
			}

			if (objectsToTrigger.Length > 0 && triggerDone == false)
			{
				for (int i = 0; i < objectsToTrigger.Length; i++)
				{
					if (objectsToTrigger[i] != null)
					{
						if (objectsToTrigger[i].GetComponent<LerpMove>() != null)
						{
							objectsToTrigger[i].GetComponent<LerpMove>().StartMoving();
						}
					}
				}
				triggerDone = true;
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			//the button wasn't already pressed.
			if (startDelayTimer == false)
			{
				if (onlyTriggerOnGrounded == true)
				{
					if (other.gameObject.GetComponent<PlayerPhysics>().grounded == true)
					{
						startDelayTimer = true;
					}
				}
				else if (onlyTriggerOnScreenUnlocked == true)
				{
					//this should be done in the onTriggerStay method.
				}
				else
				{
					startDelayTimer = true;
				}
			}

			// Runs on every player entry, not only the first; the named object must exist and have
			// an Animator, whose MoveTorusCam bool is set.
			if (sObjectToTrigger != string.Empty)
			{
				GameObject objectTrigg = GameObject.Find(sObjectToTrigger);
				if (objectTrigg.GetComponent<LerpMove>() != null)
				{
					objectTrigg.GetComponent<LerpMove>().StartMoving();
				}
				Animator animatorOuter = objectTrigg.GetComponent<Animator>();
				animatorOuter.SetBool("MoveTorusCam", true);
			}

			
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			if (startDelayTimer == false)
			{
				if (onlyTriggerOnGrounded == true)
				{
					if (other.gameObject.GetComponent<PlayerPhysics>().grounded == true)
					{
						startDelayTimer = true;
					}
				}
				// Checked on each physics step while the player stays inside, so a grounded or
				// camera-unfrozen state reached after entry still starts the timer.
				if (onlyTriggerOnScreenUnlocked == true)
				{
					if (other.gameObject.GetComponent<PlayerMovement>().cameraFrozen == false)
					{
						startDelayTimer = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Restores the configured delay so the trigger waits again after a respawn.
	/// </summary>
	public void ResetOnRespawn()
	{
		delay = initialDelay;
		startDelayTimer = false;
		delayDone = false;
		triggerDone = false;
	}
}
