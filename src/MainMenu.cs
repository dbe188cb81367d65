/*
 * Runs the main menu: Start caches the image effects from cameraPlane, reads the saved level name
 * from PlayerPrefs, picks the fade texture, and colors the headline texts and chapter diamonds by
 * whether GameControl reports the game as beaten. Update works from flags. While isLoading is set,
 * it counts toward a scene load or a quit. Otherwise, once the logo flicker has finished, it swaps
 * between the logo and icon panels and reads menu input. The index in selected drives
 * SelectionManager's highlighting, ActivateConfirmation's panel switching and ConfirmAction's quit
 * path. The four glitch animations all advance the one currentLerpTime counter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Kino;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Start looks up the glitch, grayscale, vignette, noise, audio and flicker components, the
	/// saved level and the camera only when this is assigned.
	/// </summary>
	public GameObject cameraPlane;

	public GameObject handleLogo;
	public GameObject handleIcons;
	public GameObject handleCredits;
	public GameObject handleLevel;
	public GameObject handleQuit;
	public GameObject logo;
	public GameObject watermark;

	public Material glitchMat;
	GameObject WrapTrackPlane03;

	public AudioClip clipHover;
	public AudioClip clipSelect;
	public AudioClip deathTrigger;
	public GameObject noWrap;

	public Sprite newGame;
	public Sprite resume;

	public GameObject theMainMenuMusic;
	public GameObject theMainMenuAmbience;

	public Text textPlay;
	public Text goodbyeText;
	public Image quitBG;

	public Text playText;
	public Text levelText;
	public Text creditsText;
	public Text quitText;

	public Text[] headlineTexts;
	public Image[] levelDiamonds;
	public Image border;

	/// <summary>
	/// Menu index: 0 play, 1 level select, 2 credits, 3 quit. Navigation calls SelectionManager
	/// before wrapping, so SelectionManager can see 4 or -1, which it treats as 0 and 3.
	/// </summary>
	private int selected;
	private bool isLoading;
	/// <summary>
	/// Seconds of unscaled time that LoadLevel waits before loading or quitting. This matches
	/// lerpTime, so the play and quit animations finish as it fires.
	/// </summary>
	private float loadTime = 3.0f;
	/// <summary>
	/// Scene name passed to LoadLevel. ConfirmAction sets it to empty, which makes LoadLevel quit
	/// the application instead.
	/// </summary>
	string level = "IntroBlackScreen";
	private float levelTimer;
	private bool isConfirmed;
	/// <summary>
	/// Seconds before another stick or d-pad step is accepted. Update counts it down.
	/// </summary>
	private float controllerDelay;

	private bool levelSelectActive;

	/// <summary>
	/// Shared by PlayAnimation, QuitAnimation and both transition methods, each of which resets it
	/// to 0 when it reaches its end.
	/// </summary>
	private float currentLerpTime;
	private float lerpTime = 3f;
	private bool lerp;
	private float EndPosition = 1f;


	private bool quit;

	private Text textIcon;

	AnalogGlitch analogGlitch;
	AudioSource audioSource;
	TextureScroll bgScroll;
	GrayscaleEffect grayscale;
	Vignetting vignetting;
	NoiseAndGrain noise;
	OnOffFlicker flicker;

	/// <summary>
	/// Blocks MainMenuInput for 0.25 s after ActivateMenu swaps panels.
	/// </summary>
	private float enableInputDelay;

	private bool transitionStart;
	private bool transitionEnd;
	/// <summary>
	/// Length in seconds of each half of the short glitch burst played on panel changes.
	/// </summary>
	private float transitionTime = 0.1f;

	Vector3 defaultScale = new Vector3(0.035f, 0.035f, 1);
	Vector3 maxScale = new Vector3(0.070f, 0.070f, 1);

	GameObject theCamera;

	public Texture2D fadeToWhiteTexture;
	public Texture2D fadeToBlackTexture;

	public string[] fadeToWhiteLevels;
	public string[] fadeToBlackLevels;

	public GameObject theTurnOffTVAnimation;
	public bool spawnedTurnOffTVAnimation;

	/// <summary>
	/// Fraction of QuitAnimation's progress after which the TV-off prefab is spawned once. With
	/// lerpTime at 3 s, 0.88 is about 2.64 s.
	/// </summary>
	public float timeRatioToSpawnTVOffAnimationAt = 0.88f;

	public Text[] newGamePlusUnlockedText;

	/// <summary>
	/// Set in Start to the instance that ran last.
	/// </summary>
	public static MainMenu mainMenu;

	/// <summary>
	/// SelectionManager sets this to true when level select is highlighted, unless the Watermark
	/// dev flag is on, and to false when play is highlighted.
	/// </summary>
	public bool LoadedfromLevelSelect;

	// Use this for initialization
	void Start ()
	{
		mainMenu = this;
		if (cameraPlane) {
			analogGlitch = cameraPlane.GetComponent<AnalogGlitch> ();
			grayscale = cameraPlane.GetComponent<GrayscaleEffect> ();
			vignetting = cameraPlane.GetComponent<Vignetting> ();
			noise = cameraPlane.GetComponent<NoiseAndGrain> ();
			audioSource = GetComponent<AudioSource> ();
			flicker = logo.GetComponent<OnOffFlicker> ();
			// The level must be read before DetermineFadeToWhiteOrBlack, which compares it against
			// the fade lists.
			level = PlayerPrefs.GetString ("Level");

			theCamera = GameObject.Find ("SPCamera1");

			DetermineFadeToWhiteOrBlack ();

		}

		if (GameControl.control != null) {
			
			if (GameControl.control.beatGame == 1) {
				textPlay.text = "NEW GAME+";
			} else {
				textPlay.text = "PLAY GAME";
			}

		}

		theMainMenuMusic = GameObject.Find ("level1_melodic");
		theMainMenuAmbience = GameObject.Find ("ambience-summer-mainmenu");



		// After the game is beaten, the unlock notices are shown and the headlines turn yellow.
		// Otherwise the notices are hidden and a white rule is shown.
		if (GameControl.control.beatGame == 1) {
		 
		 for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

				newGamePlusUnlockedText[i].enabled = true;
				
		 }

			for (int i = 0; i < headlineTexts.Length; i++) {
				headlineTexts [i].text = "NEW GAME+ UNLOCKED!";
				headlineTexts [i].color = Color.yellow;
			}

		} else {

			for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

				newGamePlusUnlockedText[i].enabled = false;

			}

			for (int i = 0; i < headlineTexts.Length; i++) {
				headlineTexts [i].text = "=====================";
				headlineTexts [i].color = Color.white;
			}
			
		}


		// Black marks a locked chapter and gray an unlocked one. Diamonds 1 to 9 follow chapter1
		// to chapter9. Diamond 0 follows chapter10 and turns black only once hasBeenToFirstLevel
		// is also true. The array needs at least 10 entries. After the game is beaten, every
		// diamond is yellow.
		if (GameControl.control.beatGame != 1) {
			if (GameControl.control.chapter1IsLocked) {
				levelDiamonds [1].color = Color.black;
			} else {
				levelDiamonds [1].color = Color.gray;
			}

			if (GameControl.control.chapter2IsLocked) {
				levelDiamonds [2].color = Color.black;
			} else {
				levelDiamonds [2].color = Color.gray;
			}

			if (GameControl.control.chapter3IsLocked) {
				levelDiamonds [3].color = Color.black;
			} else {
				levelDiamonds [3].color = Color.gray;
			}

			if (GameControl.control.chapter4IsLocked) {
				levelDiamonds [4].color = Color.black;
			} else {
				levelDiamonds [4].color = Color.gray;
			}

			if (GameControl.control.chapter5IsLocked) {
				levelDiamonds [5].color = Color.black;
			} else {
				levelDiamonds [5].color = Color.gray;
			}

			if (GameControl.control.chapter6IsLocked) {
				levelDiamonds [6].color = Color.black;
			} else {
				levelDiamonds [6].color = Color.gray;
			}

			if (GameControl.control.chapter7IsLocked) {
				levelDiamonds [7].color = Color.black;
			} else {
				levelDiamonds [7].color = Color.gray;
			}

			if (GameControl.control.chapter8IsLocked) {
				levelDiamonds [8].color = Color.black;
			} else {
				levelDiamonds [8].color = Color.gray;
			}

			if (GameControl.control.chapter9IsLocked) {
				levelDiamonds [9].color = Color.black;
			} else {
				levelDiamonds [9].color = Color.gray;
			}

			if (GameControl.control.chapter10IsLocked && GameControl.control.hasBeenToFirstLevel) {
				levelDiamonds [0].color = Color.black;
			} else {
				levelDiamonds [0].color = Color.gray;
			}

		} else {
			for (int i = 0; i < levelDiamonds.Length; i++) {
				levelDiamonds [i].color = Color.yellow;
			}
		}

	}
	
	// Update is called once per frame
	void Update ()
	{ 

		// While a load or quit is pending, all menu input is skipped.
		if (isLoading) {
			LoadLevel (loadTime, level);
		} else {

			// Input stays off until the logo flicker's turnOnDelay reaches zero.
			if (flicker.turnOnDelay <= 0) {

				if (handleLogo.activeSelf) {
					ActivateMenu (true);

				} else if (handleIcons.activeSelf) {
					ActivateMenu (false);
				}

				// Setting enableInputDelay in ActivateMenu stops the same button press from also
				// reaching MainMenuInput in this frame.
				if (handleLogo.activeSelf == false) {
					if (enableInputDelay <= 0) {
						MainMenuInput ();
					}
				}
			}
		}

		// The scrolling background is looked up by name each frame until it exists. After that,
		// its TextureScroll is fetched every frame for ActivateConfirmation.
		if (!WrapTrackPlane03) {
			WrapTrackPlane03 = GameObject.Find ("WrapTrackPlane03(Clone)");
		} else {
			bgScroll = WrapTrackPlane03.GetComponent<TextureScroll> ();
		}

		// When both flags are set, the play animation runs before the quit animation.
		if (lerp) {
			PlayAnimation (EndPosition);
		} else if (quit) {
			QuitAnimation (EndPosition);
		} 

		if (transitionStart) {
			TransitionStartAnimation ();
		} else if (transitionEnd) {
			TransitionEndAnimation ();
		}

			
		// These countdowns use fixedDeltaTime rather than frame time. If fixedDeltaTime is 0.02, a
		// 0.4 delay lasts 20 Update calls however long each frame takes.
		if (controllerDelay > 0) {
			controllerDelay -= Time.fixedDeltaTime;
		}

		if (enableInputDelay > 0) {
			enableInputDelay -= Time.fixedDeltaTime;
		}
	}

	/// <summary>
	/// isOn true means the logo is showing and a confirm button opens the icons. false means the
	/// icons are showing and a cancel button returns to the logo. Both start the glitch transition.
	/// </summary>
	void ActivateMenu (bool isOn)
	{  
		
		if (isOn == true) {
			if (Input.GetButtonDown ("KeyboardSpace1") || Input.GetButtonDown ("AButton1") || Input.GetButtonDown ("KeyboardEnter1")) {
				handleIcons.SetActive (true);
				handleLogo.SetActive (false);
				enableInputDelay = 0.25f;
				transitionStart = true;
			}
		} else if (isOn == false) {
			if (Input.GetButtonDown ("KeyboardEsc1") || Input.GetButtonDown ("CancelButton") || Input.GetButtonDown ("KeyboardP1")) {
				handleIcons.SetActive (false);
				handleLogo.SetActive (true);
				enableInputDelay = 0.25f;
				transitionStart = true;
			}

		}
	}

	/// <summary>
	/// The confirmed and unconfirmed blocks are separate ifs. After a cancel clears isConfirmed,
	/// the navigation block still runs in the same frame.
	/// </summary>
	void MainMenuInput ()

	{  
		
		if (isConfirmed) {
			
			if (Input.GetButtonDown ("KeyboardEsc1") || Input.GetButtonDown ("CancelButton") || Input.GetButtonDown ("KeyboardP1") || Input.GetKeyDown (KeyCode.P)) {
				DeactivateConfirmation ();
			} else if (Input.GetButtonDown ("KeyboardSpace1") || Input.GetButtonDown ("AButton1") || Input.GetButtonDown ("KeyboardEnter1")) {
				ConfirmAction ();
			} 

		}

		if(!isConfirmed)

		{
			//d-pad movement. Needs to go before axis otherwise duplications will occur 
			if (Input.GetAxis ("VerticalLeftJoy1") > 0.5f || Input.GetAxis ("DpadVertical") < 0) {
				// Stick and d-pad steps are throttled by controllerDelay. Keyboard presses use
				// GetButtonDown, so they fire once per press without it.
				if (controllerDelay <= 0) {
					selected += 1;
					SelectionManager ();
					audioSource.clip = clipHover;
					audioSource.Play ();
					controllerDelay = 0.4f;
					// Wrapping comes after SelectionManager. Moving down from 3 gives 4, which
					// highlights play, and then selected is stored as 0.
					if (selected >= 4) {
						selected = 0;
					}
				}
			} else if (Input.GetAxis ("DpadVertical") < 0) {
				if (controllerDelay <= 0) {
					selected += 1;
					SelectionManager ();
					audioSource.clip = clipHover;
					audioSource.Play ();
					controllerDelay = 0.6f;
					if (selected >= 4) {
						selected = 0;
					}
				}
			} else if (Input.GetButtonDown ("KeyboardS1")  || Input.GetButtonDown ("KeyboardDown1")) {
				selected += 1;
				SelectionManager ();
				audioSource.clip = clipHover;
				audioSource.Play ();
				if (selected >= 4) {
					selected = 0;
				}
			} else if (Input.GetAxis ("VerticalLeftJoy1") < -0.5f) {
				if (controllerDelay <= 0) {
					selected -= 1;
					SelectionManager ();
					audioSource.clip = clipHover;
					audioSource.Play ();
					controllerDelay = 0.4f;
					// Moving up from 0 gives -1, which SelectionManager highlights as quit, and
					// then selected is stored as 3.
					if (selected <= -1) {
						selected = 3;
					}
				}
			} else if (Input.GetAxis ("DpadVertical") > 0) {
				if (controllerDelay <= 0) {
					selected -= 1;
					SelectionManager ();
					audioSource.clip = clipHover;
					audioSource.Play ();
					controllerDelay = 0.6f;
					if (selected <= -1) {
						selected = 3;
					}
				}
			} else if (Input.GetButtonDown ("KeyboardW1") || Input.GetButtonDown ("KeyboardUp1")) {
				selected -= 1;
				SelectionManager ();
				audioSource.clip = clipHover; 
				audioSource.Play ();
				if (selected <= -1) {
					selected = 3;
				}
			} 



			if (Input.GetButtonDown ("KeyboardSpace1") || Input.GetButtonDown ("AButton1") || Input.GetButtonDown ("KeyboardEnter1")) {
				// Confirm is ignored while the level select panel is open.
				if(levelSelectActive == false)
				{
					ActivateConfirmation ();
				}
			} 

		}

	}

	void SelectionManager ()
	{

		// Recolors the menu labels for the current index: the chosen item turns yellow, or red for
		// quit, and the labels it sets beside it turn white.
		if (selected == 0 || selected == 4) {
			playText.color = Color.yellow;
			levelText.color = Color.white;
			quitText.color = Color.white;
			LoadedfromLevelSelect = false;
		} 

		if (selected == 1){
			playText.color = Color.white;
			levelText.color = Color.yellow;
			creditsText.color = Color.white;

			if(Watermark.theWatermark.devAllowSaveFromLevelSelect == false)
			{

				LoadedfromLevelSelect = true;

			}
		} 

		if (selected == 2) {
			creditsText.color = Color.yellow;
			levelText.color = Color.white;
			quitText.color = Color.white;
		
		} 

		if (selected == 3 || selected == -1) {
			creditsText.color = Color.white;
			playText.color = Color.white;
			quitText.color = Color.red;
		}

		// The headline text depends on beatGame. The headline and border turn red while quit is
		// highlighted, and the border is white otherwise.
		if (GameControl.control.beatGame == 1) {

			if (selected == 3 || selected == -1) {
				for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

					newGamePlusUnlockedText[i].enabled = true;

				}

				for (int i = 0; i < headlineTexts.Length; i++) {
					headlineTexts [i].text = "NEW GAME+ UNLOCKED!";
					headlineTexts [i].color = Color.red;

					border.color = Color.red;
				}

			} else {
				
				for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

					newGamePlusUnlockedText[i].enabled = true;

				}

				for (int i = 0; i < headlineTexts.Length; i++) {
					headlineTexts [i].text = "NEW GAME+ UNLOCKED!";
					headlineTexts [i].color = Color.yellow;
			
					border.color = Color.white;
				}

			}


		} else {

		
			if (selected == 3 || selected == -1) {
				for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

					newGamePlusUnlockedText[i].enabled = false;

				}

				for (int i = 0; i < headlineTexts.Length; i++) {
					headlineTexts [i].text = "=====================";
					headlineTexts [i].color = Color.red;
					border.color = Color.red;
				}
			} else {

				for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

					newGamePlusUnlockedText[i].enabled = false;

				}

				for (int i = 0; i < headlineTexts.Length; i++) {
					headlineTexts [i].text = "=====================";
					headlineTexts [i].color = Color.white;
					border.color = Color.white;
				}
			}

		}

	}

	void ActivateConfirmation ()
	{
		
		// In convention or QA random-button mode, quit cannot be confirmed: isConfirmed stays
		// false and no select sound plays.
		if (GameObject.Find ("Watermark").GetComponent<Watermark> ().conventionMode || GameObject.Find ("Watermark").GetComponent<Watermark> ().QAPressRandomButtonMode) {
			if (selected != 3 && selected != -1) {
				isConfirmed = true;
				audioSource.clip = clipSelect;	
				audioSource.Play ();
			}
		} else {

			isConfirmed = true;
			audioSource.clip = clipSelect;	
			audioSource.Play ();
		}

		// Play starts the LoadLevel countdown and PlayAnimation, scrolls the background up, spawns
		// noWrap, and lets the menu music and ambience begin fading.
		if (selected == 0 || selected == 4) {
			isLoading = true;
			bgScroll.ScrollUp ();
			lerp = true;	
			Instantiate (noWrap, new Vector3 (0f, 0f, 0f), Quaternion.identity);

			theMainMenuMusic.GetComponent<MusicAndSoundFadeIn>().dontStartFadeYet = false;
			theMainMenuAmbience.GetComponent<MusicAndSoundFadeIn>().dontStartFadeYet = false;


		} 

		// levelSelectActive blocks further confirms until DeactivateConfirmation closes the panel.
		if (selected == 1) {
			handleLevel.SetActive (true);
			handleIcons.SetActive (false);
			levelSelectActive = true;
			transitionStart = true;
		} 

		if (selected == 2) {
			handleCredits.SetActive (true);
			handleIcons.SetActive (false);
			transitionStart = true;
		} 

		// Quit only opens the confirmation panel. A second confirm, handled in ConfirmAction, does
		// the quitting.
		if (selected == 3 || selected == -1) {

			if (GameObject.Find ("Watermark").GetComponent<Watermark> ().conventionMode || GameObject.Find ("Watermark").GetComponent<Watermark> ().QAPressRandomButtonMode) {

			} else {


				handleQuit.SetActive (true);
				handleIcons.SetActive (false);
				transitionStart = true;
			}

		} 

	}

	/// <summary>
	/// Returns to the icon panel, clears isConfirmed and grayscale, and hides the panel that
	/// matches selected.
	/// </summary>
	void DeactivateConfirmation ()
	{
		handleIcons.SetActive (true);
		isConfirmed = false;
		grayscale.enabled = false;
		if (selected == 1) {
			handleLevel.SetActive (false);
			levelSelectActive = false;
			transitionStart = true;
		} 

		if (selected == 2) {
			handleCredits.SetActive (false);
			transitionStart = true;
		} 

		if (selected == 3 || selected == 4) {
			handleQuit.SetActive (false);
			transitionStart = true;
		} 
	}

	void ConfirmAction ()
	{

		// Acts only when quit is selected. The empty level makes LoadLevel call QuitGame after
		// loadTime, and the quit flag makes Update run QuitAnimation.
		if (selected == -1 || selected == 3) {


			if (GameObject.Find ("Watermark").GetComponent<Watermark> ().conventionMode || GameObject.Find ("Watermark").GetComponent<Watermark> ().QAPressRandomButtonMode) {
				
			} else {
				isLoading = true;
				quit = true;
				level = string.Empty;
				audioSource.clip = deathTrigger;
				audioSource.pitch = 1.0f;
				audioSource.Play ();
			}
		} 

	}
		
	/// <summary>
	/// Advances currentLerpTime by unscaled time, clamped to lerpTime, and uses perc from 0 to 1 to
	/// raise the glitch strengths toward EndPos and the volume toward 1. For example, at 1.5 s perc
	/// is 0.5 and scanLineJitter is 0.1 + 0.9 × 0.5 = 0.55. Each frame it also re-reads the level,
	/// re-picks the fade texture and sets startFade on the camera fade.
	/// </summary>
	void PlayAnimation (float EndPos)
	{
		currentLerpTime += Time.unscaledDeltaTime;

		if (currentLerpTime > lerpTime) { 
			currentLerpTime = lerpTime;
		}

		if (level != PlayerPrefs.GetString ("Level")) {
			level = PlayerPrefs.GetString ("Level");
		} 

		if (GameControl.control != null) {
			if (GameControl.control.beatGame == 1) {
				GameObject.Find ("Watermark").GetComponent<NewGamePlusControl> ().isNewGamePlus = true;
			} 
		} 


		DetermineFadeToWhiteOrBlack ();

		theCamera.GetComponent<FadeInOutGUI>().startFade = true;

		float perc = currentLerpTime / (lerpTime);

		analogGlitch.scanLineJitter = Mathf.Lerp (0.1f, EndPos, perc);
		analogGlitch.colorDrift = Mathf.Lerp (0.1f, EndPos, perc);
		analogGlitch.verticalJump = Mathf.Lerp (0.01f, EndPos, perc);

		audioSource.volume = Mathf.Lerp (0.01f, 1.0f, perc);

		// At full progress the timer resets and lerp clears, so Update stops calling this.
		if (perc >= 1.0f) {
			perc = 0;
			currentLerpTime = 0;
			lerp = false;
		} else {
			perc = Mathf.Sin (perc * Mathf.PI * 0.5f);
		}
			
	}

	/// <summary>
	/// Raises the glitch over transitionTime and then hands off to TransitionEndAnimation, which
	/// lowers it again, giving a burst of about 0.2 s.
	/// </summary>
	void TransitionStartAnimation ()
	{
		currentLerpTime += Time.unscaledDeltaTime;

		if (currentLerpTime > transitionTime) { 
			currentLerpTime = transitionTime;
		}

		float perc = currentLerpTime / (transitionTime);

		analogGlitch.scanLineJitter = Mathf.Lerp (0.02f, 1f, perc);
		analogGlitch.colorDrift = Mathf.Lerp (0.00f, 1f, perc);

		if (perc >= 1f) {
			perc = 0;
			currentLerpTime = 0;
			transitionStart = false;
			transitionEnd = true;
		} else {
			perc = Mathf.Sin (perc * Mathf.PI * 0.5f);
		}
	}

	void TransitionEndAnimation ()
	{
		currentLerpTime += Time.unscaledDeltaTime;

		if (currentLerpTime > transitionTime) { 
			currentLerpTime = transitionTime;
		}

		float perc = currentLerpTime / (transitionTime);

		analogGlitch.scanLineJitter = Mathf.Lerp (1f, 0.02f, perc);
		analogGlitch.colorDrift = Mathf.Lerp (1f, 0.00f, perc);

		if (perc >= 1f) {
			perc = 0;
			currentLerpTime = 0;
			transitionStart = false;
			transitionEnd = false;
		} else {
			perc = Mathf.Sin (perc * Mathf.PI * 0.5f);
		}
	}

	/// <summary>
	/// Over lerpTime this raises jitter, chromatic aberration (3.5 to 100), noise (1 to 6) and
	/// volume, and fades the quit background from black to red. It also shows GOODBYE and replaces
	/// the Blink effect with its first child always visible.
	/// </summary>
	void QuitAnimation (float EndPos)
	{
		currentLerpTime += Time.unscaledDeltaTime;

		if (currentLerpTime > lerpTime) { 
			currentLerpTime = lerpTime;
		}

		float perc = currentLerpTime / (lerpTime);

		analogGlitch.scanLineJitter = Mathf.Lerp (0.02f, 1f, perc);

		vignetting.chromaticAberration = Mathf.Lerp (3.5f, 100, perc);
		noise.intensityMultiplier = Mathf.Lerp (1, 6, perc);

		audioSource.volume = Mathf.Lerp (0.01f, 1, perc);

		quitBG.color = Color.Lerp (Color.black, Color.red, perc);

		goodbyeText.text = "GOODBYE";

		handleQuit.GetComponent <Blink> ().enabled = false;
		handleQuit.GetComponent <Blink> ().children[0].SetActive(true);

		if (perc >= 1.0f) {
			perc = 0;
			currentLerpTime = 0;
			lerp = false;
		} else {
			if (perc > timeRatioToSpawnTVOffAnimationAt && spawnedTurnOffTVAnimation == false) {
				// The TV-off prefab is placed 20.5 units ahead in z and spawns only once, because
				// of spawnedTurnOffTVAnimation.
				GameObject.Instantiate (theTurnOffTVAnimation, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z + 20.5f), Quaternion.Euler (90f, 180f, 0f));
				spawnedTurnOffTVAnimation = true;
			}

			perc = Mathf.Sin (perc * Mathf.PI * 0.5f);
		}
	}

	/// <summary>
	/// Adds unscaled time until duration is reached. It then loads the named scene and resets the
	/// menu state, or quits when the name is empty, and clears the loading flag and timer.
	/// </summary>
	void LoadLevel (float duration, string Level)
	{
	
		levelTimer += Time.unscaledDeltaTime;

		if (levelTimer >= duration) {
			if (Level != string.Empty) {
				SceneManager.LoadScene (Level);
				ResetValues ();
			} else {
				QuitGame ();
			}
			isLoading = false;
			levelTimer = 0;
		}
	}

	void QuitGame ()
	{ 
		Application.Quit ();
	}

	/// <summary>
	/// Returns the menu to its idle state after a scene load. The pitch of 1.5 then applies to
	/// later hover and select sounds.
	/// </summary>
	void ResetValues ()
	{
		handleIcons.SetActive (true);
		isConfirmed = false;
		selected = 0;
		levelTimer = 0;
		audioSource.pitch = 1.5f;
		levelSelectActive = false;
	}

	void OnLevelWasLoaded ()
	{

		// After a scene load, refreshes the level name, the camera reference, the fade texture and
		// the unlock notices.
		level = PlayerPrefs.GetString ("Level");

		theCamera = GameObject.Find ("SPCamera1");

		DetermineFadeToWhiteOrBlack ();

		if (GameControl.control.beatGame == 1) {

			for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

				newGamePlusUnlockedText[i].enabled = true;

			}

		} else {

			for (int i = 0; i < newGamePlusUnlockedText.Length; i++) {

				newGamePlusUnlockedText[i].enabled = false;

			}

		}

	}


	/// <summary>
	/// Compares level against both lists. The black list is checked second, so a level in both gets
	/// the black texture. With no match, the current texture is left unchanged.
	/// </summary>
	void DetermineFadeToWhiteOrBlack() {
		for (int i = 0; i < fadeToWhiteLevels.Length; i++) {
			if (fadeToWhiteLevels [i] == level) {
				theCamera.GetComponent<FadeInOutGUI>().textureToFade = fadeToWhiteTexture;
			} 
		}

		for (int i = 0; i < fadeToBlackLevels.Length; i++) {
			if (fadeToBlackLevels [i] == level) {
				theCamera.GetComponent<FadeInOutGUI>().textureToFade = fadeToBlackTexture;
			} 
		}
	}

}
