/*
 * On player entry, turns on summer night particles, or turns off silhouette particles when turnOff
 * is set, on the player's PlayerParticles. summerNightParticles takes priority and ignores
 * turnOff, and this code never turns silhouettes on.
 */
using UnityEngine;

public class ToggleSilhouetteParticles : MonoBehaviour {

    public bool turnOff;
    public bool summerNightParticles;

	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if(!summerNightParticles)
            {
                if (turnOff)
                {
                    other.gameObject.GetComponent<PlayerParticles>().playSilhouetteParticles = false;
                }
            }
            else
            {
                other.gameObject.GetComponent<PlayerParticles>().playSummerNightParticles = true;
            }
        }
    }
}
