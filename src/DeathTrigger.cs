/*
 * Sets up the edge particle effects of a death trigger in Start. It finds eight child particle
 * objects, two per side, shows the renderers for the sides whose flags are set, and destroys the
 * pairs for the sides that are off. With disableParticles set, the children are not looked up at
 * all and the public fields keep whatever was assigned in the inspector.
 */
using UnityEngine;

public class DeathTrigger : MonoBehaviour {

	public bool topParticles;
	public bool bottomParticles;
	public bool leftParticles;
	public bool rightParticles;
	public GameObject theTopParticle01;
	public GameObject theTopParticle02;
	public GameObject theBottomParticle01;
	public GameObject theBottomParticle02;
	public GameObject theLeftParticle01;
	public GameObject theLeftParticle02;
	public GameObject theRightParticle01;
	public GameObject theRightParticle02;
	public bool disableParticles;
	public bool turnsOffCollisionWhenOffScreen;

	public int numOnCamDetectorsCurrentlyColliding;
	PlayerMovement thePlayerMovement;
	private SinglePlayerWrap theSinglePlayerWrap;

	public bool uniqueID01Colliding;
	public bool uniqueID02Colliding;

	// Use this for initialization
	void Start () {
		// Every child from ParticleTop01 through ParticleRight02 must exist, because each Find
		// result is dereferenced at once.
		if (disableParticles == false) {
			theTopParticle01 = transform.Find ("ParticleTop01").gameObject;
			theTopParticle02 = transform.Find ("ParticleTop02").gameObject;
			theBottomParticle01 = transform.Find ("ParticleBottom01").gameObject;
			theBottomParticle02 = transform.Find ("ParticleBottom02").gameObject;
			theLeftParticle01 = transform.Find ("ParticleLeft01").gameObject;
			theLeftParticle02 = transform.Find ("ParticleLeft02").gameObject;
			theRightParticle01 = transform.Find ("ParticleRight01").gameObject;
			theRightParticle02 = transform.Find ("ParticleRight02").gameObject;
			// Renderer visibility follows the side flags even for children destroyed just below,
			// since Destroy only takes effect at the end of the frame.
			theTopParticle01.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = topParticles;
			theTopParticle02.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = topParticles;
			theBottomParticle01.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = bottomParticles;
			theBottomParticle02.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = bottomParticles;
			theLeftParticle01.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = leftParticles;
			theLeftParticle02.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = leftParticles;
			theRightParticle01.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = rightParticles;
			theRightParticle02.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().enabled = rightParticles;

			// Because children are destroyed by side flag, a trigger with every side off keeps no
			// particle children.
			if (topParticles == false) {
				Destroy (theTopParticle01);
				Destroy (theTopParticle02);
			}
			if (rightParticles == false) {
				Destroy (theRightParticle01);
				Destroy (theRightParticle02);
			}
			if (topParticles == false) {
				Destroy (theTopParticle01);
				Destroy (theTopParticle02);
			}
			if (bottomParticles == false) {
				Destroy (theBottomParticle01);
				Destroy (theBottomParticle02);
			}
			if (leftParticles == false) {
				Destroy (theLeftParticle01);
				Destroy (theLeftParticle02);
			}
		}
	}

	void DetectIfInCam(){
	}
}
