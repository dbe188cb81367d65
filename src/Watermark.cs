using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent developer overlay. Besides drawing the title and debug hints, it forces a supported
/// resolution, runs the convention idle restart and the memory leak scene cycling, and handles the
/// main menu keyboard shortcuts. Only the first instance survives scene loads.
/// </summary>
public class Watermark : MonoBehaviour {

	//Use this script to display a watermark in the top left hand corner of the screen in game.

	public static Watermark theWatermark; //this is a making this script a singleton, so if another Watermark is present, it will self destruct on load

	public string watermarkText; //self explanatory
	public int watermarkSize; //self explanatory, also work in progress don't use yet
	public Color waterMarkColor; //i made the watermark black in this prefab because this game is generally light colored
	public GUIStyle watermarkStyle; //yeah this watermark is pretty customisable because this is a prefab created for my solo games
	public bool displayLevelName; //turn on to display the name of the level the player is in
	//here is a dev's section
	public bool conventionMode; //this boolean makes the game constantly restart for convention demos
	public float conventionModeTimerBase; //time spent idle in a scene before restarting
	public float conventionModeTimer; //need this one so timebase can reset, temp variable
	public GameObject theCamera; //these two add funtionality
	public GameObject thePlayer; //for convention mode

	public GameObject theSplitCamera1;//these two
	public GameObject theSplitCamera2;//are for splitscreen

	//perfect test game variables for devs

	public bool displayDeleteSaveText;//this bool displays a reminder to delete save file if you need to
	public bool displayNewGamePlusText;//displays a reminder on screen of the New Game+ status
	public bool displayWorldSkipText;//displays a reminder of the level selects on screen
	public bool displayNoclipText;
	public bool displayChapterSelectText;//displays the chapter selects on screen
	public bool displayDevJumpNewText;

	public bool disableDevTools;//this will make all the above devtools disabled
	public bool disableDeleteSave;//this will make the above devtools disabled
	public bool disableUnlockNewGamePlus;
	public bool disableChapterSelect;
	public bool disableNoClip;
	public bool disableDevJump;
	public bool disableDevMusicMute;
	public bool devAllowSaveFromLevelSelect;
	public bool consoleVersion;

	public bool ps4Version;
	public bool xboxOneVersion;

	public bool memoryLeakTestMode;
	public float memoryLeakTestModeTimerBase;
	public float memoryLeakTestModeTimer;


	//exclusive to main menu stuff
	public string theMainMenuName;
	public bool canPressChapter01Button;
	public bool canPressChapter02Button;
	public bool canPressChapter03Button;
	public bool canPressChapter04Button;
	public bool canPressChapter05Button;
	public bool canPressChapter06Button;
	public bool canPressChapter07Button;
	public bool canPressChapter08Button;
	public bool canPressChapter09Button;
	public bool canPressChapter10Button;
	public bool canPressNewGamePlusButton;
	public bool QAPressRandomButtonMode;
	public int globalWrapCounter;
	public bool inMainMenu;
	public bool trailerMode;
	public Vector2 currentResolution;
	public bool hadToForceWindowed;
	public bool supportingSixteenTen;
	public bool devToolSixteenTenIsOn;
	public bool sixteenTenMonitor;
	public GameObject theCameraCopyForNGP;
	public bool MPRedux;

