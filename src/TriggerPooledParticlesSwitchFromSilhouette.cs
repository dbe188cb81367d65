using UnityEngine;

public class TriggerPooledParticlesSwitchFromSilhouette : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player")
        {
            // The flag is cleared before the pool is built, so the new particles are not
            // silhouette ones.
            other.gameObject.GetComponent<PlayerParticles>().playSilhouetteParticles = false;
            other.gameObject.GetComponent<PlayerParticles>().CreatePooledParticles();
        }
	}
}
