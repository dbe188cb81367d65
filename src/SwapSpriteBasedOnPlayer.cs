/*
 * Each frame, swaps this object's material to match the character chosen by isChar02 on the
 * player's CharacterSwapController. With changeScaleBasedOnCharacter set, the object detaches from
 * a parent whose LerpMove has not started moving and remembers that parent. It then resizes to a
 * width and depth set per character while copying the player's height. On the next frame it
 * reattaches to the remembered parent at a height set per character.
 */
using UnityEngine;

public class SwapSpriteBasedOnPlayer : MonoBehaviour
{

    public Material character1;
    public Material character2;
    public GameObject thePlayer;

    public bool changeScaleBasedOnCharacter;

    public GameObject theGroundToComeBackTo;

    // Use this for initialization
    void Start()
    {
        // Start always overwrites the inspector value with the object named SPPlayer1.
        thePlayer = GameObject.Find("SPPlayer1");
    }

    // Update is called once per frame
    void Update()
    {
        // isChar02 false selects character2 at 0.21 by 0.42; true selects character1 at 0.15 by
        // 0.3.
        if (!thePlayer.GetComponent<CharacterSwapController>().isChar02)
        {
            gameObject.GetComponent<Renderer>().material = character2;

            if (changeScaleBasedOnCharacter)
            {

                if (transform.parent!=null)
                {
                    // Detaching here and reattaching on the following frame means the object
                    // alternates between the two states each frame while the parent's LerpMove is
                    // not moving.
                    if ((transform.parent.gameObject.GetComponent<LerpMove>() != null) && (transform.parent.gameObject.GetComponent<LerpMove>().startMoving == false))
                    {
                        theGroundToComeBackTo = transform.parent.gameObject;
                        transform.parent = null;
                        transform.localScale = new Vector3(.21f, thePlayer.transform.localScale.y, .42f);
                    }
                }
                else
                {
                    // theGroundToComeBackTo must already be set; assigning the parent keeps the
                    // world position, and then only the local height is forced to 1.6.
                    transform.parent = theGroundToComeBackTo.transform;
                    transform.localPosition = new Vector3(transform.localPosition.x, 1.6f, transform.localPosition.z);
                }
            }
        }
        else
        {
            gameObject.GetComponent<Renderer>().material = character1;

            if (changeScaleBasedOnCharacter)
            {
                if (transform.parent!=null)
                {
                    if ((transform.parent.gameObject.GetComponent<LerpMove>() != null) && (transform.parent.gameObject.GetComponent<LerpMove>().startMoving == false))
                    {
                        theGroundToComeBackTo = transform.parent.gameObject;
                        transform.parent = null;
                        transform.localScale = new Vector3(.15f, thePlayer.transform.localScale.y, .3f);
                    }
                }
                else
                {
                    transform.parent = theGroundToComeBackTo.transform;
                    transform.localPosition = new Vector3(transform.localPosition.x, 1.5f, transform.localPosition.z);
                }
            }
        }
    }
}