	void Awake () 
	{
		// This and every later GetComponent<NewGamePlusControl>() expect that component on this
		// same object. Without it this line throws. The same 16:10 opt-out repeats in Start and
		// OnLevelWasLoaded so the ending level is caught whichever runs first.
		if (GetComponent<NewGamePlusControl> ().isNewGamePlus) 
		{
			if (supportingSixteenTen) 
			{
				if (GameObject.Find ("EndingLevelImportant")) 
				{
					supportingSixteenTen = false;
				}
			}
		}
		// Runs before the singleton check below, so a duplicate Watermark also wipes the save
		// before it destroys itself.
		if (conventionMode) 
		{ //when in convention mode
			// GameControl may not exist yet in Awake. Start repeats the same wipe for the case
			// where it appears later.
			if (GameControl.control != null) 
			{ //try to avoid the previous data from loading
				GameControl.control.DeleteSave ();
				GameControl.control.dontSave = true;
			}
			disableDevTools = true; //disable all devtool
		}
		if (disableDevTools) {
			if (GetComponent<FPSDisplay>() != null)
			{
			}
		}

		// Seeds the cycling countdown. Update only counts it down while the main menu test scene
		// is active.
		if (memoryLeakTestMode) {
			memoryLeakTestModeTimer = memoryLeakTestModeTimerBase;
		}

		// Singleton rule: the first instance is kept across loads and any later copy is destroyed.
		// The fields above are still set on the copy, but its Update never runs.
		if (theWatermark == null) 
		{
			DontDestroyOnLoad (gameObject);
			theWatermark = this;
		} 
		else if (theWatermark != this) 
		{
			Destroy (gameObject);
		}
	}
	void Start () 
	{
		if (GetComponent<NewGamePlusControl> ().isNewGamePlus) 
		{
			if (supportingSixteenTen) 
			{
				if (GameObject.Find ("EndingLevelImportant")) 
				{
					supportingSixteenTen = false;
				}
			}
		}
		// Cameras belong to each scene, so they are looked up again here and in OnLevelWasLoaded.
		// When a name is missing the old reference stays, and it compares equal to null once its
		// scene is unloaded.
		if (GameObject.Find ("SPCamera1")) 
		{
			theCamera = GameObject.Find ("SPCamera1");
		}
		if (GameObject.Find ("SPSplitCamera1")) 
		{
			theSplitCamera1 = GameObject.Find ("SPSplitCamera1");
		}
		if (GameObject.Find ("SPSplitCamera2")) 
		{
			theSplitCamera2 = GameObject.Find ("SPSplitCamera2");
		}

		// Reads the size first, because ChangeResolution decides entirely from currentResolution.
		DetectCurrentResolution ();
		ChangeResolution ();

		
		// Starts the idle countdown at full length, so a fresh scene gets the whole idle window.
		conventionModeTimer = conventionModeTimerBase; //set this timer to begin
		// Fixed at 15 here, so watermarkSize has no effect on the drawn text.
		watermarkStyle.fontSize = 15;
		//dev stuff
		//set the watermark style color, it is black both in main menu levels and in game levels
		if (SceneManager.GetActiveScene().name == "MainMenuZoomOut02" 
			|| SceneManager.GetActiveScene().name == "MainMenuScroll01" 
			|| SceneManager.GetActiveScene().name == theMainMenuName) 
		{

			watermarkStyle.normal.textColor = Color.black; //for non game levels, set the watermark text to black
		} 
		else 
		{

			watermarkStyle.normal.textColor = Color.black; //for game levels, set the watermark text to black
		}

		if (conventionMode) 
		{ //when in convention mode
			if (GameControl.control != null) 
			{ //try to avoid the previous data from loading
				GameControl.control.DeleteSave ();
				GameControl.control.dontSave = true;
			}
		}
		// Shortcuts in Update key off this one scene name. OnGUI shows its hints for a different
		// set of names, so the hint text and the working keys can differ per scene.
		if (SceneManager.GetActiveScene().name == "MainMenuTestScene01") 
		{
			inMainMenu = true;
		} 
		else if (SceneManager.GetActiveScene().name != "MainMenuTestScene01")
		{
			inMainMenu = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		//if i forced a windowed resolution, make sure the game stays windowed
		if (hadToForceWindowed && Screen.fullScreen) 
		{
			// Set by ChangeResolution after a forced resolution. Flipping it back every frame
			// keeps the game windowed even if the player toggles fullscreen.
			Screen.fullScreen = !Screen.fullScreen;
		}
		if (conventionMode) 
		{ //if convention mode is on
			// The idle restart never fires in the main menu, so a demo left there sits forever.
			if (SceneManager.GetActiveScene().name != theMainMenuName) 
			{ //test it in game scenes

				// Counts down while the value is zero or more. It restarts on the first frame it
				// has gone negative, for example 0.01 minus a 0.016 frame.
				if (conventionModeTimer >= 0)
                { //as long sa the timer is 0 or higher
					// Only the first non-null camera in this chain is consulted, in the order
					// main, split 1, split 2. The chain exists just to reach a PauseMenu.
					if (theCamera != null) 
					{ //if a camera exists, take time off the timer
						// Scaled time likely stops while paused, so unscaled time is used then.
						// Without it a paused demo would never time out.
						if (theCamera.GetComponent<SPCameraFollowObject> ().thePauseMenu.GetComponent<PauseMenu> ().isPaused)
						{
							conventionModeTimer -= Time.unscaledDeltaTime; //if paused, only do this from unscaled time
						} 
						else 
						{
							conventionModeTimer -= Time.deltaTime; //if not paused, do this
						}
					}
                    else if (theSplitCamera1 != null)
					{ //if a camera exists, take time off the timer
						if (theSplitCamera1.GetComponent<SPCameraFollowObject> ().thePauseMenu.GetComponent<PauseMenu> ().isPaused) 
						{
							conventionModeTimer -= Time.unscaledDeltaTime; //if paused, only do this from unscaled time
						} 
						else 
						{
							conventionModeTimer -= Time.deltaTime; //if not paused, do this
						}
					} 
                    else if (theSplitCamera2 != null) 
					{ //if a camera exists, take time off the timer
						if (theSplitCamera2.GetComponent<SPCameraFollowObject> ().thePauseMenu.GetComponent<PauseMenu> ().isPaused) 
						{
							conventionModeTimer -= Time.unscaledDeltaTime; //if paused, only do this from unscaled time
						} 
						else 
						{
							conventionModeTimer -= Time.deltaTime; //if not paused, do this
						}
					}
                } 
				else 
				{ //otherwise, reset the timer and restart the game
					conventionModeTimer = conventionModeTimerBase;
					// Clears any pause slowdown so the reloaded first scene does not start frozen.
					Time.timeScale = 1;
					RestartTheGame();
				}
				//if input is detected, reset timer
				if (Input.anyKey) 
				{
					conventionModeTimer = conventionModeTimerBase;
				}
				if (Input.GetAxis ("HorizontalLeftJoy1") >= 0.5f) 
				{
					conventionModeTimer = conventionModeTimerBase;
				}
				if (Input.GetAxis ("HorizontalLeftJoy1") <= -0.5f) 
				{
					conventionModeTimer = conventionModeTimerBase;
				}
				if (Input.GetAxis ("Triggers1") >= 0.9f) 
				{
					conventionModeTimer = conventionModeTimerBase;
				}
				if (Input.GetAxis ("Triggers1") <= -0.9f) 
				{
					conventionModeTimer = conventionModeTimerBase;
				}
				if (Input.GetAxis ("AButton1") != 0) 
				{
					conventionModeTimer = conventionModeTimerBase;
				}
			}
		}
		if (memoryLeakTestMode) {
			if (SceneManager.GetActiveScene ().name == "MainMenuTestScene01") {
				if (memoryLeakTestModeTimer > 0) {
					memoryLeakTestModeTimer -= Time.deltaTime;
				} else {
					// The integer overload excludes the upper bound, so this yields 0 to 8.
					// Chapter 10 is never picked by the cycling.
					int randomPuzzle = UnityEngine.Random.Range (0, 9);
					if (randomPuzzle == 0) {
						SceneManager.LoadScene (GameControl.control.chapter01Scene);
					}else if (randomPuzzle == 1)
					{
						SceneManager.LoadScene (GameControl.control.chapter02Scene);
					}else if (randomPuzzle == 2)
					{
						SceneManager.LoadScene (GameControl.control.chapter03Scene);
					}else if (randomPuzzle == 3)
					{
						SceneManager.LoadScene (GameControl.control.chapter04Scene);
					}else if (randomPuzzle == 4)
					{
						SceneManager.LoadScene (GameControl.control.chapter05Scene);
					}else if (randomPuzzle == 5)
					{
						SceneManager.LoadScene (GameControl.control.chapter06Scene);
					}else if (randomPuzzle == 6)
					{
						SceneManager.LoadScene (GameControl.control.chapter07Scene);
					}else if (randomPuzzle == 7)
					{
						SceneManager.LoadScene (GameControl.control.chapter08Scene);
					}else if (randomPuzzle == 8)
					{
						SceneManager.LoadScene (GameControl.control.chapter09Scene);
					}else
					{
						SceneManager.LoadScene (GameControl.control.chapter01Scene);
					}
					// Restarts the wait. Counting only resumes once the main menu test scene is
					// active again.
					memoryLeakTestModeTimer = memoryLeakTestModeTimerBase;
				}
			}
		}

		if (inMainMenu) {
			if (!disableDeleteSave) {
				// T wipes the save on every frame the key is held, not once per press.
				if (Input.GetAxis ("KeyboardT1") != 0) 
				{
					if (GameControl.control != null) 
					{ //try to avoid the previous data from loading
						GameControl.control.DeleteSave ();
					}
				}
			} //dev
		}


		//dev
		if (inMainMenu) {
			// Either condition opens the shortcuts. With disableChapterSelect false they work even
			// when disableDevTools is true and no hints are drawn.
			if ((displayChapterSelectText && !disableDevTools) || !disableChapterSelect) {
				// Each number key is edge-triggered. The canPress flag drops on the first frame
				// held and comes back only after release, so one press means one action. The first
				// press on a locked chapter only unlocks it, and a second press loads it.
				if (Input.GetAxis ("Keyboard1") != 0)
				{
					if (canPressChapter01Button)
					{
						if (GameControl.control.chapter1IsLocked)
						{
							canPressChapter01Button = false;
							GameControl.control.chapter1IsLocked = false;
						}
						else
						{
							canPressChapter01Button = false;
							SceneManager.LoadScene (GameControl.control.chapter01Scene);
						}
					}
				}
				else
				{
					canPressChapter01Button = true;
				}
				if (Input.GetAxis ("Keyboard2") != 0)
				{
					if (canPressChapter02Button)
					{
						if (GameControl.control.chapter2IsLocked)
						{
							canPressChapter02Button = false;
							GameControl.control.chapter2IsLocked = false;
						}
						else
						{
							canPressChapter02Button = false;
							SceneManager.LoadScene (GameControl.control.chapter02Scene);
						}
					}
				}
				else
				{
					canPressChapter02Button = true;
				}
				if (Input.GetAxis ("Keyboard3") != 0)
				{
					if (canPressChapter03Button)
					{
						if (GameControl.control.chapter3IsLocked)
						{
							canPressChapter03Button = false;
							GameControl.control.chapter3IsLocked = false;
						}
						else
						{
							canPressChapter03Button = false;
							SceneManager.LoadScene (GameControl.control.chapter03Scene);
						}
					}
				}
				else
				{
					canPressChapter03Button = true;
				}
				if (Input.GetAxis ("Keyboard4") != 0)
				{
					if (canPressChapter04Button)
					{
						if (GameControl.control.chapter4IsLocked)
						{
							canPressChapter04Button = false;
							GameControl.control.chapter4IsLocked = false;
						}
						else
						{
							canPressChapter04Button = false;
							SceneManager.LoadScene (GameControl.control.chapter04Scene);
						}
					}
				}
				else
				{
					canPressChapter04Button = true;
				}
				if (Input.GetAxis ("Keyboard5") != 0)
				{
					if (canPressChapter05Button)
					{
						if (GameControl.control.chapter5IsLocked)
						{
							canPressChapter05Button = false;
							GameControl.control.chapter5IsLocked = false;
						}
						else
						{
							canPressChapter05Button = false;
							SceneManager.LoadScene (GameControl.control.chapter05Scene);
						}
					}
				}
				else
				{
					canPressChapter05Button = true;
				}
				if (Input.GetAxis ("Keyboard6") != 0)
				{
					if (canPressChapter06Button)
					{
						if (GameControl.control.chapter6IsLocked)
						{
							canPressChapter06Button = false;
							GameControl.control.chapter6IsLocked = false;
						}
						else
						{
							canPressChapter06Button = false;
							SceneManager.LoadScene (GameControl.control.chapter06Scene);
						}
					}
				}
				else
				{
					canPressChapter06Button = true;
				}
				if (Input.GetAxis ("Keyboard7") != 0)
				{
					if (canPressChapter07Button)
					{
						if (GameControl.control.chapter7IsLocked)
						{
							canPressChapter07Button = false;
							GameControl.control.chapter7IsLocked = false;
						}
						else
						{
							canPressChapter07Button = false;
							SceneManager.LoadScene (GameControl.control.chapter07Scene);
						}
					}
				}
				else
				{
					canPressChapter07Button = true;
				}
				if (Input.GetAxis ("Keyboard8") != 0)
				{
					if (canPressChapter08Button)
					{
						if (GameControl.control.chapter8IsLocked)
						{
							canPressChapter08Button = false;
							GameControl.control.chapter8IsLocked = false;
						}
						else
						{
							canPressChapter08Button = false;
							SceneManager.LoadScene (GameControl.control.chapter08Scene);
						}
					}
				}
				else
				{
					canPressChapter08Button = true;
				}
				if (Input.GetAxis ("Keyboard9") != 0)
				{
					if (canPressChapter09Button)
					{
						if (GameControl.control.chapter9IsLocked)
						{
							canPressChapter09Button = false;
							GameControl.control.chapter9IsLocked = false;
						}
						else
						{
							canPressChapter09Button = false;							
							SceneManager.LoadScene (GameControl.control.chapter09Scene);
						}
					}
				}
				else
				{
					canPressChapter09Button = true;
				}
				if (Input.GetAxis ("Keyboard0") != 0)
				{
					if (canPressChapter10Button)
					{
						if (GameControl.control.chapter10IsLocked)
						{
							canPressChapter10Button = false;
							GameControl.control.chapter10IsLocked = false;
						}
						else
						{
							canPressChapter10Button = false;
							SceneManager.LoadScene (GameControl.control.chapter10Scene);
						}
					}
				}
				else
				{
					canPressChapter10Button = true;
				}
				if (Input.GetAxis ("KeyboardR") != 0)
				{
					if (canPressNewGamePlusButton)
					{
						// R follows the same latch. While New Game+ is locked, a press marks the
						// game beaten and unlocks it, unless disableUnlockNewGamePlus is set. Once
						// unlocked, a press flags New Game+ and loads the intro scene.
						if (GameControl.control.newGamePlusIsLocked)
						{
							canPressNewGamePlusButton = false;
							if (!disableUnlockNewGamePlus) 
							{
								GameControl.control.beatGame = 1;
								GameControl.control.newGamePlusIsLocked = false;
							}
						}
						else
						{
							canPressNewGamePlusButton = false;
								// Found by name, so this needs the surviving singleton object to
								// be called exactly "Watermark".
								if (GameObject.Find ("Watermark"))
								{
									if (GameObject.Find ("Watermark").GetComponent<Watermark>().displayNewGamePlusText || !disableUnlockNewGamePlus)
									{
									GameObject.Find ("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus = true;
									SceneManager.LoadScene ("IntroBlackScreen");
									}
								}
						}
					}
				}
				else
				{
					canPressNewGamePlusButton = true;
				}
			}// dev tools bracket

		}

		if (!disableDevMusicMute) {
			if (Input.GetAxis ("KeyboardN1") != 0) {
				// Only mutes objects tagged Music. Nothing in this class turns them back on.
				GameObject[] allTheMusic = GameObject.FindGameObjectsWithTag ("Music");
				foreach (GameObject singleAudio in allTheMusic) {
					singleAudio.GetComponent<AudioSource> ().mute = true;
				}
			}
		}
	}
	/// <summary>
	/// Unity message sent after each scene load. It is needed because this object persists and
	/// Start runs only once.
	/// </summary>
	void OnLevelWasLoaded ()
	{
		if (GetComponent<NewGamePlusControl> ().isNewGamePlus) 
		{
			if (supportingSixteenTen) 
			{
				if (GameObject.Find ("EndingLevelImportant")) 
				{
					supportingSixteenTen = false;
				}
			}
		}
		if (GameObject.Find ("SPCamera1")) 
		{
			theCamera = GameObject.Find ("SPCamera1");
		}
		if (GameObject.Find ("SPSplitCamera1")) 
		{
			theSplitCamera1 = GameObject.Find ("SPSplitCamera1");
		}
		if (GameObject.Find ("SPSplitCamera2")) 
		{
			theSplitCamera2 = GameObject.Find ("SPSplitCamera2");
		}
		//set the watermark style color, it is black both in main menu levels and in game levels
		if (SceneManager.GetActiveScene().name == "MainMenuZoomOut02" 
			|| SceneManager.GetActiveScene().name == "MainMenuScroll01" 
			|| SceneManager.GetActiveScene().name == theMainMenuName) 
		{

			watermarkStyle.normal.textColor = Color.black; //for non game levels, set the watermark text to black
		} 
		else 
		{

			watermarkStyle.normal.textColor = Color.black; //for game levels, set the watermark text to black
		}

		if (SceneManager.GetActiveScene().name == "MainMenuTestScene01") 
		{
			inMainMenu = true;
		} 
		else if (SceneManager.GetActiveScene().name != "MainMenuTestScene01")
		{
			inMainMenu = false;
		}
		// sixteenTenMonitor is set once by ChangeResolution. The camera and player tweaks are
		// reapplied here because every scene brings fresh objects.
		if (sixteenTenMonitor) 
		{
			SixteenTenModeChange ();
		}
	}
	void RestartTheGame()
	{
		// Resetting for a convention restart: everything kept alive is torn down except this
		// overlay, matched by its object name.
		DontDestroyThisOnLoad[] oldKeepAlives = FindObjectsOfType (typeof(DontDestroyThisOnLoad)) as DontDestroyThisOnLoad[]; //so i don't want to destroy on load, but i now need to destroy
		foreach (DontDestroyThisOnLoad destroyMe in oldKeepAlives) //for every object of this type
		{
			if (destroyMe.gameObject.name != "Watermark")
			{
				Destroy (destroyMe.gameObject); //destroy immediately everything BUT the watermark, because we still want to be here
			}
		}
		GameObject[] persistingObjects = GameObject.FindGameObjectsWithTag ("Persistent"); //find all objects with tag persistent
		// The save manager is kept by name so the save data stays loaded across the restart.
		foreach (Object obj in persistingObjects) //for every one of those, except the save manager because i still want to keep the save data
		{
			if (obj.name != "SaveAndLoadManager")
			{
				Destroy (obj); //destroy them
			}
		}
		//also destroy any psuedo oversee'd script in levels 
		if (GameObject.Find ("LevelEndSP")) {
			Destroy (GameObject.Find ("LevelEndSP"));
		}
		// Destroy is deferred to the end of the frame. Loading build index 0 then starts from the
		// first scene in the build list.
		SceneManager.LoadScene (0); 
	}
	/// <summary>
	/// Caches the current window size in pixels. Call it again after any SetResolution.
	/// </summary>
	void DetectCurrentResolution() //this function is whenever the res changes, it detects which specific resolution is chosen, or sees if the res is supported
	{
		//when the game changes resolution to its correct resolution, it calls this, setting a vector2
		currentResolution = new Vector2 (Screen.width, Screen.height);
		//then the game tests to see if this resolution is 0.5625 aspect ratio, or 16:9 if it's not then it changes the screen to a compatible resolution
	}

	/// <summary>
	/// Picks a size from the height/width ratio. 1920x1200 gives 0.625 (16:10), and 1920x1080
	/// gives 0.5625 (16:9), which is left alone. The 16:9 test allows a small margin, so 1366x768
	/// (0.5622) is also left alone.
	/// </summary>
	void ChangeResolution()
	{
		// The dev toggle and the monitor flag enter this branch even on a 16:9 screen.
		if ((currentResolution.y / currentResolution.x == 0.625f) || devToolSixteenTenIsOn || sixteenTenMonitor) 
		{ 
			if (supportingSixteenTen) 
			{
				// New Game+ does not use the 16:10 layout, so 16:10 sizes are mapped to the
				// nearest 16:9 size in a window. For example, 1680x1050 becomes 1600x900.
				if (GetComponent<NewGamePlusControl> ().isNewGamePlus) 
				{
					//in new game plus 10:16 isn't supported, so set the game to an assumed default resolution because this can cause FUCKED ANIMATION STUFF
					if (Screen.width == 2560 && Screen.height == 1600) 
					{
						Screen.SetResolution (2560, 1440, false, 0);
					} 
					else if (Screen.width == 1920 && Screen.height == 1200) 
					{
						Screen.SetResolution (1920, 1080, false, 0);
					} 
					else if (Screen.width == 1680 && Screen.height == 1050) 
					{
						Screen.SetResolution (1600, 900, false, 0);
					} 
					else if (Screen.width == 1440 && Screen.height == 900) 
					{
						Screen.SetResolution (1366, 768, false, 0);
					} 
					else if (Screen.width == 1280 && Screen.height == 800) 
					{
						Screen.SetResolution (1280, 720, false, 0);
					}
					else if (Screen.width <= 3000 && Screen.width > 2000) 
					{
						Screen.SetResolution (2560, 1440, false, 0);
					} 
					else if (Screen.width <= 2000 && Screen.width > 1750) 
					{
						Screen.SetResolution (1600, 900, false, 0);
					} 
					else if (Screen.width <= 1750 && Screen.width > 1500) 
					{
						Screen.SetResolution (1600, 900, false, 0);
					} 
					else if (Screen.width <= 1500 && Screen.width > 1300) 
					{
						Screen.SetResolution (1366, 768, false, 0);
					}
					else if (Screen.width <= 1300) 
					{
						Screen.SetResolution (1280, 720, false, 0);
					} 
					else 
					{
						Screen.SetResolution (640, 360, false, 0);
					}
					DetectCurrentResolution ();
					// Makes Update keep the window out of fullscreen from now on.
					hadToForceWindowed = true;
				} 
				else 
				{
					// Only a real 16:10 ratio or the dev toggle switches on the letterboxed
					// layout. Entering this branch through sixteenTenMonitor alone adds nothing
					// new.
					if (currentResolution.y / currentResolution.x == 0.625f || devToolSixteenTenIsOn)
					{ 

						sixteenTenMonitor = true;
						SixteenTenModeChange ();

					}
				}
			} 
			else 
			{
				// When 16:10 is not supported, the size is left as it is and only windowed mode is
				// enforced.
				DetectCurrentResolution ();
				hadToForceWindowed = true;
			}
		} 
		else if (Mathf.Abs (currentResolution.y / currentResolution.x - 0.5625f) < 0.01f) 
		{
			//this is a 16:9 device, nothing to change
		} 
		else 
		{ //if the aspect ratio is anything other than 16:9 or 16:10, but still resizeable, set the game to an assumed default resolution because this can cause FUCKED NGUI STUFF
			// Known ultrawide and 4:3 sizes map to a fixed 16:9 size. Any other width falls into
			// the bands further down, for example 1280x1024 gives 1280x720.
			if (Screen.width == 5120 && Screen.height == 2160) 
			{
				Screen.SetResolution (2560, 1440, false, 0);
			} 
			else if (Screen.width == 3440 && Screen.height == 1440) 
			{
				Screen.SetResolution (1920, 1080, false, 0);
			}
			else if (Screen.width == 2560 && Screen.height == 1080) {
				Screen.SetResolution (1600, 900, false, 0);
			}

			// This continues the chain above, so a size handled there is not tested again against
			// the 4:3 list and the width bands.
			else if (Screen.width == 6400 && Screen.height == 4800) 
			{
				Screen.SetResolution (2560, 1440, false, 0);
			} 
			else if (Screen.width == 4096 && Screen.height == 3072) 
			{
				Screen.SetResolution (2560, 1440, false, 0);
			}
			else if (Screen.width == 3200 && Screen.height == 2400) 
			{
				Screen.SetResolution (2560, 1440, false, 0);
			}
			else if (Screen.width == 2800 && Screen.height == 2100) 
			{
				Screen.SetResolution (2560, 1440, false, 0);
			}
			else if (Screen.width == 2732 && Screen.height == 2048) 
			{
				Screen.SetResolution (2560, 1440, false, 0);
			}
			else if (Screen.width == 2560 && Screen.height == 1920) 
			{
				Screen.SetResolution (1920, 1080, false, 0);
			}
			else if (Screen.width == 2304 && Screen.height == 1728) 
			{
				Screen.SetResolution (1920, 1080, false, 0);
			}
			else if (Screen.width == 2048 && Screen.height == 1536) 
			{
				Screen.SetResolution (1920, 1080, false, 0);
			}
			else if (Screen.width == 1920 && Screen.height == 1440) 
			{
				Screen.SetResolution (1600, 900, false, 0);
			}
			else if (Screen.width == 1856 && Screen.height == 1392) 
			{
				Screen.SetResolution (1600, 900, false, 0);
			}
			else if (Screen.width == 1792 && Screen.height == 1344) 
			{
				Screen.SetResolution (1600, 900, false, 0);
			}
			else if (Screen.width == 1600 && Screen.height == 1200) 
			{
				Screen.SetResolution (1366, 768, false, 0);
			}
			else if (Screen.width == 1440 && Screen.height == 1080) 
			{
				Screen.SetResolution (1366, 768, false, 0);
			}
			else if (Screen.width == 1400 && Screen.height == 1050) 
			{
				Screen.SetResolution (1366, 768, false, 0);
			}
			else if (Screen.width == 1280 && Screen.height == 960) 
			{
				Screen.SetResolution (1024, 576, false, 0);
			}
			else if (Screen.width == 1152 && Screen.height == 864) 
			{
				Screen.SetResolution (1024, 576, false, 0);
			}
			else if (Screen.width == 1120 && Screen.height == 832) 
			{
				Screen.SetResolution (1024, 576, false, 0);
			}
			else if (Screen.width == 1024 && Screen.height == 800) 
			{
				Screen.SetResolution (960, 540, false, 0);
			}
			else if (Screen.width == 1024 && Screen.height == 768) 
			{
				Screen.SetResolution (960, 540, false, 0);
			}
			else if (Screen.width == 960 && Screen.height == 720) 
			{
				Screen.SetResolution (848, 480, false, 0);
			}
			else if (Screen.width <= 3000 && Screen.width > 2000) 
			{
				Screen.SetResolution (2560, 1440, false, 0);
			}
			else if (Screen.width <= 2000 && Screen.width > 1750) 
			{
				Screen.SetResolution (1600, 900, false, 0);
			}
			else if (Screen.width <= 1750 && Screen.width > 1500) 
			{
				Screen.SetResolution (1600, 900, false, 0);
			}
			else if (Screen.width <= 1500 && Screen.width > 1300) 
			{
				Screen.SetResolution (1366, 768, false, 0);
			}
			else if (Screen.width <= 1300) 
			{
				Screen.SetResolution (1280, 720, false, 0);
			} 
			else 
			{
				Screen.SetResolution (640, 360, false, 0);
			}
			hadToForceWindowed = true;
		}
		DetectCurrentResolution ();
	}
	/// <summary>
	/// Applies the 16:10 letterboxed layout to the current scene's player and cameras. It is
	/// skipped when there is no SPPlayer1, and gives only HUD fixes in the ending level or New
	/// Game+.
	/// </summary>
	void SixteenTenModeChange()
	{
		if (supportingSixteenTen && theWatermark.GetComponent<NewGamePlusControl> ().isNewGamePlus) 
		{
		}

		if (GameObject.Find ("SPPlayer1")) 
		{
			if (!GameObject.Find ("EndingLevelImportant") && !theWatermark.GetComponent<NewGamePlusControl> ().isNewGamePlus) 
			{
					thePlayer = GameObject.Find ("SPPlayer1");
					// Single screen path: copies the stored st* 16:10 values into the live wrap
					// and screen-edge buffers, then moves the HUD and detector to fit.
					if (!thePlayer.GetComponent<SinglePlayerWrap> ().SPSplitScreen) 
					{

						if (theCamera != null) 
						{
							if (theCamera.GetComponent<SPCameraFollowObject> ().thePlayer != null) 
							{
								thePlayer = theCamera.GetComponent<SPCameraFollowObject> ().thePlayer;

								// Black bars are turned on only when no object named
								// NewGamePlusControl is in the scene.
								if (!GameObject.Find ("NewGamePlusControl")) 
								{
									theCamera.GetComponent<SPCameraFollowObject> ().blackBarsOn = true;
								}
								thePlayer.GetComponent<SinglePlayerWrap> ().verticalTeleportCheckOffset = thePlayer.GetComponent<SinglePlayerWrap> ().stVerticalTeleportCheckOffset;
								thePlayer.GetComponent<SinglePlayerWrap> ().verticalTeleportLocationOffset = thePlayer.GetComponent<SinglePlayerWrap> ().stVerticalTeleportLocationOffset;
								thePlayer.GetComponent<PlayerPhysics> ().exitTopOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stExitTopOfScreenBuffer;
								thePlayer.GetComponent<PlayerPhysics> ().exitBottomOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stExitBottomOfScreenBuffer;
								thePlayer.GetComponent<PlayerPhysics> ().enterTopOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stEnterTopOfScreenBuffer;
								thePlayer.GetComponent<PlayerPhysics> ().farEnterBottomOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stEnterBottomOfScreenBuffer;
								thePlayer.GetComponent<PlayerPhysics> ().slowStartBottomOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stSlowStartBottomOfScreenBuffer;

								theCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localScale = new Vector3 (62.7f, 35.2f, 2f);
								theCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition = new Vector3 (theCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition.x, theCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition.y, 150f);
								theCamera.GetComponent<SPCameraFollowObject> ().recIcon.transform.localPosition = new Vector3 (-1.818f, 1.025f, 10f);
								theCamera.GetComponent<SPCameraFollowObject> ().theDateStamp.transform.localPosition = new Vector3 (-1.833f, 0.866f, 10f);
								GameObject[] allDecalControl = GameObject.FindGameObjectsWithTag ("Collectible");

								theCamera.GetComponent<SPCameraFollowObject> ().particleSmallTop.transform.localPosition = new Vector3 (theCamera.GetComponent<SPCameraFollowObject> ().particleSmallTop.transform.localPosition.x, 0.78f, theCamera.GetComponent<SPCameraFollowObject> ().particleSmallTop.transform.localPosition.z);
								theCamera.GetComponent<SPCameraFollowObject> ().particleSmallBottom.transform.localPosition = new Vector3 (theCamera.GetComponent<SPCameraFollowObject> ().particleSmallBottom.transform.localPosition.x, -0.78f, theCamera.GetComponent<SPCameraFollowObject> ().particleSmallBottom.transform.localPosition.z);
								theCamera.GetComponent<SPCameraFollowObject> ().particleSmallRight.transform.localPosition = new Vector3 (1.741f, theCamera.GetComponent<SPCameraFollowObject> ().particleSmallRight.transform.localPosition.y, theCamera.GetComponent<SPCameraFollowObject> ().particleSmallRight.transform.localPosition.z);
								theCamera.GetComponent<SPCameraFollowObject> ().particleSmallLeft.transform.localPosition = new Vector3 (-1.741f, theCamera.GetComponent<SPCameraFollowObject> ().particleSmallLeft.transform.localPosition.y, theCamera.GetComponent<SPCameraFollowObject> ().particleSmallLeft.transform.localPosition.z);

								// Zero marks copies not yet placed. Setting 19 afterwards keeps a
								// second call from moving them again.
								if (thePlayer.GetComponent<SinglePlayerWrap> ().verticalCharCopyDistance == 0) 
								{
									thePlayer.GetComponent<SinglePlayerWrap> ().characterCopyTop.transform.localPosition = new Vector3 (thePlayer.GetComponent<SinglePlayerWrap> ().characterCopyTop.transform.localPosition.x, 19f, thePlayer.GetComponent<SinglePlayerWrap> ().characterCopyTop.transform.localPosition.z);
									thePlayer.GetComponent<SinglePlayerWrap> ().characterCopyBottom.transform.localPosition = new Vector3 (thePlayer.GetComponent<SinglePlayerWrap> ().characterCopyBottom.transform.localPosition.x, -19f, thePlayer.GetComponent<SinglePlayerWrap> ().characterCopyBottom.transform.localPosition.z);
									thePlayer.GetComponent<SinglePlayerWrap> ().verticalCharCopyDistance = 19f;
								}
							}
							// Only a camera still at its starting depth of -135 is pulled back to
							// -150. The check keeps repeat calls from moving it further.
							if (theCamera.transform.position.z == -135) 
							{
								theCamera.GetComponent<SPCameraFollowObject> ().distanceFromPlayer = 150;
								theCamera.transform.position = new Vector3 (theCamera.transform.position.x, theCamera.transform.position.y, -150f);

							}
						}
					} 
					else 
					{
						// Split screen path: the split cameras are fetched fresh, since this can
						// run before Start has found them.
						theSplitCamera1 = GameObject.Find ("SPSplitCamera1");
						theSplitCamera2 = GameObject.Find ("SPSplitCamera2");

						thePlayer.GetComponent<SinglePlayerWrap> ().splitHorizontalTeleportVerticalCheckOffset = thePlayer.GetComponent<SinglePlayerWrap> ().stSplitHorizontalTeleportVerticalCheckOffset;
						thePlayer.GetComponent<SinglePlayerWrap> ().splitHorizontalTeleportVerticalLocationOffset = thePlayer.GetComponent<SinglePlayerWrap> ().stSplitHorizontalTeleportVerticalLocationOffset;

						MakeChangesToASplitCamera (theSplitCamera1);
						MakeChangesToASplitCamera (theSplitCamera2);
					}

					// The first split screen level also has a main camera that needs the vertical
					// split values and a farther depth.
					if (thePlayer.GetComponent<SinglePlayerWrap> ().specialForFirstSplitScreenLevel) 
					{
						theCamera = GameObject.Find ("SPCamera1");
						thePlayer.GetComponent<SinglePlayerWrap> ().splitVerticalTeleportVerticalCheckOffset = thePlayer.GetComponent<SinglePlayerWrap> ().stSplitVerticalTeleportVerticalCheckOffset;
						thePlayer.GetComponent<SinglePlayerWrap> ().splitVerticalTeleportVerticalLocationOffset = thePlayer.GetComponent<SinglePlayerWrap> ().stSplitVerticalTeleportVerticalLocationOffset;

						thePlayer.GetComponent<PlayerPhysics> ().splitVerticalEnterBottomOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stSplitVerticalEnterBottomOfScreenBuffer;
						thePlayer.GetComponent<PlayerPhysics> ().exitBottomOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stSplitVerticalExitBottomOfScreenBuffer;
						thePlayer.GetComponent<PlayerPhysics> ().splitVerticalEnterTopOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stSplitVerticalEnterTopOfScreenBuffer;
						thePlayer.GetComponent<PlayerPhysics> ().exitTopOfScreenBuffer = thePlayer.GetComponent<PlayerPhysics> ().stSplitVerticalExitTopOfScreenBuffer;

						// Moves from -200 to -222.5 once. After that the depth no longer matches,
						// so repeat calls do nothing.
						if (theCamera.transform.position.z == -200f) 
						{
							theCamera.GetComponent<SPCameraFollowObject> ().distanceFromPlayer = 222.5f;
							theCamera.transform.position = new Vector3 (theCamera.transform.position.x, theCamera.transform.position.y, -222.5f);
							theCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition = new Vector3 (0f, 0f, 222.5f);
							theCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localScale = new Vector3 (93.4f, 58.4f, 2f);
						}
					}
			} 
			else 
			{
				//do special corrections for new game plus and the ending level
				theCamera.GetComponent<SPCameraFollowObject> ().recIcon.transform.localPosition = new Vector3 (-1.818f, 1.025f, 10f);
				theCamera.GetComponent<SPCameraFollowObject> ().theDateStamp.transform.localPosition = new Vector3 (-1.833f, 0.866f, 10f);
			}
		}
	}
	/// <summary>
	/// Shows the 16:10 black bars and adjusts one split camera for a horizontal split.
	/// </summary>
	void MakeChangesToASplitCamera(GameObject aCamera)
	{
		thePlayer.GetComponent<SinglePlayerWrap> ().sixteenTenBlackBar01.GetComponent<Renderer> ().enabled = true;
		thePlayer.GetComponent<SinglePlayerWrap> ().sixteenTenBlackBar02.GetComponent<Renderer> ().enabled = true;
		if (!thePlayer.GetComponent<SinglePlayerWrap> ().horizontalSplit) 
		{
		} 
		else 
		{

			// Accepts both the original depth and the already adjusted one, so reapplying on each
			// level load gives the same result.
			if (aCamera.transform.position.z == -200 || aCamera.transform.position.z == -222.5f) 
			{
				aCamera.GetComponent<SPCameraFollowObject> ().distanceFromPlayer = 222.5f;
				aCamera.transform.position = new Vector3 (aCamera.transform.position.x, aCamera.transform.position.y, -222.5f);
				aCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localScale = new Vector3 (93f, 27.8f, 2f);
				aCamera.GetComponent<SPCameraFollowObject> ().recIcon.transform.localPosition = new Vector3 (-1.85f, 0.47f, 10f);
				aCamera.GetComponent<SPCameraFollowObject> ().theDateStamp.transform.localPosition = new Vector3 (-1.84f, 0.33f, 10f);

				// The two halves mirror each other around the split, so the detector y is -0.65
				// for camera 1 and 0.65 for camera 2.
				if (aCamera.name == "SPSplitCamera1") 
				{
					aCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition = new Vector3 (aCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition.x, -0.65f, 222.5f);
					aCamera.GetComponent<SPCameraFollowObject> ().cameraFrame.transform.localPosition = new Vector3 (0f, -0.028f, 10f);
					aCamera.GetComponent<SPCameraFollowObject> ().particleSmallTop.transform.localPosition = new Vector3 (0f, 0.25f, 10f);
				} 
				else if (aCamera.name == "SPSplitCamera2") 
				{
					aCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition = new Vector3 (aCamera.GetComponent<SPCameraFollowObject> ().theOnCamDetector.transform.localPosition.x, 0.65f, 222.5f);
					aCamera.GetComponent<SPCameraFollowObject> ().cameraFrame.transform.localPosition = new Vector3 (0f, 0.028f, 10f);
					aCamera.GetComponent<SPCameraFollowObject> ().particleSmallBottom.transform.localPosition = new Vector3 (0f, -0.25f, 10f);
				}
				aCamera.GetComponent<SPCameraFollowObject> ().particleSmallLeft.transform.localPosition = new Vector3 (-1.707f, 0f, 10f);
				aCamera.GetComponent<SPCameraFollowObject> ().particleSmallRight.transform.localPosition = new Vector3 (1.707f, 0f, 10f);
			}


		}
	}

	/// <summary>
	/// Immediate mode GUI: this runs at least once per frame, per event, so all text is redrawn
	/// each time. Rows are 20 pixels apart, with chapter n at y = 30 + 20 * (n - 1).
	/// </summary>
	void OnGUI()
	{
		GUI.Label(new Rect(10,10,500,20), watermarkText, watermarkStyle); //this one draws the name of the game top left corner for convenience
		if (displayLevelName) //if you want to display the level name
		{
			Scene scene = SceneManager.GetActiveScene(); 
			GUI.Label (new Rect (10, 30, 500, 20), scene.name, watermarkStyle); //this one draws the name of the level in game, top left under the game name, for convenience
		} 
		//test for main menu stuff
		if (SceneManager.GetActiveScene().name == "MainMenuZoomOut02" 
			|| SceneManager.GetActiveScene().name == "MainMenuScroll01" 
			|| SceneManager.GetActiveScene().name == theMainMenuName) 
		{
			// Unlike the other hints, this one ignores disableDevTools. It sits at 270, between
			// the New Game+ row at 250 and the noclip row at 290.
			if (displayDeleteSaveText && !disableDeleteSave) 
			{
				GUI.Label (new Rect (10, 270, 500, 20), "Press T on keyboard to delete save", watermarkStyle); //this one draws the delete save reminder in the main menu
			}

		}

		if (!disableDevTools) 
		{

			if (SceneManager.GetActiveScene().name == "MainMenuZoomOut02" 
				|| SceneManager.GetActiveScene().name == "MainMenuScroll01" 
				|| SceneManager.GetActiveScene().name == theMainMenuName) 
			{
				if (displayWorldSkipText) 
				{ //dev level select stuff
					GUI.Label (new Rect (10, 70, 500, 20), "Press 2 to jump to world 2", watermarkStyle); 
					GUI.Label (new Rect (10, 90, 500, 20), "Press 3 to jump to world 3", watermarkStyle); 
					GUI.Label (new Rect (10, 110, 500, 20), "Press 4 to jump to world 4", watermarkStyle); 
					GUI.Label (new Rect (10, 130, 500, 20), "Press 5 to jump to world 4 part 2", watermarkStyle); 


				}
				if (displayChapterSelectText) 
				{
					// Reading the lock flags needs GameControl, so no chapter hints are drawn
					// before it exists.
					if (GameControl.control != null)
					{
						if (GameControl.control.chapter1IsLocked)
						{
							GUI.Label (new Rect (10, 30, 500, 20), "Press 1 to unlock chapter 1 - Intro", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 30, 500, 20), "Unlocked! - Press 1 to go to chapter 1 - Intro", watermarkStyle); 
						}
						if (GameControl.control.chapter2IsLocked)
						{
							GUI.Label (new Rect (10, 50, 500, 20), "Press 2 to unlock chapter 2 - Summer", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 50, 500, 20), "Unlocked! - Press 2 to go to chapter 2 - Summer", watermarkStyle); 
						}
						if (GameControl.control.chapter3IsLocked)
						{
							GUI.Label (new Rect (10, 70, 500, 20), "Press 3 to unlock chapter 3 - Summer Night", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 70, 500, 20), "Unlocked! - Press 3 to go to chapter 3 - Summer Night", watermarkStyle); 
						}
						if (GameControl.control.chapter4IsLocked)
						{
							GUI.Label (new Rect (10, 90, 500, 20), "Press 4 to unlock chapter 4 - The Storm", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 90, 500, 20), "Unlocked! - Press 4 to go to chapter 4 - The Storm", watermarkStyle); 
						}
						if (GameControl.control.chapter5IsLocked)
						{
							GUI.Label (new Rect (10, 110, 500, 20), "Press 5 to unlock chapter 5 - Fall", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 110, 500, 20), "Unlocked! - Press 5 to go to chapter 5 - Fall", watermarkStyle); 
						}
						if (GameControl.control.chapter6IsLocked)
						{
							GUI.Label (new Rect (10, 130, 500, 20), "Press 6 to unlock chapter 6 - Winter", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 130, 500, 20), "Unlocked! - Press 6 to go to chapter 6 - Winter", watermarkStyle); 
						}
						if (GameControl.control.chapter7IsLocked)
						{
							GUI.Label (new Rect (10, 150, 500, 20), "Press 7 to unlock chapter 7 - Spring Part 1", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 150, 500, 20), "Unlocked! - Press 7 to go to chapter 7 - Spring Part 1", watermarkStyle); 
						}
						if (GameControl.control.chapter8IsLocked)
						{
							GUI.Label (new Rect (10, 170, 500, 20), "Press 8 to unlock chapter 8 - Spring Part 2", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 170, 500, 20), "Unlocked! - Press 8 to go to chapter 8 - Spring Part 2", watermarkStyle); 
						}
						if (GameControl.control.chapter9IsLocked)
						{
							GUI.Label (new Rect (10, 190, 500, 20), "Press 9 to unlock chapter 9 - Ending", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 190, 500, 20), "Unlocked! - Press 9 to go to chapter 9 - Ending", watermarkStyle); 
						}
						if (GameControl.control.chapter10IsLocked)
						{
							GUI.Label (new Rect (10, 210, 500, 20), "Press 0 to unlock chapter 10 - Credits", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 210, 500, 20), "Unlocked! - Press 0 to go to chapter 10 - Credits", watermarkStyle); 
						}
						if (GameControl.control.continueIsLocked)
						{
							GUI.Label (new Rect (10, 230, 500, 20), "Continue locked - Pressing play will start a New Game and unlock Continue", watermarkStyle); 
						}
						else
						{
							GUI.Label (new Rect (10, 230, 500, 20), "Continue unlocked! - Pressing play will Continue at the chapter where you left off", watermarkStyle); 
						}
						if (displayNewGamePlusText) 
						{
							if (GameControl.control.newGamePlusIsLocked)
							{
								GUI.Label (new Rect (10, 250, 500, 20), "Press R to unlock New Game+", watermarkStyle);
							}
							else
							{
								GUI.Label (new Rect (10, 250, 500, 20), "Unlocked! - Press R on keyboard to start New Game+", watermarkStyle);	
							}
						}

						if (displayNoclipText) 
						{
							GUI.Label (new Rect (10, 290, 500, 20), "If you get stuck, press tab to toggle noclip, arrow keys to move", watermarkStyle);
						}

						if (displayDevJumpNewText) 
						{
							GUI.Label (new Rect (10, 310, 500, 20), "Press Z in game to jump to the next puzzle", watermarkStyle);
						}
					}
				}
			} 
		}
	}			
}
