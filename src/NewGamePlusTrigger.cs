/*
 * When a Player-tagged collider enters, turns on MoveTextureWithPlayer on whichever of three named
 * track-plane clones exist in the scene.
 */
using UnityEngine;

public class NewGamePlusTrigger : MonoBehaviour
{

    // Use this for initialization
    void Start()

    {



    }
    private void OnTriggerEnter(Collider other)

    {

        if (other.gameObject.tag == "Player")
        {

            // Each clone is looked up on its own, so a missing one is skipped without stopping the
            // others; nothing here turns the component back off.
            if (GameObject.Find("WrapTrackPlane(Clone)") != null)

            {

                GameObject.Find("WrapTrackPlane(Clone)").GetComponent<MoveTextureWithPlayer>().enabled = true;

            }

            if (GameObject.Find("WrapTrackPlaneSplit1(Clone)") != null)

            {

                GameObject.Find("WrapTrackPlaneSplit1(Clone)").GetComponent<MoveTextureWithPlayer>().enabled = true;

            }

            if (GameObject.Find("WrapTrackPlaneSplit2(Clone)") != null)

            {

                GameObject.Find("WrapTrackPlaneSplit2(Clone)").GetComponent<MoveTextureWithPlayer>().enabled = true;

            }

        }

    }

}
