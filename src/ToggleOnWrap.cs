/*
 * Switches a tile's colliders, or a death trigger, on and off with each wrap, based on whether the
 * player's wrapToggleTracker is even or odd. Type 0 objects are active on odd counts and type 1 on
 * even counts, so the two types alternate. Each frame it also swaps the GroundVisuals material to
 * match.
 */
using UnityEngine;
using InControl;

public class ToggleOnWrap : MonoBehaviour
{

    public bool toggleStatus;
    /// <summary>
    /// Expected to be 0 or 1; any other value leaves toggleStatus at its default.
    /// </summary>
    public int toggleType;
    public bool groundTile;
    public bool deathTrigger;
    public GameObject thePlayer;

    void Start()
    {
        thePlayer = GameObject.Find("SPPlayer1");

        // The starting status matches an even tracker count.
        if (toggleType == 0)
        {
            toggleStatus = false;
        }
        else if (toggleType == 1)
        {
            toggleStatus = true;
        }
    }

    void Update()
    {
        
            // In C#, % keeps the sign of the left operand, so a negative tracker can give -1; then
            // neither branch runs and the status keeps its last value.
            if (thePlayer.GetComponent<SinglePlayerWrap>().wrapToggleTracker % 2 == 0)
            {
                
                if (toggleType == 0)
                {
                    toggleStatus = false;
                }
                else if (toggleType == 1)
                {
                    toggleStatus = true;
                }
            }
            else if (thePlayer.GetComponent<SinglePlayerWrap>().wrapToggleTracker % 2 == 1)
            {

                if (toggleType == 0)
                {
                    toggleStatus = true;
                }
                else if (toggleType == 1)
                {
                    toggleStatus = false;
                }
            }
        

        

        if (groundTile)
        {
            if (toggleStatus == false)
            {
                // Every BoxCollider on the object follows the status, so an inactive tile has no
                // collision.
                foreach (BoxCollider i in gameObject.GetComponents<BoxCollider>())
                {
                    i.enabled = false;
                }
            }
            else if (toggleStatus == true)
            {
                foreach (BoxCollider i in gameObject.GetComponents<BoxCollider>())
                {
                    i.enabled = true;
                }
            }
        }
        else if (deathTrigger)
        {
            if (toggleStatus == false)
            {
                // Death triggers switch both the collider and the renderer of the
                // DeathTriggerVisuals child, so an inactive trigger is neither shown nor
                // collidable.
                transform.Find("DeathTriggerVisuals").GetComponent<BoxCollider>().enabled = false;
                transform.Find("DeathTriggerVisuals").GetComponent<Renderer>().enabled = false;
            }
            else if (toggleStatus == true)
            {
                transform.Find("DeathTriggerVisuals").GetComponent<BoxCollider>().enabled = true;
                transform.Find("DeathTriggerVisuals").GetComponent<Renderer>().enabled = true;
            }

        }

        // For types 0 and 1, this step needs a GroundVisuals child and a GroundEdgeControl on the
        // same object. Type 0 uses the 01 materials and type 1 the 02 materials: the ground
        // material when active, the clear one when inactive.
        if (GetComponent<ToggleOnWrap>() != null)
        {
            if (GetComponent<ToggleOnWrap>().toggleType == 0)
            {
                if (GetComponent<ToggleOnWrap>().toggleStatus)
                {
                    gameObject.transform.Find("GroundVisuals").GetComponent<Renderer>().material = GetComponent<GroundEdgeControl>().groundToggleOnWrap01;

                }
                else
                {
                    gameObject.transform.Find("GroundVisuals").GetComponent<Renderer>().material = GetComponent<GroundEdgeControl>().clearToggleOnWrap01;


                }
            }
            else if (GetComponent<ToggleOnWrap>().toggleType == 1)
            {
                if (GetComponent<ToggleOnWrap>().toggleStatus)
                {
                    gameObject.transform.Find("GroundVisuals").GetComponent<Renderer>().material = GetComponent<GroundEdgeControl>().groundToggleOnWrap02;

                }
                else
                {
                    gameObject.transform.Find("GroundVisuals").GetComponent<Renderer>().material = GetComponent<GroundEdgeControl>().clearToggleOnWrap02;


                }

            }

        }
    }
}
