/*
 * Jolts a Rigidbody by small random x and y steps at random intervals, and snaps it back to its
 * starting position every resetTimerBase seconds. With forPause the timers run in Update,
 * decremented by PauseManager's lastRealTimeSinceStartup. Otherwise they run in FixedUpdate. Only
 * one of the two paths is active for a given forPause setting.
 */
using UnityEngine;

public class TimelapseStutter : MonoBehaviour {

    public Vector3 startPosition;

    public float xMoveAmountMin;
    public float xMoveAmountMax;
    public float yMoveAmountMin;
    public float yMoveAmountMax;

    public float timeUntilStutterMin;
    public float timeUntilStutterMax;
    public float stutterTimer;

    public float resetTimerBase;
    public float resetTimer;

    public bool forPause;
    public GameObject thePauseManager;

    // Use this for initialization
    void Start()
    {
        // The position at Start is the reset target.
        startPosition = transform.position;

        stutterTimer = Random.Range(timeUntilStutterMin, timeUntilStutterMax);
        resetTimer = resetTimerBase;

        if(forPause)
        {
            thePauseManager = GameObject.Find("PauseManager");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(forPause)
        {
            // The per-frame decrement is PauseManager's lastRealTimeSinceStartup value, not
            // Time.deltaTime.
            stutterTimer -= thePauseManager.GetComponent<PauseManager>().lastRealTimeSinceStartup;

            if(stutterTimer <= 0)
            {
                // Steps add to the current position, so they accumulate: two steps of 0.2 in x
                // leave the body 0.4 off start until the reset fires.
                GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + new Vector3(Random.Range(xMoveAmountMin, xMoveAmountMax), Random.Range(yMoveAmountMin, yMoveAmountMax), 0));
                stutterTimer = Random.Range(timeUntilStutterMin, timeUntilStutterMax);

                
            }
            resetTimer -= thePauseManager.GetComponent<PauseManager>().lastRealTimeSinceStartup;
            if(resetTimer <= 0)
            {
                // The reset follows its own fixed period, however many stutters happened in
                // between.
                GetComponent<Rigidbody>().MovePosition(startPosition);
                resetTimer = resetTimerBase;
            }
        }
    }
    void FixedUpdate()
    {
        if(!forPause)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so both timers count
            // in physics steps.
            stutterTimer -= Time.deltaTime;

            if (stutterTimer <= 0)
            {
                GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + new Vector3(Random.Range(xMoveAmountMin, xMoveAmountMax), Random.Range(yMoveAmountMin, yMoveAmountMax), 0));
                stutterTimer = Random.Range(timeUntilStutterMin, timeUntilStutterMax);


            }
            resetTimer -= Time.deltaTime;
            if (resetTimer <= 0)
            {
                GetComponent<Rigidbody>().MovePosition(startPosition);
                resetTimer = resetTimerBase;
            }
        }
    }
}
