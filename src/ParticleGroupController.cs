/*
 * Once at start, pushes a shared emission rate, start lifetime and start speed to every listed
 * particle system. A setting left at zero is skipped, so each system keeps its own value for it.
 */
using UnityEngine;

public class ParticleGroupController : MonoBehaviour {

    public GameObject[] theParticleSystems;

    public float theEmissionRate;
    public float theLifetime;
    public float theSpeed;
	// Use this for initialization
	void Start () {
        for(int a = 0; a < theParticleSystems.Length; a++) {
            // Each value is checked separately, e.g. a lifetime of 2 with speed 0 changes only the
            // lifetime.
            if(theEmissionRate != 0) {
                theParticleSystems[a].GetComponent<ParticleSystem>().emissionRate = theEmissionRate;
            }

            if(theLifetime != 0) {
                theParticleSystems[a].GetComponent<ParticleSystem>().startLifetime = theLifetime;
            }

            if(theSpeed != 0) {
                theParticleSystems[a].GetComponent<ParticleSystem>().startSpeed = theSpeed;
            }
        }
    }
}
