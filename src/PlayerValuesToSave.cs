using UnityEngine;

public class PlayerValuesToSave : MonoBehaviour {
	public GameObject theGameControl; //Looks for the Game Control in the level.  This should be faster now because we don't check for names.
	public int theCurrentChapter; //The current chapter the game is set to.
	
	// Use this for initialization
	void Start () {
		// Both Start and OnLevelWasLoaded run the same save steps, so a level load can write the
		// save twice; a missing GameControl skips all of them.
		if(GameObject.Find("GameControl") != null)
		{
			theGameControl = GameObject.Find("GameControl"); //Looks for the Game Control once, then only refers to it.  Makes it a bit better for load times.
			//Make sure we aren't in the main menu at the time when we save.
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "MainMenuZoomOut02" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "MainMenuScroll01" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName)
			{
				//Save our player data based on game mode.
				//If we are on our chapter 10 and the New Game Plus is ready to open, only save at levels 1-10 after.
				//Otherwise, we save on any chapter.  This prevents higher chapters if we aren't supposed to be able to go there.
				if((theCurrentChapter == 10 && GameControl.control.hasBeenToFinalLevel) || theCurrentChapter != 10)
				{
					GameControl.control.currentChapter = theCurrentChapter; //Set the CurrentChapter in our save to our Chapter to start.
				}
			}
			
			//If this is our final level, set our game to be the New Game Plus.
			if((theCurrentChapter == 10 && GameControl.control.hasBeenToFinalLevel)) //Since we're only able to save on chapter 10+, we just need to check for the New Game Plus
			{
				// Unlocking New Game Plus happens in the same step as the save below, so the
				// unlock is persisted immediately.
				GameControl.control.newGamePlusIsLocked = false;
			}

			// The save runs even when the chapter was not written above, so other changed
			// GameControl values are still stored.
			GameControl.control.Save(); //Save the game.  While we don't need to save as often as coins, this is perfectly fine.
		}
	}
	
	/// <summary>
	/// Same rules as Start, minus the scene-name check, so this path can save from any scene
	/// including menus.
	/// </summary>
	void OnLevelWasLoaded ()
	{
		if(GameObject.Find("GameControl") != null)
		{
			theGameControl = GameObject.Find("GameControl"); //Looks for the Game Control once, then only refers to it.  Makes it a bit better for load times.
			
			//Save our player data based on game mode.
			//If we are on our chapter 10 and the New Game Plus is ready to open, only save at levels 1-10 after.
			//Otherwise, we save on any chapter.  This prevents higher chapters if we aren't supposed to be able to go there.
			if((theCurrentChapter == 10 && GameControl.control.hasBeenToFinalLevel) || theCurrentChapter != 10)
			{
				GameControl.control.currentChapter = theCurrentChapter; //Set the CurrentChapter in our save to our Chapter to start.
			}
			
			//If this is our final level, set our game to be the New Game Plus.
			if((theCurrentChapter == 10 && GameControl.control.hasBeenToFinalLevel)) //Since we're only able to save on chapter 10+, we just need to check for the New Game Plus
			{
				GameControl.control.newGamePlusIsLocked = false;
			}

			GameControl.control.Save(); //Save the game.  While we don't need to save as often as coins, this is perfectly fine.
		}
	}
}
