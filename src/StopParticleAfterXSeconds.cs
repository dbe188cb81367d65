/*
 * Stops the attached particle system after a countdown of timeBeforeStopBase, which ResetTimer
 * re-arms.
 */
using UnityEngine;

public class StopParticleAfterXSeconds : MonoBehaviour
{
    public float timeBeforeStopBase;
    public float timeBeforeStop;
    public bool startTimer;
    public bool stopped;


    // Use this for initialization
    void Start()
    {
        ResetTimer();
    }


    // Update is called once per frame
    void Update()
    {
        if (startTimer)
        {
            if (timeBeforeStop > 0)
            {
                // Each rendered frame subtracts the fixed timestep; with a step of 0.02 at 100
                // fps, a timer of 2 ends after 1 second.
                timeBeforeStop -= Time.fixedDeltaTime;
            }
            else
            {
                GetComponent<ParticleSystem>().Stop();
                stopped = true;
                startTimer = false;
            }
        }
    }

    public void ResetTimer()
    {
        timeBeforeStop = timeBeforeStopBase;
        startTimer = true;
        stopped = false;
    }

}
