/*
 * Keeps the single-player save slot: it stores the active scene's name in player preferences, and
 * on start removes itself when a manager named SaveAndLoadManager already holds a real saved
 * level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveAndLoadManager : MonoBehaviour {

	public string spSavedLevel;
	public string mpSavedLevel;

	public GameObject[] spPersistentObjects;
	public GameObject[] mpPersistentObjects;

	public GameObject thePauseManager;
	public GameObject theSaveAndLoadManager;

	[HideInInspector]
	public string theSPSavedLevel;
	[HideInInspector]
	public string theMPSavedLevel;

	public GameObject theWatermark;

	public GameObject theMusicPlayer;
	public GameObject theAmbiencePlayer;

	public GameObject theHubManager;

	[HideInInspector]
	public int theCurrentWorld;
	[HideInInspector]
	public string theSavedLevelWorld1;
	[HideInInspector]
	public string theSavedLevelWorld2;
	[HideInInspector]
	public string theSavedLevelWorld3;
	[HideInInspector]
	public string theSavedLevelWorld4;

	[HideInInspector]
	public bool theEnabled;
	[HideInInspector]
	public int theLevelsBeforeEnable;

	[HideInInspector]
	public bool theDoneWithWorld1;
	[HideInInspector]
	public bool theDoneWithWorld2;
	[HideInInspector]
	public bool theDoneWithWorld3;
	[HideInInspector]
	public bool theDoneWithWorld4;

	[HideInInspector]
	public bool theSawReturnToHubTut;

	public int persistentObjectNumber;
	// Use this for initialization
	void Start () {
		// GameObject.Find returns an active object with that name, which can be this one; the
		// object is destroyed only if that manager's spSavedLevel is neither empty nor the
		// placeholder "defaultValue", so a manager with nothing saved survives.
		if (GameObject.Find("SaveAndLoadManager")!=null)
		{
			if(GameObject.Find("SaveAndLoadManager").GetComponent<SaveAndLoadManager>().spSavedLevel != string.Empty &&
			   GameObject.Find("SaveAndLoadManager").GetComponent<SaveAndLoadManager>().spSavedLevel != "defaultValue"){
				Destroy(this.gameObject);
			}
		}
	}

	public void SaveCurrentSPLevel() {
		// The value is read back from player preferences so spSavedLevel matches what was stored
		// under the SPLevel key.
		PlayerPrefs.SetString("SPLevel", SceneManager.GetActiveScene().name);
		spSavedLevel = PlayerPrefs.GetString ("SPLevel");
	}
	public void SaveCurrentMPLevel() {
	}

	void OnLevelWasLoaded()
	{
	}
}
