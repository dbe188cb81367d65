/*
 * Waits goToLevelTimer seconds of physics time, then loads levelToGoTo, first changing the screen
 * resolution if asked. Unless specialEndSwitch is set, Start takes both values from the LevelEnd
 * on "LevelEndSP" and then destroys that object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToLevelAfterXTime : MonoBehaviour {

	public string levelToGoTo;
	public float goToLevelTimer;
	public GameObject theLevelEndSP;
	public bool specialEndSwitch;
	public bool changeResolutionOnLevelSwitch;
	public int newWidth;
	public int newHeight;
	public bool theFullScreen;

	// Use this for initialization
	void Start () {

		if ( !specialEndSwitch && GameObject.Find ( "LevelEndSP" ) != null )
		{
			theLevelEndSP = GameObject.Find ( "LevelEndSP" );
			levelToGoTo = theLevelEndSP.GetComponent <LevelEnd>().levelToSwitchTo;
			goToLevelTimer = theLevelEndSP.GetComponent <LevelEnd>().transitionSceneTimer;
			Destroy ( theLevelEndSP );
		}
	
	}
	
	void FixedUpdate () {
	
		// The scene is loaded on the first step the timer goes below 0.
		goToLevelTimer -= Time.fixedDeltaTime;

		if ( goToLevelTimer < 0 )
		{
			if ( changeResolutionOnLevelSwitch )
			{
				Screen.SetResolution ( newWidth, newHeight, theFullScreen );
			}

			SceneManager.LoadScene ( levelToGoTo );
		}

	}
}
