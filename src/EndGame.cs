/*
 * Ends the game after a countdown by quitting or by reloading the first scene, and can spawn a TV
 * turn-off effect in front of the camera. Start records a win once the final level has been
 * reached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour {
	
	// simple. makes the game end when accessed.
	public bool restartGame;	// will restart game instead of quitting.
	
	public float delay;	// time until effect triggers & ends the game.
	
	public bool doTVTurnOffAnimation;
	public float tvTurnOffAnimationDelay;
	
	public bool spawnedTVTurnOffAnimation;
	
	public GameObject theTurnOffTVAnimation;
	
	public GameObject theCamera;
	
	
	void Start () {
		theCamera = GameObject.Find("SPCamera1");
		
		// Convention mode always forces a restart, whatever the inspector value says.
		if(GameObject.Find("Watermark") != null) {
			if(GameObject.Find("Watermark").GetComponent<Watermark>().conventionMode == true) {
				restartGame = true;
			}
		}
		
		if(GameControl.control != null) {
			if(GameControl.control.dontSave == false) {
				if(GameControl.control.hasBeenToFinalLevel == true) {
					GameControl.control.beatGame = 1;
					GameControl.control.Save();
				}
			}
		}
		
		// A delay of zero or less ends the game right away, without waiting for a physics step.
		if(delay <= 0) {
				if(restartGame == true) {
					RestartTheGame();
				} else {
					Application.Quit();
				}
			
		}
	}
	
	void FixedUpdate () {
		if(delay > 0) {
			delay -= Time.fixedDeltaTime;
		} else {
				if(restartGame == true) {
					RestartTheGame();
				} else {
					Application.Quit();
				}
			
		}
		
		
		// This countdown runs separately from the end-game delay.
		if(doTVTurnOffAnimation == true) {
			// trigger old TV turnoff Animation
			if(tvTurnOffAnimationDelay > 0) {
				tvTurnOffAnimationDelay -= Time.fixedDeltaTime;
			} else {
				if(spawnedTVTurnOffAnimation == false) {
					// Without a camera the effect is retried every step. The flag stops it from
					// spawning twice.
					if(theCamera != null) {
						Instantiate(theTurnOffTVAnimation, new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, theCamera.transform.position.z + 20.5f), Quaternion.Euler(90, 180, 0));
						spawnedTVTurnOffAnimation = true;
					}
				}
			}
			
		}
	}
	
	void RestartTheGame() {
		// GameControl destroys its persistent objects before build index 0 is loaded.
		GameControl.control.DestroyObjectsWithDontDestroyThisOnLoadScriptOnThem();
		
		// load the first scene:
		SceneManager.LoadScene(0);
	}
}
