/*
 * Runs a title menu from FixedUpdate: it reads stick or keyboard input into selection, mirrors
 * selection onto the Menu object's animators and delete-save material, and on a confirm button
 * records selectionChosen and arms a countdown that then loads the single-player or multiplayer
 * scene or quits. allowSelectionChange is one shared latch: the movement methods close it after
 * each toggle and reopen it when input returns to rest, and the developer world and chapter
 * shortcuts only run while it is open. delayBeforeControl must run out before movement or button
 * confirmation is read, and a Watermark object found by name switches the developer keys on or
 * off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuControls : MonoBehaviour
{
	/// <summary>
	/// Menu index sent to the animators as the integer parameter theSelection; the movement methods
	/// only swap it between 0 and 2 and leave any other value as it is.
	/// </summary>
	public int selection;
	/// <summary>
	/// Copy of selection taken at confirmation; after the countdown 0 loads single player, 1 loads
	/// multiplayer and 2 quits, while other values do nothing.
	/// </summary>
	public int selectionChosen;
	/// <summary>
	/// Set true in Start; closed by a selection toggle or a world-skip key, and reopened when the
	/// stick or keys are back at rest.
	/// </summary>
	public bool allowSelectionChange;
	public string levelToStartGameAt;
	public string levelToStartMultiplayerAt;

	public bool anyKeyToStart;
	public GameObject menu;
	public bool usingObjectsNotTextures;

	public bool fadeToWhite;
	/// <summary>
	/// Seconds left before the chosen action runs; it must be above zero at confirmation or
	/// delayStart is never set.
	/// </summary>
	public float delayBeforeLevelSwitch;
	/// <summary>
	/// Set by SelectionConfirmation and not cleared in this class, so it also stops later
	/// confirmations from changing selectionChosen.
	/// </summary>
	public bool delayStart;

	public bool fadeMusicOutAfterButtonPress;
	public AudioSource[] musicToFadeOut;
	public float fadeOutMusicSpeed;
	/// <summary>
	/// Set at confirmation only when fadeToWhite is on; volumes drop only if
	/// fadeMusicOutAfterButtonPress is also on.
	/// </summary>
	public bool fadeOutMusicStarted;

	public GameObject theInputMethodTracker;

	public GameObject theSaveAndLoadManager;

	public bool cutToBlackTransition;
	public GameObject cutToBlackTransitionObject;

	/// <summary>
	/// Makes LoadSavedSinglePlayerLevel do its save lookup and scene load at most once per
	/// instance.
	/// </summary>
	public bool pressedLoadSavedSPLevel;

	public GameObject toggleOnWhenPressPlay;

	public GameObject theCamera;

	public bool loaded;

	/// <summary>
	/// Seconds before stick movement, key movement and button confirmation are read; the
	/// anyKeyToStart path does not wait for it.
	/// </summary>
	public float delayBeforeControl;

	//for testing
	public bool allowWorldChoice;
	public string world01LevelStart;
	public string world02LevelStart;
	public string world03LevelStart;
	public string world04LevelStart;
	public string world05LevelStart;
	public string world04AltLevelStart;

	public string chapter01Scene;
	public string chapter02Scene;
	public string chapter03Scene;
	public string chapter04Scene;
	public string chapter05Scene;
	public string chapter06Scene;
	public string chapter07Scene;
	public string chapter08Scene;
	public string chapter09Scene;
	public string chapter10Scene;
	/// <summary>
	/// Lock flags for the number-key chapter shortcuts: while one is set, the first press only
	/// clears it, so loading that chapter takes a second press.
	/// </summary>
	public bool chapter01Locked;
	public bool chapter02Locked;
	public bool chapter03Locked;
	public bool chapter04Locked;
	public bool chapter05Locked;
	public bool chapter06Locked;
	public bool chapter07Locked;
	public bool chapter08Locked;
	public bool chapter09Locked;
	public bool chapter10Locked;
	public bool newGamePlusLocked;
	public bool allowUnlockingWithButtonPress;
	/// <summary>
	/// Per-key latches, all set true in Start: a press closes one and releasing that key reopens
	/// it, so a held key acts only once.
	/// </summary>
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

	public bool doneWithSplashScreens;
	public bool tempDoneWithSplashScreens;

	public GameObject theWatermark;


	// Use this for initialization
	void Start()
	{
		allowSelectionChange = true;

		// Found by name; FixedUpdate reads its InputMethodTracker once delayBeforeControl runs
		// out, so the object must exist by then.
		theInputMethodTracker = GameObject.Find("InputMethodTracker");

		// Replaces the assigned value only when an object with this name exists.
		if (GameObject.Find("SaveAndLoadManager") != null)
		{
			theSaveAndLoadManager = GameObject.Find("SaveAndLoadManager");
		}

		canPressChapter01Button = true;
		canPressChapter02Button = true;
		canPressChapter03Button = true;
		canPressChapter04Button = true;
		canPressChapter05Button = true;
		canPressChapter06Button = true;
		canPressChapter07Button = true;
		canPressChapter08Button = true;
		canPressChapter09Button = true;
		canPressChapter10Button = true;
		canPressNewGamePlusButton = true;

		// Left null when absent; FixedUpdate keeps looking for it on each step.
		if (GameObject.Find("Watermark") != null)
		{
			theWatermark = GameObject.Find("Watermark");
		}
	}

	// Update is called once per frame
	void FixedUpdate()
	{
		// Mirrors selection onto the Menu children each step: 0 and 2 go to the menuObject1,
		// menuObject3 and selection-button animators with the plain delete-save material, 1 only
		// resets that material, and 3 swaps in the selected delete-save material and updates
		// menuObject1 and menuObject3 but not the button animator.
		if (menu != null) //singleplayer
		{
			if (!usingObjectsNotTextures)
			{
			}
			else //if (usingObjectsNotTextures)
			{
				if (selection == 0)
				{
					Animator menuObject1 = menu.GetComponent<Menu>().menuObject1.GetComponent<Animator>();
					menuObject1.SetInteger("theSelection", selection);
					Animator menuObject3 = menu.GetComponent<Menu>().menuObject3.GetComponent<Animator>();
					menuObject3.SetInteger("theSelection", selection);
					Animator menuSelectionButton = menu.GetComponent<Menu>().menuSelectionButton.GetComponent<Animator>();
					menuSelectionButton.SetInteger("theSelection", selection);
					//delete save
					menu.GetComponent<Menu>().menuObjectDeleteSave.GetComponent<Renderer>().material = menu.GetComponent<Menu>().menuTextureDeleteSave;


				}
				else if (selection == 1)
				{
					menu.GetComponent<Menu>().menuObjectDeleteSave.GetComponent<Renderer>().material = menu.GetComponent<Menu>().menuTextureDeleteSave;
				}
				else if (selection == 2)
				{
					Animator menuObject1 = menu.GetComponent<Menu>().menuObject1.GetComponent<Animator>();
					menuObject1.SetInteger("theSelection", selection);
					Animator menuObject3 = menu.GetComponent<Menu>().menuObject3.GetComponent<Animator>();
					menuObject3.SetInteger("theSelection", selection);
					Animator menuSelectionButton = menu.GetComponent<Menu>().menuSelectionButton.GetComponent<Animator>();
					menuSelectionButton.SetInteger("theSelection", selection);
					menu.GetComponent<Menu>().menuObjectDeleteSave.GetComponent<Renderer>().material = menu.GetComponent<Menu>().menuTextureDeleteSave;
				}
				else if (selection == 3)
				{
					//show the delete save text:
					menu.GetComponent<Menu>().menuObjectDeleteSave.GetComponent<Renderer>().material = menu.GetComponent<Menu>().menuTextureDeleteSaveSelected;
					//hide the other things:
					Animator menuObject1 = menu.GetComponent<Menu>().menuObject1.GetComponent<Animator>();
					menuObject1.SetInteger("theSelection", selection);
					Animator menuObject3 = menu.GetComponent<Menu>().menuObject3.GetComponent<Animator>();
					menuObject3.SetInteger("theSelection", selection);
				}
			}


		}


		if (delayStart == true)
		{
			// Enabled on every step of the countdown, so toggleOnWhenPressPlay must be assigned
			// whenever a confirmation can arm it.
			toggleOnWhenPressPlay.GetComponent<Renderer>().enabled = true;

			// Countdown in fixed steps: a delay of 1.0 at a 0.02 step reaches zero after 50 steps,
			// and after that the chosen branch is entered on each step while this object remains.
			if (delayBeforeLevelSwitch > 0.0f)
			{
				delayBeforeLevelSwitch -= Time.fixedDeltaTime;
			}
			else
			{
				if (selectionChosen == 0)
				{
					LoadSinglePlayerLevel();
				}
				else if (selectionChosen == 1)
				{
					LoadMultiplayerLevel();
				}
				else if (selectionChosen == 2)
				{
					Application.Quit();
				}
			}
		}

		//music should start fading out.
		if (fadeOutMusicStarted == true)
		{
			if (fadeMusicOutAfterButtonPress == true)
			{
				// Each fixed step lowers every listed source by fixedDeltaTime times
				// fadeOutMusicSpeed: at 0.02 with speed 0.5 that is 0.01 per step, about 100 steps
				// from full volume to silence.
				for (int i = 0; i < musicToFadeOut.Length; i++)
				{
					musicToFadeOut[i].volume -= (Time.fixedDeltaTime * fadeOutMusicSpeed);
				}
			}
		}


		// Developer keys are live when no watermark has been found or its disableDevTools is
		// false; holding KeyboardT1 calls DeleteSave on each step while the GameControl singleton
		// exists.
		if (theWatermark == null || theWatermark.GetComponent<Watermark>().disableDevTools == false)
		{
			//delete save for testing/debugging:
			if (Input.GetAxis("KeyboardT1") != 0)
			{
				if (GameControl.control != null)
				{
					GameControl.control.DeleteSave();
				}
			}
		}


		//don't allow the player to immediantly select the save/delete save options when the screen first loads in:
		if (delayBeforeControl > 0.0f)
		{
			delayBeforeControl -= Time.fixedDeltaTime;
		}


		//attractmode movement
		if (delayBeforeControl <= 0.0f)
		{
			// The tracker picks the input source each step: the first joystick's left stick, or
			// the keyboard.
			if (theInputMethodTracker.GetComponent<InputMethodTracker>().controllingWithKeyboard == false)
			{
				SelectionMovement(Input.GetAxis("HorizontalLeftJoy1"), Input.GetAxis("VerticalLeftJoy1"));
			}
			else
			{
				// Arrow keys and A/D are combined into one latch, which reopens only when both
				// pairs are released.
				SelectionMovementKeyboard(Mathf.Max(Input.GetAxis("KeyboardLeft1"), Input.GetAxis("KeyboardA1")), Mathf.Max(Input.GetAxis("KeyboardRight1"), Input.GetAxis("KeyboardD1")));
			}
		}


		// Any key confirms with a full amount and skips the delayBeforeControl wait that guards
		// the button path.
		if (anyKeyToStart == true)
		{
			if (Input.anyKey)
			{
				SelectionConfirmation(1.0f);
			}
		}
		else //if (anyKeyToStart == false)
		{
			if (delayBeforeControl <= 0.0f)
			{
				// Each button confirms on its own. Whichever goes through first sets delayStart,
				// so the later calls leave selectionChosen as it is.
				SelectionConfirmation(Input.GetAxis("AButton1"));
				SelectionConfirmation(Input.GetAxis("KeyboardSpace1"));
				SelectionConfirmation(Input.GetAxis("KeyboardEnter1"));
			}
		}

		// Retries the name lookup on each step while null, so a watermark that appears after Start
		// is still picked up.
		if (theWatermark == null)
		{
			theWatermark = GameObject.Find("Watermark");
		}


		// Shortcuts need allowWorldChoice and an open selection latch, so a stick held off centre
		// also blocks them.
		if (allowWorldChoice == true && allowSelectionChange == true)
		{
			// Checks the scene by name but then reads the cached theWatermark, which the retry
			// above has set once this object exists.
			if (GameObject.Find("Watermark") != null)
			{
				if (theWatermark.GetComponent<Watermark>().disableDevTools == false)
				{
					// World-skip mode takes precedence over chapter select: keys 1 to 5 load the
					// world start scenes directly with no per-key latch, closing the shared latch
					// first.
					if (theWatermark.GetComponent<Watermark>().displayWorldSkipText == true)
					{
						//world skip shortcuts:
						if (Input.GetAxis("Keyboard1") != 0)
						{
							allowSelectionChange = false;
							SceneManager.LoadScene(world01LevelStart);
						}

						if (Input.GetAxis("Keyboard2") != 0)
						{
							allowSelectionChange = false;
							SceneManager.LoadScene(world02LevelStart);
						}

						if (Input.GetAxis("Keyboard3") != 0)
						{
							allowSelectionChange = false;
							SceneManager.LoadScene(world03LevelStart);
						}

						if (Input.GetAxis("Keyboard4") != 0)
						{
							allowSelectionChange = false;
							SceneManager.LoadScene(world04LevelStart);
						}

						if (Input.GetAxis("Keyboard5") != 0)
						{
							allowSelectionChange = false;
							SceneManager.LoadScene(world05LevelStart);
						}
					}
					else if (GameObject.Find("Watermark").GetComponent<Watermark>().disableChapterSelect == false)
					{
						// Keys 1 to 9 and 0 map to chapters 1 to 10. Example with chapter 3
						// locked: the first press clears chapter03Locked and closes its latch,
						// releasing key 3 reopens it, and the next press loads chapter03Scene.
						if (Input.GetAxis("Keyboard1") != 0)
						{
							if (canPressChapter01Button == true)
							{
								if (chapter01Locked == true)
								{
									canPressChapter01Button = false;
									chapter01Locked = false;

								}
								else
								{
									canPressChapter01Button = false;
									SceneManager.LoadScene(chapter01Scene);
								}
							}
						}
						else
						{
							canPressChapter01Button = true;
						}

						if (Input.GetAxis("Keyboard2") != 0)
						{
							if (canPressChapter02Button == true)
							{
								if (chapter02Locked == true)
								{
									canPressChapter02Button = false;
									chapter02Locked = false;

								}
								else
								{
									canPressChapter02Button = false;
									SceneManager.LoadScene(chapter02Scene);
								}
							}
						}
						else
						{
							canPressChapter02Button = true;
						}

						if (Input.GetAxis("Keyboard3") != 0)
						{
							if (canPressChapter03Button == true)
							{
								if (chapter03Locked == true)
								{
									canPressChapter03Button = false;
									chapter03Locked = false;

								}
								else
								{
									canPressChapter03Button = false;
									SceneManager.LoadScene(chapter03Scene);
								}
							}
						}
						else
						{
							canPressChapter03Button = true;
						}

						if (Input.GetAxis("Keyboard4") != 0)
						{
							if (canPressChapter04Button == true)
							{
								if (chapter04Locked == true)
								{
									canPressChapter04Button = false;
									chapter04Locked = false;

								}
								else
								{
									canPressChapter04Button = false;
									SceneManager.LoadScene(chapter04Scene);
								}
							}
						}
						else
						{
							canPressChapter04Button = true;
						}

						if (Input.GetAxis("Keyboard5") != 0)
						{
							if (canPressChapter05Button == true)
							{
								if (chapter05Locked == true)
								{
									canPressChapter05Button = false;
									chapter05Locked = false;

								}
								else
								{
									canPressChapter05Button = false;
									SceneManager.LoadScene(chapter05Scene);
								}
							}
						}
						else
						{
							canPressChapter05Button = true;
						}

						if (Input.GetAxis("Keyboard6") != 0)
						{
							if (canPressChapter06Button == true)
							{
								if (chapter06Locked == true)
								{
									canPressChapter06Button = false;
									chapter06Locked = false;

								}
								else
								{
									canPressChapter06Button = false;
									SceneManager.LoadScene(chapter06Scene);
								}
							}
						}
						else
						{
							canPressChapter06Button = true;
						}

						if (Input.GetAxis("Keyboard7") != 0)
						{
							if (canPressChapter07Button == true)
							{
								if (chapter07Locked == true)
								{
									canPressChapter07Button = false;
									chapter07Locked = false;

								}
								else
								{
									canPressChapter07Button = false;
									SceneManager.LoadScene(chapter07Scene);
								}
							}
						}
						else
						{
							canPressChapter07Button = true;
						}

						if (Input.GetAxis("Keyboard8") != 0)
						{
							if (canPressChapter08Button == true)
							{
								if (chapter08Locked == true)
								{
									canPressChapter08Button = false;
									chapter08Locked = false;

								}
								else
								{
									canPressChapter08Button = false;
									SceneManager.LoadScene(chapter08Scene);
								}
							}
						}
						else
						{
							canPressChapter08Button = true;
						}

						if (Input.GetAxis("Keyboard9") != 0)
						{
							if (canPressChapter09Button == true)
							{
								if (chapter09Locked == true)
								{
									canPressChapter09Button = false;
									chapter09Locked = false;

								}
								else
								{
									canPressChapter09Button = false;
									SceneManager.LoadScene(chapter09Scene);
								}
							}
						}
						else
						{
							canPressChapter09Button = true;
						}

						if (Input.GetAxis("Keyboard0") != 0)
						{
							if (canPressChapter10Button == true)
							{
								if (chapter10Locked == true)
								{
									canPressChapter10Button = false;
									chapter10Locked = false;

								}
								else
								{
									canPressChapter10Button = false;
									SceneManager.LoadScene(chapter10Scene);
								}
							}
						}
						else
						{
							canPressChapter10Button = true;
						}

						// New game plus uses the same pattern, but the unlock is also written to
						// GameControl.control, and the load only happens when the watermark shows
						// displayNewGamePlusText; it then sets isNewGamePlus on the watermark's
						// NewGamePlusControl and loads IntroBlackScreen.
						if (Input.GetAxis("KeyboardR") != 0)
						{
							if (canPressNewGamePlusButton == true)
							{
								if (newGamePlusLocked == true)
								{
									canPressNewGamePlusButton = false;

									newGamePlusLocked = false;
									GameControl.control.newGamePlusIsLocked = false;

								}
								else
								{
									canPressNewGamePlusButton = false;

									if (GameObject.Find("Watermark") != null)
									{
										if (GameObject.Find("Watermark").GetComponent<Watermark>().displayNewGamePlusText == true)
										{
											GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus = true;
											SceneManager.LoadScene("IntroBlackScreen");
										}
									}
								}
							}
						}
						else
						{
							canPressNewGamePlusButton = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// A save counts as present when PlayerPrefs holds a non-empty Level entry; GameControl.Load
	/// then fills savedLevel, which replaces levelToStartGameAt, and without a save the inspector
	/// value is kept.
	/// </summary>
	void LoadSavedSinglePlayerLevel()
	{
		if (pressedLoadSavedSPLevel == false)
		{
			//check for a save:
			string savedLevel4 = PlayerPrefs.GetString("Level");
			//do things if there is a save.
			if (savedLevel4 != string.Empty)
			{
				//load the game in the saved place.
				GameControl.control.Load();
				levelToStartGameAt = GameControl.control.savedLevel;
			}

			pressedLoadSavedSPLevel = true;
			SceneManager.LoadScene(levelToStartGameAt);
		}
	}

	/// <summary>
	/// Starts single player: with cutToBlackTransition it toggles the transition object and turns
	/// off three camera effects on a camera object found by name, which must then be in the scene;
	/// it then loads the level and destroys this menu object, which ends the countdown calls.
	/// </summary>
	void LoadSinglePlayerLevel()
	{
		if (cutToBlackTransition == true)
		{
			cutToBlackTransitionObject.GetComponent<ToggleVisibility>().ToggleVis();

			GameObject.Find("CameraWatchingPlaneAttract07(Clone)").GetComponent<Fisheye>().enabled = false;
			GameObject.Find("CameraWatchingPlaneAttract07(Clone)").GetComponent<Kino.AnalogGlitch>().enabled = false;
			GameObject.Find("CameraWatchingPlaneAttract07(Clone)").GetComponent<Vignetting>().enabled = false;
		}

		// Swaps in the saved level when a save exists, so the next line loads the same scene the
		// helper chose.
		LoadSavedSinglePlayerLevel();
		SceneManager.LoadScene(levelToStartGameAt);

		Destroy(this.gameObject);
	}

	void LoadMultiplayerLevel()
	{
		SceneManager.LoadScene(levelToStartMultiplayerAt);
	}

	/// <summary>
	/// Stick navigation with a 0.5 threshold and a latch. Example: horizontal 0.8 swaps selection
	/// from 0 to 2 and closes allowSelectionChange; staying at 0.8 changes nothing; dropping to 0.3
	/// reopens it for the next push. Left and right do the same swap.
	/// </summary>
	void SelectionMovement(float horizAmount, float vertAmount)
	{
		if (allowSelectionChange == true)
		{
			if (horizAmount >= 0.5f)
			{
				if (selection == 0)
				{ selection = 2; }
				else if (selection == 2)
				{ selection = 0; }

				allowSelectionChange = false;
			}
			if (horizAmount <= -0.5f)
			{
				if (selection == 0)
				{ selection = 2; }
				else if (selection == 2)
				{ selection = 0; }

				allowSelectionChange = false;
			}
		}
		if (horizAmount > -0.5f && horizAmount < 0.5f)
		{
			allowSelectionChange = true;
		}
	}

	/// <summary>
	/// Keyboard navigation needs an axis at exactly 1, so a partial value neither moves the
	/// selection nor reopens the latch; left is tested first, and either key gives the same swap
	/// between 0 and 2.
	/// </summary>
	void SelectionMovementKeyboard(float leftAmount, float rightAmount)
	{
		if (allowSelectionChange == true)
		{
			if (leftAmount == 1)
			{
				if (selection == 0)
				{ selection = 2; }
				else if (selection == 2)
				{ selection = 0; }

				allowSelectionChange = false;
			}
			else if (rightAmount == 1)
			{
				if (selection == 0)
				{ selection = 2; }
				else if (selection == 2)
				{ selection = 0; }

				allowSelectionChange = false;
			}
		}
		if (leftAmount == 0 && rightAmount == 0)
		{
			allowSelectionChange = true;
		}
	}

	/// <summary>
	/// Arms the chosen action from a positive button amount: it records selection as
	/// selectionChosen, starts the music fade when fadeToWhite is set, and sets delayStart only if
	/// delayBeforeLevelSwitch is still above zero.
	/// </summary>
	void SelectionConfirmation(float confirmationButtonAmount)
	{
		if (confirmationButtonAmount > 0.0f)
		{
			if (delayStart == false)
			{
				selectionChosen = selection;
				if (fadeToWhite == true)
				{
					fadeOutMusicStarted = true;
				}
				if (delayBeforeLevelSwitch > 0.0f)
				{
					delayStart = true;
				}
			}
		}
	}

	private void OnGUI()
	{
	}
}
