/*
 * Moves the rigidbody at moveSpeed and negates that velocity every moveTimerBase seconds,
 * optionally mirroring its x scale, so it travels back and forth over the same span.
 */
using UnityEngine;

public class MoveBackAndForth : MonoBehaviour
{
    public Vector3 moveSpeedBase;
    public Vector3 moveSpeed;
    public float moveTimerBase;
    public float moveTimer;

    public bool flipBasedOnMoveDir;

    // Use this for initialization
    void Start()
    {
        moveTimer = moveTimerBase;
        moveSpeed = moveSpeedBase;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the timer and the movement
        // use the same interval.
        moveTimer -= Time.deltaTime;
        if (moveTimer <= 0.0f)
        {
            moveSpeed = moveSpeed * -1;
            
            if (flipBasedOnMoveDir == true)
            {
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
            }

            moveTimer = moveTimerBase;
        }

        GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + moveSpeed * Time.deltaTime);
    }
}
