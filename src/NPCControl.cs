/*
 * Turns this object to face the player each frame by setting the sign of its x scale from the x
 * scale captured in Start.
 */
using UnityEngine;

public class NPCControl : MonoBehaviour
{

    public GameObject thePlayer;

    public float theInitialXScale;

    // Use this for initialization
    void Start()

    {

        thePlayer = GameObject.Find("SPPlayer1");

        theInitialXScale = transform.localScale.x;

    }
    // Update is called once per frame
    void Update()

    {

        // Example: a starting x scale of 2 gives 2 when the player is to the right, and -2 when
        // the player is to the left or level.
        if (thePlayer.transform.position.x > gameObject.transform.position.x)

        {

            transform.localScale = new Vector3(theInitialXScale, transform.localScale.y, transform.localScale.z);

        }

        else

        {

            transform.localScale = new Vector3(theInitialXScale * -1, transform.localScale.y, transform.localScale.z);

        }

    }

}
