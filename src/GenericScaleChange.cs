using UnityEngine;

/// <summary>
/// After a delay, grows localScale by scaleChangeSpeed per second, either forever or for
/// stopScaleChangeTime seconds.
/// </summary>
public class GenericScaleChange : MonoBehaviour {

    //This script is for when the object has to do ONE TASK AFTER ANOTHER
    public Vector3 scaleChangeSpeed;
    public float delayBeforeScaleChange;
    public float stopScaleChangeTime;
    public bool scaleChangeForever;
    // Use this for initialization
    void Start()
    {


    }


    void FixedUpdate()
    {
        if (delayBeforeScaleChange > 0f)
        {
            delayBeforeScaleChange -= Time.fixedDeltaTime;
        }
        else
        {
            //move no matter what
            if (scaleChangeForever == true)
            {
                // Example: speed (1,1,0) over 2 s adds 2 to x and y. A negative speed can push the
                // scale past zero into a mirrored scale.
                transform.localScale += scaleChangeSpeed * Time.fixedDeltaTime;
            }
            else if(stopScaleChangeTime > 0f)
            {
                transform.localScale += scaleChangeSpeed * Time.fixedDeltaTime;
                // The last step can overshoot by up to one fixed step, because the remaining time
                // is checked before it is subtracted.
                stopScaleChangeTime -= Time.fixedDeltaTime;
            }
        }
    }
}
