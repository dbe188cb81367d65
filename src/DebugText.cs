/*
 * Draws the active scene's name in a fixed screen rectangle, refreshed every physics step, on an
 * object kept across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugText : MonoBehaviour {

	private string debugString = string.Empty;

	void Start() {
		DontDestroyOnLoad (this);
	}

	void OnGUI() {
		GUI.Label(new Rect(200, 200, 1000, 200), debugString);
	}

	void FixedUpdate(){
		debugString = SceneManager.GetActiveScene().name;
	}
}
