/*
 * Runs the pause menu: Update polls input each frame, SwitchPause toggles pausing, and
 * unscaled-time animations either slide the icon row or scale the black bar behind it. Choosing a
 * non-resume entry grows the bar and shows a confirmation prompt; confirming grows it further,
 * hides the menu and lets LoadLevel spawn a TV turn-off prefab before loading a scene or quitting.
 * The slide and the scaling share currentLerpTime and EndPosition, and Update runs only one of
 * them per frame. The resume indicator and the load countdown share levelTimer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour {

	//Classes
	public GameObject pauseMenu, playerCamera, iconHandle, iconText, confirmationText, blackBar, timeStamp, pauseText, blackBar2;

	public Image iconImage;

	public GameObject resumeHandle;
	
	//Audio
	public AudioClip clipHover, clipSelect;

	//Sprites
	public Sprite[] spriteList;

	//Counter
	public Text wrapCount;
	public Text lockCount;

	//Ignore input
	public float ignoreJumpTimerBase;
	/// <summary>
	/// Reloaded from ignoreJumpTimerBase on every pause, and counted down in scaled time by Update
	/// only while unpaused, stopping at zero.
	/// </summary>
	public float ignoreJumpTimer;

	//Watermark check
	public GameObject theCameraWatchingNewGamePlusPlane;

	//Bools
	public bool isPaused;
	private bool isConfirmed, isLoading, hasResumed;

	//Ints
	private int selected;

	//Floats
	private float levelTimer, loadTime = 1.5f, currentLerpTime, lerpTime = 10f, EndPosition, defaultScale = 0.5f, maxScale1 = 1.2f, maxScale2 = 8f;

	//String
	private string level = "MainMenuTestScene01";

	//Vector3
	private Vector3 StartPos;

	//Booleans
	private bool lerp, transformPosition, scaleBackground;

	//Scripts
	private NoiseEffect noise;
	private Blink blink;
	private GrayscaleEffect grayscale;
	private Text textIcon;
	private Vignetting vignetting;
	private MonoBehaviour fisheye;
	private Kino.AnalogGlitch analogGlitch;
	private AudioSource audioSource;

	//Tv anim objects
	public GameObject theTVTurnOffAnimation;
	/// <summary>
	/// Set by LoadLevel once the turn-off prefab exists; from then on PauseGame keeps
	/// Time.timeScale at 1 even while paused.
	/// </summary>
	public bool spawnedTVTurnOffAnimation;

	//Watermark
	public GameObject theWatermark;

	// Use this for initialization
	void Start () {
		transformPosition = false;
		scaleBackground = false;
		isPaused = false;
		isConfirmed = false;
		isLoading = false;
		iconImage.enabled = false;
		resumeHandle.SetActive(false);
		selected = 0;

		// The camera effects, this object's Blink and AudioSource, and the icon Text are looked up
		// only when playerCamera is assigned.
		if (playerCamera) {
			noise = playerCamera.GetComponent<NoiseEffect>();
			grayscale = (GrayscaleEffect)playerCamera.GetComponent<GrayscaleEffect>();
			analogGlitch = (Kino.AnalogGlitch)playerCamera.GetComponent<Kino.AnalogGlitch>();
			vignetting = (Vignetting)playerCamera.GetComponent<Vignetting>();
			fisheye = playerCamera.GetComponent("Fisheye") as MonoBehaviour;
			blink = GetComponent<Blink>();
			textIcon = iconText.GetComponent<Text>();
			audioSource = GetComponent<AudioSource>();

		}

		theWatermark = GameObject.Find("Watermark");
	}
	
	// Update is called once per frame
	void Update () {

		if (isPaused)
			PauseGame(true);
		else
			PauseGame(false);

		PauseMenuInput();

		if (lerp)
			MoveMenuIcons(EndPosition);
		else if (scaleBackground)
			BackgroundScale(EndPosition);

		if (isLoading)
			LoadLevel(loadTime, level);

		if (hasResumed)
			ResumeCounter();

		if (!isPaused) {
			if (ignoreJumpTimer > 0)
				ignoreJumpTimer -= Time.deltaTime;
			else
				ignoreJumpTimer = 0;
		}
	}

	//When paused...
	void PauseGame (bool state) {
			if (state) {
				// After the TV prefab spawns, scaled time resumes while the menu is still marked
				// paused.
				if (!spawnedTVTurnOffAnimation) {
					Time.timeScale = 0;
					analogGlitch.scanLineJitter = playerCamera.GetComponent<SPCameraFollowObject>().pauseMenuScanLineJitterAmount;
					analogGlitch.colorDrift = playerCamera.GetComponent<SPCameraFollowObject>().pauseMenuColorDriftAmount;
					vignetting.chromaticAberration = playerCamera.GetComponent<SPCameraFollowObject>().pauseMenuVignetteCaAmount;
				}
				else {
					Time.timeScale = 1;
				}
			}
			else {
				Time.timeScale = 1;
			}

		pauseMenu.SetActive (state);

		if (GameControl.control != null && wrapCount != null && lockCount != null) {
			wrapCount.text = GameControl.control.totalScreenWraps.ToString() + " WRAPS";
			lockCount.text = GameControl.control.totalScreenLocks.ToString() + " LOCKS";
		}
	}

	/// <summary>
	/// Toggles isPaused in one of three branches chosen by the player's SinglePlayerWrap
	/// split-screen settings; only the non-split branch re-shows blackBar on pausing. When the New
	/// Game Plus camera is set, pausing renders through playerCamera and unpausing hands rendering
	/// back.
	/// </summary>
	public void SwitchPause() {
		//If not splitscreen, run as normal
		if (!playerCamera.GetComponent<SPCameraFollowObject>().thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen) {
			if (isPaused) {
				// Unpausing is refused mid-animation: a slide never exceeds 0.3 s, so any nonzero
				// currentLerpTime blocks it, and a bar scale blocks it until 0.4 s of its 2 s run.
				// A refused call leaves isPaused true.
				if (currentLerpTime == 0 || currentLerpTime > 0.4f) {
					isPaused = false;
					CameraFX(false);
					ResetValues();

					if (theCameraWatchingNewGamePlusPlane) {	
						theCameraWatchingNewGamePlusPlane.GetComponent<Camera>().enabled = true;
						playerCamera.GetComponent<Camera>().enabled = false;		
					}	
				}
			}
			else {
				isPaused = true;
				blackBar.SetActive(true);
				CameraFX(true);
				ignoreJumpTimer = ignoreJumpTimerBase;

				if (theCameraWatchingNewGamePlusPlane) {	
					theCameraWatchingNewGamePlusPlane.GetComponent<Camera>().enabled = false;
					playerCamera.GetComponent<Camera>().enabled = true;		
				}	
			}

		}
		//If splitscreen:
		else {
			if (playerCamera.GetComponent<SPCameraFollowObject>().thePlayer.GetComponent<SinglePlayerWrap>().horizontalSplit) {
				if (isPaused) {
					if (currentLerpTime == 0 || currentLerpTime > 0.4f) {
						isPaused = false;
						CameraFX(false);
						ResetValues();

						if (theCameraWatchingNewGamePlusPlane) {		
							theCameraWatchingNewGamePlusPlane.GetComponent<Camera>().enabled = true;
							playerCamera.GetComponent<Camera>().enabled = false;		
						}
					}
				}
				else {
					isPaused = true;
					CameraFX(true);
					ignoreJumpTimer = ignoreJumpTimerBase;

					if (theCameraWatchingNewGamePlusPlane) {	
						theCameraWatchingNewGamePlusPlane.GetComponent<Camera>().enabled = false;
						playerCamera.GetComponent<Camera>().enabled = true;		
					}	
				}
			}
			else {
				if (isPaused) {
					if (currentLerpTime == 0 || currentLerpTime > 0.4f) {
						isPaused = false;
						CameraFX(false);
						ResetValues();

						if (theCameraWatchingNewGamePlusPlane) {	
							theCameraWatchingNewGamePlusPlane.GetComponent<Camera>().enabled = true;
							playerCamera.GetComponent<Camera>().enabled = false;		
						}	
					}
				}
				else {
					isPaused = true;
					CameraFX(true);
					ignoreJumpTimer = ignoreJumpTimerBase;

					if (theCameraWatchingNewGamePlusPlane) {	
						theCameraWatchingNewGamePlusPlane.GetComponent<Camera>().enabled = false;
						playerCamera.GetComponent<Camera>().enabled = true;		
					}	
				}
			}
		}
	}

	/// <summary>
	/// Enables or disables the five camera effects and the local Blink together, and does nothing
	/// without playerCamera.
	/// </summary>
	void CameraFX (bool state) {
		if (playerCamera) {
			noise.enabled = state;
			blink.enabled = state;
			grayscale.enabled = state;
			vignetting.enabled = state;
			fisheye.enabled = state;
			analogGlitch.enabled = state;
		}
	}
	
	void PauseMenuInput() {
		// Nothing here runs once a choice is confirmed, and the pause toggle also waits while the
		// confirmation prompt is showing.
		if (!isConfirmed) {
			if (!confirmationText.activeSelf) {

				if (isPaused) {
					if (Input.GetButtonDown("KeyboardEsc1") || Input.GetButtonDown("StartButton1") || Input.GetButtonDown("KeyboardP1") || Input.GetKeyDown (KeyCode.P) || Input.GetButtonDown("CancelButton")) {
						SwitchPause();
						PauseVolumeController.SetLerpActive();
						// isPaused is still true if SwitchPause refused to unpause, so the resume
						// indicator only appears on a real resume.
						if (isPaused) {
							resumeHandle.SetActive(false);
						}
						else {
							resumeHandle.SetActive (true);
							hasResumed = true;
						}	
					}
					
				}
				else {
					if (Input.GetButtonDown("KeyboardEsc1") || Input.GetButtonDown("StartButton1") || Input.GetButtonDown("KeyboardP1") || Input.GetKeyDown (KeyCode.P)) {
						SwitchPause();
						PauseVolumeController.SetLerpActive();
						if (isPaused) {
							resumeHandle.SetActive(false);
						}
						else {
							resumeHandle.SetActive (true);
							hasResumed = true;
						}	
					}
				}
				
			}
			
			//Inputs
			if (isPaused) {

				//Check left and right inputs
				if (!scaleBackground) {

					//Left...
					if (Input.GetAxis ("HorizontalLeftJoy1") < 0 || Input.GetAxis ("DpadHorizontal") < 0 || Input.GetButtonDown("KeyboardA1") || Input.GetButtonDown("KeyboardLeft1")) {
						// The lerp check lets a held stick or D-pad step only once per 0.3 s
						// slide. Left moves the row +196 units, so selected -1 sits at x = 196.
						if (!lerp) {
							selected--;
							SetLerpActive (196);	
							transformPosition = true;
							SelectionManager();
						}
					}
					//...or right
					else if (Input.GetAxis ("HorizontalLeftJoy1") > 0 || Input.GetAxis("DpadHorizontal") > 0 || Input.GetButtonDown("KeyboardD1") || Input.GetButtonDown("KeyboardRight1")) {
						if (!lerp) {
							selected++;
							SetLerpActive (-196);
							transformPosition = true;
							SelectionManager();
						}
					}
				}

				//Input to choose selection has been made
				if (!transformPosition) {

					//If main menu...
					if (!confirmationText.activeSelf) {
						if (Input.GetButtonDown("KeyboardSpace1") || Input.GetButtonDown("AButton1") || Input.GetButtonDown("KeyboardEnter1")) {
						
							//Resume
							if (selected == 0) {
								SwitchPause();
								PauseVolumeController.SetLerpActive();
								resumeHandle.SetActive(true);
								hasResumed = true;
							}

							//Main menu
							if (selected == 1 || selected == -3) {
								SetScaleActive(maxScale1);
							}
							//Quit game
							if (selected == 2 || selected == -2) {
								SetScaleActive(maxScale1);
							}
							//Main menu
							if (selected == 3 || selected == -1) {
								SetScaleActive(maxScale1);
							}
						
						}
							
	
					}

					//...if confirmation screen...
					else {

						if (Input.GetButtonDown("KeyboardEsc1") || Input.GetButtonDown("CancelButton") || Input.GetButtonDown("KeyboardP1") || Input.GetKeyDown(KeyCode.P)) {
							SetScaleActive(defaultScale);
							confirmationText.SetActive(false);
						}

						if (Input.GetButtonDown("KeyboardSpace1") || Input.GetButtonDown("AButton1") || Input.GetButtonDown("KeyboardEnter1")) {

							if (selected == 1 || selected == -3) {
								textIcon.text = "TAKE A BREAK";
							}
							if (selected == 2 || selected == -2) {
								textIcon.text = "GOODBYE";
								// An empty level makes LoadLevel quit or fall back to the main
								// menu instead of loading a named scene.
								level = string.Empty;
							}
							if (selected == 3 || selected == -1) {
								textIcon.text = "TAKE A BREAK";
							}	
							
							// Grows the bar to maxScale2 and hides the menu; Update then calls
							// LoadLevel every frame until it finishes.
							SetScaleActive(maxScale2);
							ConfirmationActive();
							isLoading = true;

							//Sound
							audioSource.clip = clipSelect;
							audioSource.Play();
						}		
					}	
				}
			}
		}
	}

	/// <summary>
	/// Entries repeat every four steps, so an index and that index minus four show the same label,
	/// e.g. 1 and -3 both show MAIN MENU. Resume keeps the previous sprite, since iconImage stays
	/// hidden until ConfirmationActive.
	/// </summary>
	void SelectionManager() {

		//Select Icon also is the Text displayed
		if (selected == -3 || selected == 1) {
			textIcon.text = "MAIN MENU";
			iconImage.sprite = spriteList[0];
		}
		if (selected == -1 || selected == 3) {
			textIcon.text = "MAIN MENU";
			iconImage.sprite = spriteList[0];
		}

		if (selected == 0 || selected == 4 || selected == -4) {
			textIcon.text = "RESUME";
		}

		if (selected == 2 || selected == -2) {
			textIcon.text = "QUIT GAME";
			iconImage.sprite = spriteList[1];
		}
	}

	/// <summary>
	/// Hides the carousel, prompt, timestamp, title, second bar and wrap counter, then shows
	/// iconImage with the sprite SelectionManager last set.
	/// </summary>
	void ConfirmationActive() {
		iconHandle.SetActive(false);
		confirmationText.SetActive(false);
		timeStamp.SetActive(false);
		pauseText.SetActive(false);
		blackBar2.SetActive(false);
		wrapCount.enabled = false;
		blink.enabled = false;
		isConfirmed = true;
		
		iconImage.enabled = true;
	}
	
	/// <summary>
	/// Starts a 0.3 s slide of iconHandle by EndPos units from its current local position, hiding
	/// the bar, label and prompt until MoveMenuIcons ends it.
	/// </summary>
	void SetLerpActive (float EndPos) {
		lerp = true;
		currentLerpTime = 0;
		EndPosition = EndPos;

		lerpTime = 0.3f;

		transformPosition = true;
		StartPos = iconHandle.transform.localPosition;
		blackBar.SetActive(false);
		iconText.SetActive(false);
		confirmationText.SetActive(false);
	}
	
	/// <summary>
	/// Starts a 2 s scale of blackBar toward the uniform scale EndPos, reusing currentLerpTime and
	/// EndPosition from the slide.
	/// </summary>
	void SetScaleActive (float EndPos) {
		currentLerpTime = 0;
		EndPosition = EndPos;
		lerpTime = 2.0f;
		scaleBackground = true;
	}

	void MoveMenuIcons (float EndPos) {
		// Uses unscaled time because timeScale is 0 while paused; e.g. after 0.15 s the handle is
		// halfway, at StartPos.x + EndPos/2.
		currentLerpTime = Mathf.Min(currentLerpTime + Time.unscaledDeltaTime, lerpTime);
		Vector3 v = StartPos;
		v.x = Mathf.Lerp(StartPos.x, StartPos.x + EndPos, currentLerpTime / lerpTime);
		iconHandle.transform.localPosition = v;

		if (currentLerpTime >= lerpTime) {
			currentLerpTime = 0;
			lerp = false;
			transformPosition = false;
			blackBar.SetActive(true);
			blackBar.transform.localScale = new Vector3 (defaultScale, defaultScale, 1);
			iconText.SetActive(true);

			//Sound
			audioSource.clip = clipHover;
			audioSource.Play();

			// After four steps in one direction the row is at ±784, which shows the same entry as
			// 0, so it snaps back to the origin and selected resets.
			if (selected <= -4 || selected >= 4) {
				iconHandle.transform.localPosition = new Vector3(0, 0, 0);
				selected = 0;
			}
		}
	}

	void BackgroundScale (float EndPos) {

		currentLerpTime += Time.unscaledDeltaTime;
		if (currentLerpTime > lerpTime) {
			currentLerpTime = lerpTime;
		}

		float perc = currentLerpTime / lerpTime;

		if (scaleBackground) {
			// Each frame lerps from the current scale, not a fixed start, so the bar closes in
			// faster than perc alone suggests: at perc 0.1, going from 0.5 toward 1.2, it jumps to
			// 0.57.
			Vector3 v = blackBar.transform.localScale;
			v.x = Mathf.Lerp(blackBar.transform.localScale.x, EndPos, perc);
			v.y = Mathf.Lerp(blackBar.transform.localScale.y, EndPos, perc);
			blackBar.transform.localScale = new Vector3(v.x, v.y, 1);
		}

		// For the 1.2 and 0.5 targets, scaling stops once perc reaches 0.2 (0.4 s), and only the
		// larger target reveals the prompt. The maxScale2 run keeps going to the end.
		if (perc >= 0.2f && EndPos < maxScale2) {
			if (EndPos > defaultScale) {
				confirmationText.SetActive(true);

				//Sound
				audioSource.clip = clipSelect;
				audioSource.Play();
			}
			scaleBackground = false;
		}

		if (perc < 1) {
			perc = Mathf.Sin(perc * Mathf.PI * 0.5f);
		}
		else {
			perc = 0;
			currentLerpTime = 0;
			// At the end, a maxScale2 run restarts from zero instead of stopping, so the bar keeps
			// scaling until SwitchPause resets it or the scene changes.
			if (EndPos != maxScale2) {
				scaleBackground = false;
			}
		}
	}

	/// <summary>
	/// Shares levelTimer with LoadLevel and hides the resume indicator after loadTime (1.5 s) of
	/// unscaled time.
	/// </summary>
	void ResumeCounter () {
		levelTimer += Time.unscaledDeltaTime;
		if (levelTimer >= loadTime) {
			resumeHandle.SetActive(false);
			levelTimer = 0;
			hasResumed = false;
		}
	}

	void LoadLevel (float duration, string Level) {
		levelTimer += Time.unscaledDeltaTime;

		// With the default 1.5 s duration, the TV turn-off prefab spawns once at 0.75 s, 15 units
		// ahead on the parent's z axis, as the parent's child.
		if (levelTimer >= duration - 0.75f && !spawnedTVTurnOffAnimation) {

			//Spawn the animation prefab, then set it to be child
			GameObject TVAnim = Instantiate(theTVTurnOffAnimation, new Vector3(transform.parent.transform.position.x, transform.parent.transform.position.y, transform.parent.transform.position.z + 15.0f), Quaternion.Euler(90, 180, 0)) as GameObject;
			TVAnim.transform.parent = transform.parent;

			transform.parent.gameObject.GetComponent<NoiseEffect>().enabled = false;
			transform.parent.gameObject.GetComponent<SPCameraFollowObject>().thePaperTextureOverlay.enabled = false;

			spawnedTVTurnOffAnimation = true;
		}

		if (levelTimer >= duration) {
			
			// SwitchPause runs ResetValues, which rewrites the level field, but Level was already
			// passed in, so the chosen scene still loads after DontDestroy objects are cleared.
			if (Level != string.Empty) {
				SwitchPause();
				Time.timeScale = 1;
				GameControl.control.DestroyObjectsWithDontDestroyThisOnLoadScriptOnThem();
				SceneManager.LoadScene(Level);
				PauseVolumeController.kill = true;
			}
			else if (GameObject.Find("Watermark").GetComponent<Watermark>().conventionMode == false && GameObject.Find("Watermark").GetComponent<Watermark>().QAPressRandomButtonMode == false) {
				// An empty level quits the application unless the Watermark is in convention or QA
				// mode; in those modes the main menu scene loads instead.
				QuitGame();
			}
			else {
				SwitchPause();
				Time.timeScale = 1;
				GameControl.control.DestroyObjectsWithDontDestroyThisOnLoadScriptOnThem();
				SceneManager.LoadScene("MainMenuTestScene01");
				PauseVolumeController.kill = true;
			}

			isLoading = false;
			levelTimer = 0;
		}
	}

	void QuitGame () {
		Application.Quit();
	}

	/// <summary>
	/// Called on every unpause, returning the menu to the RESUME entry at the origin and re-showing
	/// what ConfirmationActive hid.
	/// </summary>
	void ResetValues () {
		blackBar.transform.localScale = new Vector3 (defaultScale, defaultScale, 1);
		iconHandle.transform.localPosition = new Vector3(0, 0, 0);
		transformPosition = false;
		scaleBackground = false;
		isPaused = false;
		isConfirmed = false;
		lerp = false;
		iconImage.enabled = false;
		hasResumed = false;
		selected = 0;
		currentLerpTime = 0;
		levelTimer = 0;
		wrapCount.enabled = true;
		iconHandle.SetActive(true);
		timeStamp.SetActive(true);
		pauseText.SetActive(true);
		blackBar2.SetActive(true);
		confirmationText.SetActive(false);
		// Replaces the initial level name with the Watermark's main menu name, so from the first
		// unpause on, that is the scene that gets loaded.
		level = GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName;
		
		textIcon.text = "RESUME";
	}
}
