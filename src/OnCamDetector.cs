/*
 * Tracks whether ground pieces, death triggers and split-screen teleport cameras overlap this
 * detector's trigger volume, and switches their layer or tag between on-camera and off-camera
 * values. Each target keeps a count, numOnCamDetectorsCurrentlyColliding, plus one flag per
 * detector ID, so two detectors with uniqueID 1 and 2 can overlap the same object without counting
 * twice. OnTriggerEnter raises the count and sets the on-camera value. OnTriggerExit lowers it and
 * sets the off-camera value only when the count reaches zero. Both handlers read thePlayer, so
 * Start must have found it first.
 */
using UnityEngine;

public class OnCamDetector : MonoBehaviour
{

    /// <summary>
    /// When true, the enter handler does nothing at all. The exit handler still processes teleport
    /// cameras.
    /// </summary>
    public bool dontEffectGroundCollision;

    public int fgbgNumber;

    /// <summary>
    /// Selects which per-target flag this detector owns. Only 1 and 2 are counted; any other value
    /// still sets the on-camera layer or tag on enter, but never changes the count.
    /// </summary>
    public int uniqueID;

    public GameObject thePlayer;

    // Use this for initialization
    void Start()

    {

        // Found by object name. If it is not found, this stays null and the split-screen checks in
        // both handlers would throw.
        thePlayer = GameObject.Find("SPPlayer1");

    }
    private void OnTriggerEnter(Collider other)

    {

        if (!dontEffectGroundCollision)
        {

            // Only ground pieces that opt in through turnsOffCollisionWhenOffScreen are handled;
            // other Ground-tagged objects are ignored.
            if (other.gameObject.tag == "Ground" && other.gameObject.GetComponent<GroundEdgeControl>() != null && other.gameObject.GetComponent<GroundEdgeControl>().turnsOffCollisionWhenOffScreen)

            {

                // Layer 10 is set on every entry, even when the count below is already at 2 or
                // this ID is already counted.
                other.gameObject.layer = 10;

                // The cap of 2 matches the two detector IDs, and the per-ID flag stops a repeated
                // enter from adding again. Example: detector 1 enters, giving count 1 and flag 1
                // true; detector 2 enters, giving count 2; detector 1 entering again changes
                // nothing.
                if (other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding < 2)

                {

                    if (uniqueID == 1)

                    {

                        if (!other.gameObject.GetComponent<GroundEdgeControl>().uniqueID01Colliding)

                        {

                            other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding += 1;

                            other.gameObject.GetComponent<GroundEdgeControl>().uniqueID01Colliding = true;

                        }

                    }

                    else if (uniqueID == 2)

                    {

                        if (!other.gameObject.GetComponent<GroundEdgeControl>().uniqueID02Colliding)

                        {

                            other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding += 1;

                            other.gameObject.GetComponent<GroundEdgeControl>().uniqueID02Colliding = true;

                        }

                    }

                }

            }

            // Both tags are accepted because the exit handler may have already retagged this
            // object DeathOffScreen; entry restores it to Death.
            if (other.gameObject.tag == "Death" || other.gameObject.tag == "DeathOffScreen")

            {

                if (other.gameObject.GetComponent<DeathTrigger>() != null && other.gameObject.GetComponent<DeathTrigger>().turnsOffCollisionWhenOffScreen)

                {

                    other.gameObject.tag = "Death";

                    // Uses the same capped, per-ID counting as the ground case above.
                    if (other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding < 2)

                    {

                        if (uniqueID == 1)

                        {

                            if (!other.gameObject.GetComponent<DeathTrigger>().uniqueID01Colliding)

                            {

                                other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding += 1;

                                other.gameObject.GetComponent<DeathTrigger>().uniqueID01Colliding = true;

                            }

                        }

                        else if (uniqueID == 2)

                        {

                            if (!other.gameObject.GetComponent<DeathTrigger>().uniqueID02Colliding)

                            {

                                other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding += 1;

                                other.gameObject.GetComponent<DeathTrigger>().uniqueID02Colliding = true;

                            }

                        }

                    }

                }

            }

            // Teleport cameras are tracked only in split-screen mode, which is read from the
            // player's SinglePlayerWrap on every enter.
            if (thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen)

            {

                if (other.gameObject.tag == "TeleportCameraSplitScreen" || other.gameObject.tag == "TeleportCameraSplitScreenOffCamera")

                {

                    if (other.gameObject.GetComponent<TeleportCamera>() != null)

                    {

                        // This tag is the on-camera state, and TeleportCameraSplitScreenOffCamera
                        // is its off-camera counterpart.
                        other.gameObject.tag = "TeleportCameraSplitScreen";

                        if (other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding < 2)

                        {

                            if (uniqueID == 1)

                            {

                                if (!other.gameObject.GetComponent<TeleportCamera>().uniqueID01Colliding)

                                {

                                    other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding += 1;

                                    other.gameObject.GetComponent<TeleportCamera>().uniqueID01Colliding = true;

                                }

                            }

                            else if (uniqueID == 2)

                            {

                                if (!other.gameObject.GetComponent<TeleportCamera>().uniqueID02Colliding)

                                {

                                    other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding += 1;

                                    other.gameObject.GetComponent<TeleportCamera>().uniqueID02Colliding = true;

                                }

                            }

                        }

                    }

                }

            }

        }

    }
    /// <summary>
    /// Undoes, for the same three kinds of target, the count and flag that this detector set in
    /// OnTriggerEnter.
    /// </summary>
    private void OnTriggerExit(Collider other)

