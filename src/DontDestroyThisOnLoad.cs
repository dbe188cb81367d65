/*
 * Keeps this GameObject across scene loads and counts them. With destroyAfterExtraLevelSwitches
 * set, it is destroyed on load number destroyAfterXLevels. Optionally, each load outside
 * MainMenuTestScene01 attaches a DestroyAfterXSeconds timer and appends DestroyingSoon to the
 * name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyThisOnLoad : MonoBehaviour {

	public bool destroyAfterExtraLevelSwitches;
	public int destroyAfterXLevels;
	public int destroyCounter;

	public bool startedInThisLevel;

	public bool putDestroyAfterXSecondsOnThisOnLevelChange;
	public float destroyAfterXSecondsAmount;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (transform.gameObject); 
		destroyCounter = destroyAfterXLevels;
		startedInThisLevel = true;
	}

	void OnLevelWasLoaded(int level) {
		if (destroyAfterExtraLevelSwitches == true) {
			destroyCounter -= 1;
			// A count of 0 or less set in the inspector destroys the object on the very first
			// load.
			if (destroyCounter <= 0) {
				Destroy (gameObject);
			}
		}

		if (startedInThisLevel == true) {
			startedInThisLevel = false;
		}

		if (putDestroyAfterXSecondsOnThisOnLevelChange == true) {
			if (SceneManager.GetActiveScene().name != "MainMenuTestScene01") {
				DestroyAfterXSeconds addingComponent = gameObject.AddComponent<DestroyAfterXSeconds>();
				addingComponent.timeUntilDeath = destroyAfterXSecondsAmount;
				gameObject.name = gameObject.name + "DestroyingSoon";
			}
		}
	}
}
