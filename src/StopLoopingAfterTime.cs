/*
 * Counts timeUntilStopLooping down each physics step, then turns off looping on the attached
 * AudioSource so the current clip ends.
 */
using UnityEngine;

public class StopLoopingAfterTime : MonoBehaviour
{

    public float timeUntilStopLooping;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (timeUntilStopLooping > 0)
        {
            timeUntilStopLooping -= Time.fixedDeltaTime;
        }
        else
        {
            GetComponent<AudioSource>().loop = false;
        }
    }
}