    {

        if (!dontEffectGroundCollision)
        {

            if (other.gameObject.tag == "Ground" && other.GetComponent<GroundEdgeControl>() != null && other.GetComponent<GroundEdgeControl>().turnsOffCollisionWhenOffScreen)

            {

                // The count is decremented only when it is positive and this detector's flag is
                // set. An exit without a matching counted enter leaves it untouched, and this
                // handler never takes it below zero.
                if (other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding > 0)

                {

                    if (uniqueID == 1)

                    {

                        if (other.gameObject.GetComponent<GroundEdgeControl>().uniqueID01Colliding)

                        {

                            other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding -= 1;

                            other.gameObject.GetComponent<GroundEdgeControl>().uniqueID01Colliding = false;

                        }

                    }

                    else if (uniqueID == 2)

                    {

                        if (other.gameObject.GetComponent<GroundEdgeControl>().uniqueID02Colliding)

                        {

                            other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding -= 1;

                            other.gameObject.GetComponent<GroundEdgeControl>().uniqueID02Colliding = false;

                        }

                    }

                    // Layer 30 is set only once no counted detector remains. Example: at count 2,
                    // detector 1 leaving gives 1 and the layer stays 10; detector 2 leaving then
                    // gives 0 and the layer becomes 30.
                    if (other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding <= 0)

                    {

                        other.gameObject.layer = 30;

                    }

                }

                else if (other.gameObject.GetComponent<GroundEdgeControl>().numOnCamDetectorsCurrentlyColliding <= 0)

                {

                    // An object whose count is already zero is still moved to layer 30 on exit.
                    // This covers, for example, an object entered only by a detector whose ID is
                    // not 1 or 2.
                    other.gameObject.layer = 30;

                }

            }

            // Death triggers use the same scheme, but their off-screen state is the DeathOffScreen
            // tag rather than a layer change.
            if (other.gameObject.tag == "Death" || other.gameObject.tag == "DeathOffScreen")

            {

                if (other.GetComponent<DeathTrigger>() != null && other.GetComponent<DeathTrigger>().turnsOffCollisionWhenOffScreen)

                {

                    if (other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding > 0)

                    {

                        if (uniqueID == 1)

                        {

                            if (other.gameObject.GetComponent<DeathTrigger>().uniqueID01Colliding)

                            {

                                other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding -= 1;

                                other.gameObject.GetComponent<DeathTrigger>().uniqueID01Colliding = false;

                            }

                        }

                        else if (uniqueID == 2)

                        {

                            if (other.gameObject.GetComponent<DeathTrigger>().uniqueID02Colliding)

                            {

                                other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding -= 1;

                                other.gameObject.GetComponent<DeathTrigger>().uniqueID02Colliding = false;

                            }

                        }

                        // When the count reaches zero, the tag becomes DeathOffScreen, which the
                        // enter handler also accepts so the tag can be switched back.
                        if (other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding <= 0)

                        {

                            other.gameObject.tag = "DeathOffScreen";

                        }

                    }

                    else if (other.gameObject.GetComponent<DeathTrigger>().numOnCamDetectorsCurrentlyColliding <= 0)

                    {

                        other.gameObject.tag = "DeathOffScreen";

                    }

                }

            }

        }

        // This check sits outside the dontEffectGroundCollision test, unlike in the enter handler,
        // so teleport cameras are still released on exit by a detector that has that flag set.
        if (thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen)

        {

            if (other.gameObject.tag == "TeleportCameraSplitScreen" || other.gameObject.tag == "TeleportCameraSplitScreenOffCamera")

            {

                if (other.gameObject.GetComponent<TeleportCamera>() != null)

                {

                    if (other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding > 0)

                    {

                        if (uniqueID == 1)

                        {

                            if (other.gameObject.GetComponent<TeleportCamera>().uniqueID01Colliding)

                            {

                                other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding -= 1;

                                other.gameObject.GetComponent<TeleportCamera>().uniqueID01Colliding = false;

                            }

                        }

                        else if (uniqueID == 2)

                        {

                            if (other.gameObject.GetComponent<TeleportCamera>().uniqueID02Colliding)

                            {

                                other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding -= 1;

                                other.gameObject.GetComponent<TeleportCamera>().uniqueID02Colliding = false;

                            }

                        }

                        // With no counted detector left, the object is retagged with the
                        // off-camera tag, which the enter handler also accepts.
                        if (other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding <= 0)

                        {

                            other.gameObject.tag = "TeleportCameraSplitScreenOffCamera";

                        }

                    }

                    else if (other.gameObject.GetComponent<TeleportCamera>().numOnCamDetectorsCurrentlyColliding <= 0)

                    {

                        // A zero count on exit gives the off-camera tag whichever detector ID is
                        // leaving.
                        other.gameObject.tag = "TeleportCameraSplitScreenOffCamera";

                    }

                }

            }

        }

    }

}
