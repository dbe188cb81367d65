using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton that survives scene loads; it holds chapter unlock state and run counters,
/// reads and writes them through PlayerPrefs, and grants achievements as scenes load.
/// </summary>
public class GameControl : MonoBehaviour
{
    //Variables
    public static GameControl control;
    public GameObject thePauseManager;
    public bool dontSave, simpleSave;
    public string savedLevel;
    public bool continueIsLocked;
    public int currentChapter;
    public bool chapter1IsLocked, chapter2IsLocked, chapter3IsLocked, chapter4IsLocked, chapter5IsLocked, chapter6IsLocked, chapter7IsLocked, chapter8IsLocked, chapter9IsLocked, chapter10IsLocked, newGamePlusIsLocked;
    public string chapter01Scene, chapter02Scene, chapter03Scene, chapter04Scene, chapter05Scene, chapter06Scene, chapter07Scene, chapter08Scene, chapter09Scene, chapter10Scene;
	public int beatGame;
    public Vector3 playerLoadLocation;
    public bool startingFromCheckpoint,permaLockMode,splitScreen, horizontalSplit;
    public float transitionOpacity, transitionOpacity02;
    public Vector3 camLoadLocation;
    public float theDistanceFromPlayer;
    public Color bgColor;
    public float transitionOpacityCam01, transitionOpacity02Cam01, transitionOpacityCam02, transitionOpacity02Cam02;
    public Vector3 camLoadLocationCam01, camLoadLocationCam02;
    public float theDistanceFromPlayerCam01, theDistanceFromPlayerCam02;
    public Color bgColorCam01, bgColorCam02;
    public GameObject[] toggleVisTriggers; //add game objects to the inspector
    public int toggleVisTriggersCount;
    public string[] moveTriggers; //add game objects to the inspector
    public int moveTriggersCount;
    public string[] temp2; //add game  objects to the inspector
    private MainMenuControls theMainMenuControls;
    public int initialCharacter;
    public bool hasBeenToFirstLevel,hasBeenToFinalLevel;
    public int totalScreenWraps,totalScreenLocks,numberOfLevelsComplete;
    public IAchievements achievements;

