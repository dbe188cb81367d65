/*
 * Shows a still image that uses material char01 when the player's CharacterSwapController reports
 * isChar02 and char02 otherwise, picked once on the first physics step. It fades in while
 * PlayerMovement reports cameraFrozen and fades out otherwise. While fully hidden it follows the
 * player's X and Z at startY, or half a unit lower in the isChar02 case, so it reappears beside
 * the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterStillEnding : MonoBehaviour {

	public Material char01;
	public Material char02;
	public GameObject thePlayer;
	public float startY;

	public float fadeSpeed;
	public float theAlpha;
	public bool choseCharacter;

	// Use this for initialization
	void Start () {
		if(GameObject.Find ("SPPlayer1") != null){
			thePlayer = GameObject.Find ("SPPlayer1");
		}

		// Starts the material at the inspector alpha so the first frame matches theAlpha.
		GetComponent<Renderer> ().material.color = new Color (1, 1, 1, theAlpha);
	}
	
	void FixedUpdate () {
		if (choseCharacter == false) {
			if (thePlayer.GetComponent<CharacterSwapController> ().isChar02 == true) {
				GetComponent<Renderer> ().material = char01;
				transform.localScale = new Vector3 (-0.15f, thePlayer.transform.localScale.y, 0.3f);
			} else {
				GetComponent<Renderer> ().material = char02;
				transform.localScale = new Vector3 (-0.21f, thePlayer.transform.localScale.y, 0.42f);
			}
			choseCharacter = true;
		}

		if(thePlayer.GetComponent<PlayerMovement>().cameraFrozen == true){
			// Alpha is kept in 0..1; the step that crosses a bound may overshoot, and the next
			// step snaps it back.
			if(theAlpha < 1){
				theAlpha += fadeSpeed * Time.fixedDeltaTime;
			} else {
				theAlpha = 1;
			}
		} else {
			if(theAlpha > 0){
				theAlpha -= fadeSpeed * Time.fixedDeltaTime;
			} else {
				theAlpha = 0;
				if (thePlayer.GetComponent<CharacterSwapController> ().isChar02 == true) {
					transform.position = new Vector3(thePlayer.transform.position.x, startY - .5f, thePlayer.transform.position.z);
				} else {
					transform.position = new Vector3(thePlayer.transform.position.x, startY, thePlayer.transform.position.z);
				}
			}
		}

		GetComponent<Renderer> ().material.color = new Color (1, 1, 1, theAlpha);
	}
}
