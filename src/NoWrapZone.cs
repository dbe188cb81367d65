/*
 * Detaches two colour bar holders from the zone at start so the zone's transform no longer moves
 * them. While the object named "OnCamDetector" overlaps the trigger, the player's PlayerParticles
 * seek this zone; on exit, seeking is turned off and the target cleared.
 */
using UnityEngine;

public class NoWrapZone : MonoBehaviour {

    public int collectiblesRequired;
    public int combinedCollectibles;

    public GameObject colorBar01;
    public GameObject colorBar02;
    public GameObject colorBar03;

    public GameObject colorBarHolder01;
    public GameObject colorBarHolder02;

    public bool hasBeenOnScreen;

    public GameObject thePlayer;

    public bool noScreenEffects;


    // Use this for initialization
    void Start () {
        // Setting the parent to null keeps the world position and makes these holders root
        // objects.
        colorBarHolder01.transform.parent = null;
        colorBarHolder02.transform.parent = null;

        thePlayer = GameObject.Find("SPPlayer1");
    }
	
	void OnTriggerEnter(Collider other) {
        if(other.gameObject.name == "OnCamDetector") {
            hasBeenOnScreen = true;

            GameObject.Find("SPPlayer1").GetComponent<PlayerParticles>().trailSeekingMode = true;
            GameObject.Find("SPPlayer1").GetComponent<PlayerParticles>().noWrapZoneToSeek = this.gameObject;
        }
    }

    void OnTriggerExit(Collider other) {
        if(other.gameObject.name == "OnCamDetector") {
            hasBeenOnScreen = false;

            GameObject.Find("SPPlayer1").GetComponent<PlayerParticles>().trailSeekingMode = false;
            GameObject.Find("SPPlayer1").GetComponent<PlayerParticles>().noWrapZoneToSeek = null;
        }
    }
}