    //Functions
    void Awake ()
    {
        //Ensure that there is only ONE instance of this game object.
        if (control == null)
        {
            // Only the first instance is kept across loads; any later copy arriving with a new
            // scene destroys itself in the branch below.
            DontDestroyOnLoad (gameObject);
            control = this;
            //Give this gamecontrol object an Achievement Component after it's been created
            gameObject.AddComponent<AchievementsSteam>();
            // The component is added before it is fetched, so achievements is never null on the
            // surviving instance; the null checks in OnLevelWasLoaded only matter if it is later
            // removed.
            achievements = GetComponent<AchievementsSteam>();
            
        }
        else if (control != this) { //There a second game control, so this one is evil
            Destroy (gameObject);
        }

        //IF THIS BOOL IS ON, THEN DON'T SAVE
        if (dontSave == true) {
            // With dontSave on, progress is wiped on every Awake, Start and scene load, so each
            // session begins from a blank save.
            DeleteSave ();
        }
    }
    void Update ()
    {
        if (MainMenu.mainMenu != null) {
            if (MainMenu.mainMenu.LoadedfromLevelSelect == true) {
                // The level-select flag is cleared once the active scene matches the saved level,
                // which lets Save write again after a level-select jump.
                if (savedLevel == SceneManager.GetActiveScene ().name) {
                    MainMenu.mainMenu.LoadedfromLevelSelect = false;
                }
            }
        }
    }
    void Start ()
    {
        if (SceneManager.GetActiveScene ().name == "TrackPlayerZoomOut") {
            hasBeenToFinalLevel = true;
        }
        if (SceneManager.GetActiveScene ().name == "MainMenuTestScene01") {
            hasBeenToFinalLevel = false;
        }
        //THIS IS THE MAIN MENU CHECKER
        if (SceneManager.GetActiveScene ().name == "MainMenuZoomOut02" || SceneManager.GetActiveScene ().name == "MainMenuScroll01" || SceneManager.GetActiveScene().name == GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName) {
            hasBeenToFirstLevel = false;
        }
        if (SceneManager.GetActiveScene ().name == "MainMenuZoomOut02" || SceneManager.GetActiveScene ().name == "MainMenuScroll01" || SceneManager.GetActiveScene().name == GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName) {
			if (GameObject.Find ("MainMenuControls") != null) {
				theMainMenuControls = GameObject.Find ("MainMenuControls").GetComponent<MainMenuControls> ();
			}
            // Loading on the menu fills theMainMenuControls' lock flags; it has to be looked up
            // first, or Load skips pushing the flags to the menu.
            Load();
        }
		if (SceneManager.GetActiveScene ().name == "DetermineWhereToStart") {
			Load ();
		}

        if (dontSave == true) {
            DeleteSave ();
        }
    }
    /// <summary>
    /// Writes progress only when simpleSave is on and dontSave is off.
    /// </summary>
    public void Save() //GAME SAVE
    {
        if (dontSave != true) {
            if (simpleSave) {
                //1.) IF the player doesn't do level select, the state of the chapter should not change,
                //    only their progress through the game should, they should only be unlocked when they beat them
                //2.) IF the player DOES do level select, the state should also be locked in
                if (currentChapter == 1) {
                    // Reaching a locked chapter unlocks it and clears the level-select flag, then
                    // re-enters Save. The flag is now false, so the inner call writes everything
                    // and the outer call writes the same values again.
                    if (chapter1IsLocked == true) {
                        // MainMenu.mainMenu must exist here; a null instance throws before
                        // anything is written.
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter1IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 2) {
                    if (chapter2IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter2IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 3) {
                    if (chapter3IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter3IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 4) {
                    if (chapter4IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter4IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 5) {
                    if (chapter5IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter5IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 6) {
                    if (chapter6IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter6IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 7) {
                    if (chapter7IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter7IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 8) {
                    if (chapter8IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter8IsLocked = false;
                        Save ();
                    }
                }
                if (currentChapter == 9) {
                    if (chapter9IsLocked == true) {
                        MainMenu.mainMenu.LoadedfromLevelSelect = false;
                        chapter9IsLocked = false;
                        Save ();
                    }
                }

                // A level reached through level select writes nothing, so picking a later chapter
                // does not overwrite the real progress.
                if (MainMenu.mainMenu.LoadedfromLevelSelect == true) {
                    return;
                }
                DetermineWhichChaptersAreUnlocked ();
                //set the save of the LEVEL, FOR ALL LEVELS
                PlayerPrefs.SetString ("Level", SceneManager.GetActiveScene ().name);
                // CurrentChapter is written only outside the main menu scenes.
                if (SceneManager.GetActiveScene ().name != "MainMenuZoomOut02" && SceneManager.GetActiveScene ().name != "MainMenuScroll01" && SceneManager.GetActiveScene().name != GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName) {
                    PlayerPrefs.SetInt ("CurrentChapter", currentChapter);
                }
                PlayerPrefs.SetInt ("BeatGame", beatGame);
                PlayerPrefs.SetInt ("InitialCharacter", initialCharacter);
                PlayerPrefs.SetInt ("TotalScreenLocks", totalScreenLocks);
                PlayerPrefs.SetInt ("TotalScreenWraps", totalScreenWraps);
                PlayerPrefs.Save ();
            }
        }
    }


    /// <summary>
    /// Reads progress into the fields, redirects a finished run (chapter 10) to a fresh start, and
    /// pushes lock flags to the menu when it is present.
    /// </summary>
    public void Load()
    {
       
        if (dontSave != true) {
            if (simpleSave) {
                //SET SAVED LEVEL
                //only save the level we're at IF
                //A) the level is NOT the credits scene
                //B) IF the level IS the final scene, the player hasn't made it to the final scene yet!
                //before the player has saved on the final level, they won't be able to go back, once they have though, the credits will load
					if (PlayerPrefs.GetString("Level") == "CreditsLudoLand" && control.hasBeenToFinalLevel == true || PlayerPrefs.GetString("Level") != "CreditsLudoLand") {
                    // A credits save is only taken while hasBeenToFinalLevel is true, so reaching
                    // the credits without that flag set does not make Continue jump to the
                    // credits. && binds tighter than ||, so this reads (credits && final) || not
                    // credits.
                    savedLevel = PlayerPrefs.GetString ("Level");
                }
                //SET CURRENT CHAPTER
                currentChapter = PlayerPrefs.GetInt ("CurrentChapter");
                beatGame = PlayerPrefs.GetInt ("BeatGame");
                initialCharacter = PlayerPrefs.GetInt ("InitialCharacter");
                // Unlocks depend on currentChapter and beatGame, so this has to run after both are
                // read.
                DetermineWhichChaptersAreUnlocked ();
                totalScreenLocks = PlayerPrefs.GetInt ("TotalScreenLocks");
                totalScreenWraps = PlayerPrefs.GetInt ("TotalScreenWraps");
				// Chapter 10 means the run is over: with New Game Plus still locked the player
				// restarts at chapter 0, otherwise at chapter 2. savedLevel only follows the
				// rewrite while hasBeenToFinalLevel is true.
				if (currentChapter == 10) {
					if (newGamePlusIsLocked == true) {
						currentChapter = 0;
						PlayerPrefs.SetString ("Level","IntroBlackScreen");
						if (hasBeenToFinalLevel == true) {
							savedLevel = PlayerPrefs.GetString ("Level");
						}
					} else {
						currentChapter = 2;
						PlayerPrefs.SetString ("Level","World01Level01SECTRTest02");
						if (hasBeenToFinalLevel == true) {
							savedLevel = PlayerPrefs.GetString ("Level");
						}
					}
				}
                //IF THE MAIN MENU EXISTS, SET VARIABLE NAMES TO BOOLS IN THE MAIN MENU CONTROLS SCRIPT
                if (theMainMenuControls != null) {
					theMainMenuControls.newGamePlusLocked = newGamePlusIsLocked;
				}
				if (theMainMenuControls != null) {
                    theMainMenuControls.chapter01Locked = chapter1IsLocked;
                    theMainMenuControls.chapter02Locked = chapter2IsLocked;
                    theMainMenuControls.chapter03Locked = chapter3IsLocked;
                    theMainMenuControls.chapter04Locked = chapter4IsLocked;
                    theMainMenuControls.chapter05Locked = chapter5IsLocked;
                    theMainMenuControls.chapter06Locked = chapter6IsLocked;
                    theMainMenuControls.chapter07Locked = chapter7IsLocked;
                    theMainMenuControls.chapter08Locked = chapter8IsLocked;
                    theMainMenuControls.chapter09Locked = chapter9IsLocked;		
                    theMainMenuControls.chapter10Locked = chapter10IsLocked;			
                }

                // An empty stored level counts as no save; DeleteSave writes defaults and calls
                // Load again, which then reads the "IntroBlackScreen" default.
                if (PlayerPrefs.GetString ("Level") == string.Empty) {
                    DeleteSave ();
                }
            }
        }
    }

    /// <summary>
    /// Resets every saved key to its start value and reloads. If simpleSave is off, nothing
    /// happens.
    /// </summary>
    public void DeleteSave()
    {
        if (simpleSave) {
            PlayerPrefs.SetString ("Level", "IntroBlackScreen");
            PlayerPrefs.SetInt ("CurrentChapter", 0);
            PlayerPrefs.SetInt ("BeatGame", 0);
            PlayerPrefs.SetInt ("InitialCharacter", 0);
            PlayerPrefs.SetInt ("TotalScreenLocks", 0);
            PlayerPrefs.SetInt ("TotalScreenWraps", 0);
			newGamePlusIsLocked = true;
			if (theMainMenuControls != null) {
				theMainMenuControls.newGamePlusLocked = true;
			}
            // This Load call re-enters DeleteSave only while the stored level is empty, and the
            // write above keeps it from staying empty.
            Load ();
        }
    }
    /// <summary>
    /// Unlocks only: this never relocks a chapter. Chapters 1..N plus Continue open for
    /// currentChapter N (1-10); beatGame 1 opens everything, including New Game Plus. Chapter 0 or
    /// any unknown value changes nothing.
    /// </summary>
    void DetermineWhichChaptersAreUnlocked()
    {
        if (beatGame == 1) {
            chapter1IsLocked = false;
            chapter2IsLocked = false;
            chapter3IsLocked = false;
            chapter4IsLocked = false;
            chapter5IsLocked = false;
            chapter6IsLocked = false;
            chapter7IsLocked = false;
            chapter8IsLocked = false;
            chapter9IsLocked = false;
            chapter10IsLocked = false;
            continueIsLocked = false;
            newGamePlusIsLocked = false;
        } else {
		if (currentChapter == 1) {
			chapter1IsLocked = false;
			continueIsLocked = false;
		}
		if (currentChapter == 2) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			continueIsLocked = false;

		}
		if (currentChapter == 3) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			continueIsLocked = false;
		}
		if (currentChapter == 4) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			chapter4IsLocked = false;
			continueIsLocked = false;
		}
		if (currentChapter == 5) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			chapter4IsLocked = false;
			chapter5IsLocked = false;
			continueIsLocked = false;

		}
		if (currentChapter == 6) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			chapter4IsLocked = false;
			chapter5IsLocked = false;
			chapter6IsLocked = false;
			continueIsLocked = false;
		}
		if (currentChapter == 7) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			chapter4IsLocked = false;
			chapter5IsLocked = false;
			chapter6IsLocked = false;
			chapter7IsLocked = false;
			continueIsLocked = false;

		}
		if (currentChapter == 8) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			chapter4IsLocked = false;
			chapter5IsLocked = false;
			chapter6IsLocked = false;
			chapter7IsLocked = false;
			chapter8IsLocked = false;
			continueIsLocked = false;
		}
		if (currentChapter == 9) {
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			chapter4IsLocked = false;
			chapter5IsLocked = false;
			chapter6IsLocked = false;
			chapter7IsLocked = false;
			chapter8IsLocked = false;
			chapter9IsLocked = false;
			continueIsLocked = false;

		}
		if(currentChapter == 10){
			chapter1IsLocked = false;
			chapter2IsLocked = false;
			chapter3IsLocked = false;
			chapter4IsLocked = false;
			chapter5IsLocked = false;
			chapter6IsLocked = false;
			chapter7IsLocked = false;
			chapter8IsLocked = false;
			chapter9IsLocked = false;
			chapter10IsLocked = false;
			continueIsLocked = false;
		}
        }

    }
    /// <summary>
    /// Clears the objects that persist across loads through DontDestroyThisOnLoad, for example
    /// before a reset; this controller stays unless it also carries that script.
    /// </summary>
    public void DestroyObjectsWithDontDestroyThisOnLoadScriptOnThem()
    {
        DontDestroyThisOnLoad[] objectsWithDontDestroyThisOnLoadScriptOnThem = FindObjectsOfType(typeof(DontDestroyThisOnLoad)) as DontDestroyThisOnLoad[];


        foreach (DontDestroyThisOnLoad DontDestroyThisOnLoadScript in objectsWithDontDestroyThisOnLoadScriptOnThem)
        {
            Destroy(DontDestroyThisOnLoadScript.gameObject); //the gameobjects that have this script on them are referenced with ('.gameObject') at the end
        }
    }
    void OnLevelWasLoaded()
    {
        string sceneName = SceneManager.GetActiveScene().name;

        if (sceneName == "TrackPlayerZoomOut") {
            hasBeenToFinalLevel = true;
        }
        if (sceneName == "MainMenuTestScene01") {
            hasBeenToFinalLevel = false;
        }
        // Menu scenes reload progress; every other scene saves on arrival. So each save records
        // the scene being entered.
        if (sceneName == "MainMenuZoomOut02" || sceneName == "MainMenuScroll01" || sceneName == GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName) {
            if(GameObject.Find("MainMenuControls") != null)
            {
                theMainMenuControls = GameObject.Find("MainMenuControls").GetComponent<MainMenuControls>();
            }
            hasBeenToFirstLevel = false;
            Load();
		} else {
            //IF THE LEVEL IS NOT THE MAIN MENU, SAVE ON LEVEL EXIT
            if(dontSave == false)
            {
                Save();
            }
			
		}
        // This check comes after Save, so the flag written with a save reflects the previous
        // value.
        if (sceneName== "GustavMovingLandEndFalling" || sceneName == "World04Level01SECTR") {
            hasBeenToFirstLevel = true;
        }

        if (dontSave == true) {
            DeleteSave ();
        }

        // The opening scene resets the run counters; the world scenes that follow each count one
        // completed level and grant the achievement for the world before it.
        if (sceneName == "GustavMovingLandEndFalling") {
            Debug.Log ("reset");
            //at the very beginning of the game, reset the number of scenes completed as well as the total number of wraps or locks
            //this is slightly cheesable because if you complere an achievement, go back, hit the time,
            //the game resets and you lose the progress you made on completing an achievement
            numberOfLevelsComplete = 0;
            totalScreenWraps = 0;
            totalScreenLocks = 0;
        } else if (sceneName == "World02Level01SECTR") {
            // numberOfLevelsComplete is never saved, so a run that crosses a restart cannot reach
            // 5.
            numberOfLevelsComplete += 1;
            if (achievements != null) {
                achievements.UnlockTrophy (Achievement.BeatWorld1);
            }
        } else if (sceneName == "World03Level01SECTR") {
            numberOfLevelsComplete += 1;
            if (achievements != null) {
                achievements.UnlockTrophy (Achievement.BeatWorld2);
            }
        } else if (sceneName == "World04Level01SECTR") {//WORLD 4 SCENE
            numberOfLevelsComplete += 1;
            if (achievements != null) {
                achievements.UnlockTrophy (Achievement.BeatWorld3);
            }
        } else if (sceneName == "World04Level02SECTR" || sceneName == "World04Level02SECTRSixteenTen") {//WORLD 5 SCENE
            numberOfLevelsComplete += 1;
            if (achievements != null) {
                achievements.UnlockTrophy (Achievement.BeatWorld4);
            }
        } else if (sceneName == "ShrinkScreenEnding02") {
            numberOfLevelsComplete += 1;
            if (achievements != null) {
                achievements.UnlockTrophy (Achievement.BeatWorld5);
            }
            //when the game has reached the credits level AND new game plus is unlocked AND we've been to the final level
        } else if (sceneName == "CreditsLudoLand" && newGamePlusIsLocked == false && hasBeenToFinalLevel == true) {
            if (achievements != null) {
                achievements.UnlockTrophy (Achievement.BeatNewGame);
                // Threshold example: a run with 169 locks qualifies, one with 170 does not; the
                // wrap limit works the same way at 234.
                if (totalScreenLocks <= 169 && numberOfLevelsComplete == 5) {
                    achievements.UnlockTrophy (Achievement.FreezeFrame);
                }
                if (totalScreenWraps <= 234 && numberOfLevelsComplete == 5) {
                    achievements.UnlockTrophy (Achievement.SidedFantasy);
                }
                totalScreenWraps = 0;
                totalScreenLocks = 0;
            }
            //when the game has reached the credits level AND the first playthrough has NOT yet been beat AND we're at the final level
        } else if (sceneName == "CreditsLudoLand" && newGamePlusIsLocked==true && hasBeenToFinalLevel == true && achievements != null) {
			achievements.UnlockTrophy (Achievement.BeatGame);
			if (totalScreenLocks <= 169) {
				achievements.UnlockTrophy (Achievement.FreezeFrame);
			}
			if (totalScreenWraps <= 234) {
				achievements.UnlockTrophy (Achievement.SidedFantasy);
			}
			totalScreenWraps = 0;
			totalScreenLocks = 0;
        }
    }
}
