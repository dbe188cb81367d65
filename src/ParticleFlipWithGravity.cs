/*
 * Keeps a reference to the player and, at start, copies the attached particle system's start speed
 * into theParticleSpeed.
 */
using UnityEngine;

public class ParticleFlipWithGravity : MonoBehaviour {

    public float theParticleSpeed;
    public GameObject thePlayer;
    public Particle[] theParticles;
    
	// Use this for initialization
	void Start () {
        theParticleSpeed = gameObject.GetComponent<ParticleSystem>().startSpeed;
    }
	
	// Update is called once per frame
	void Update () {
        if(thePlayer.GetComponent<SinglePlayerWrap>().wrapFlipsGravity == true && thePlayer.GetComponent<PlayerMovement>().gravityInverted == true) {
            
        } else {
            
        }
    }
}
