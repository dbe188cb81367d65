/*
 * Runs a ten-entry chapter menu: input moves a wrapping index, and each frame redraws the
 * highlight, labels, screenshot and channel number from the unlock flags on GameControl.control.
 * Confirming an unlocked entry sets isLoading and lerp. Over the next three unscaled seconds
 * PlayAnimation ramps the glitch and volume and starts the camera fade, and LoadLevel then opens
 * the scene chosen by SelectionManager. A separate edge-triggered button toggles New Game+ once
 * the game has been beaten, and labels get a trailing plus while it is on. The inspector arrays
 * must hold at least ten entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {
	/// <summary>
	/// Seconds of unscaled time between confirming a chapter and calling SceneManager.LoadScene.
	/// </summary>
	private const float loadTime = 3f;
	/// <summary>
	/// Seconds over which PlayAnimation ramps the glitch settings and volume.
	/// </summary>
	private const float lerpTime = 3f;
	private const float EndPosition = 1f;
	public AudioClip clipHover;
	public AudioClip clipSelect;
	public AudioClip deathTrigger;
	/// <summary>
	/// Indexes 0 to 9 are per-chapter screenshots and 10 to 12 are the static frames used for
	/// locked chapters, so at least 13 entries are needed.
	/// </summary>
	public Sprite[] screenshotSprites;
	public float staticAnimTimerBase;
	public float staticAnimTimer;
	public int staticAnimFrame;
	public Image[] bgImages;
	public Text[] levelTexts;
	public GameObject noWrap;
	public bool createdNoWrapSound;
	public GameObject theMainMenuMusic;
	public GameObject theMainMenuAmbience;
	private AudioSource audioSource;
	private bool isLoading;
	private float levelTimer;
	private string levelToLoad;
	private bool isConfirmed;
	/// <summary>
	/// Seconds left before stick or d-pad input may move the selection again; keyboard presses
	/// ignore it.
	/// </summary>
	private float controllerDelay;
	private float currentLerpTime;
	/// <summary>
	/// True while the confirmation animation runs; PlayAnimation clears it once its ramp completes.
	/// </summary>
	private bool lerp;
	private bool quit;
	/// <summary>
	/// Index of the highlighted chapter, kept in 0 to 9 by the wrap checks in LevelSelectInput.
	/// </summary>
	private int selected;
	private bool beatGame;
	private TextureScroll bgScroll;
	private GameObject theCamera;
	public Texture2D fadeToWhiteTexture;
	public Texture2D fadeToBlackTexture;
	public Image screenshot;
	public Text channel;
	public string[] fadeToWhiteLevels;
	public string[] fadeToBlackLevels;
	private Kino.AnalogGlitch analogGlitch;
	public GameObject cameraPlane;
	public bool newGamePlusToggledOn;
	public bool pressingNewGamePlusToggleButton;
	private GameObject WrapTrackPlane03;
	private Color32 selectedColor = new Color32(255, 195, 0, 250);

	public Image levelselectBG;
	public Text newGamePlusTogglePrompt;

	private void Start() {
		DetermineFadeToWhiteOrBlack();

		if(cameraPlane){
			analogGlitch = cameraPlane.GetComponent<Kino.AnalogGlitch>();
		}
		
		audioSource = GetComponent<AudioSource>();
		
		if(GameControl.control != null) {
			if(GameControl.control.beatGame == 1){
				beatGame = true;
			}
			else {
				beatGame = false;
			}
		}

		theMainMenuMusic = GameObject.Find("level1_melodic");
		theMainMenuAmbience = GameObject.Find("ambience-summer-mainmenu");
		theCamera = GameObject.Find("SPCamera1");

		// New Game+ starts switched on whenever the game has been beaten.
		if(GameControl.control.beatGame == 1)
		{
			newGamePlusToggledOn = true;
		}
		else
		{
			newGamePlusToggledOn = false;
		}

		// Chooses the toggle prompt wording from the platform flags on the Watermark object, and
		// falls back to the keyboard and controller text.
		if(GameObject.Find("Watermark").GetComponent<Watermark>().ps4Version == true)
		{
			newGamePlusTogglePrompt.text = "PRESS SQUARE TO TOGGLE 'NEW GAME+'";
		}
		else if(GameObject.Find("Watermark").GetComponent<Watermark>().xboxOneVersion == true)
		{
			newGamePlusTogglePrompt.text = "PRESS X TO TOGGLE 'NEW GAME+'";
		}
		else
		{
			newGamePlusTogglePrompt.text = "PRESS Q KEY/X BUTTON TO TOGGLE 'NEW GAME+'";
		}
	}
	/// <summary>
	/// Input is skipped while loading, which freezes selected and keeps levelToLoad fixed during
	/// the three-second countdown.
	/// </summary>
	private void Update() {
		if(this.gameObject.activeSelf == true)
		{
			if (!isLoading)
			{
				LevelSelectInput();
			}
			SetBGColors();
			SelectionManager();

			if (isLoading) 
			{
				LoadLevel(loadTime, levelToLoad);
			}
		}

		// Looks the plane up by name each frame until it exists, then fetches its TextureScroll
		// every frame after that.
		if (!WrapTrackPlane03)
		{
			WrapTrackPlane03 = GameObject.Find("WrapTrackPlane03(Clone)");
		}else{
			bgScroll = WrapTrackPlane03.GetComponent<TextureScroll>();
		}

		// Runs after SelectionManager has rewritten all ten labels this frame, so each label gets
		// one appended plus rather than a growing run of them.
		if(beatGame)
		{
			SetNewGamePlusText();
		}

		if(lerp == true)
		{
			PlayAnimation(EndPosition);
		}
		// Counts down by the fixed timestep once per rendered frame, not by the frame's own delta.
		if(controllerDelay > 0)
		{
			controllerDelay -= Time.fixedDeltaTime;
		}

		// Edge-triggered: the toggle fires once per press, and the flag only rearms after both
		// inputs read zero.
		if(Input.GetAxis("KeyboardQ1") != 0 || Input.GetAxis("XButton1") != 0)
		{
			if(pressingNewGamePlusToggleButton == false)
			{
				ToggleNewGamePlus();
				pressingNewGamePlusToggleButton = true;
			}
		}
		else
		{
			pressingNewGamePlusToggleButton = false;
		}
	}

	private void LevelSelectInput() {

		// Down on the stick, down on the d-pad or a down key advances the index; the matching up
		// inputs move it back.
		if(Input.GetAxis("VerticalLeftJoy1") > 0.6f){
			if(controllerDelay <= 0) {
				selected++;
				SelectionManager();

				audioSource.clip = clipHover;
				audioSource.Play();

				controllerDelay = 0.4f;

				// SelectionManager runs before the wrap, so moving down from 9 first sees 10,
				// matches no chapter case and only refreshes the labels, then selected becomes 0
				// for SetBGColors and the next frame.
				if(selected >= 10) {
					selected = 0;
				}
			}
		} else if(Input.GetAxis("DpadVertical") < 0){
			if(controllerDelay <= 0) {
				selected++;
				SelectionManager();

				audioSource.clip = clipHover;
				audioSource.Play();

				controllerDelay = 0.7f;

				if(selected >= 10) {
					selected = 0;
				}
			}
		} else if(Input.GetButtonDown("KeyboardS1") || Input.GetButtonDown("KeyboardDown1")) {
			// Keyboard steps use GetButtonDown, which already gives one step per press, so they
			// neither check nor set controllerDelay.
			selected++;
			SelectionManager();

			audioSource.clip = clipHover;
			audioSource.Play();

			if(selected >= 10) {
				selected = 0;
			}
		} else if(Input.GetAxis("VerticalLeftJoy1") < -0.6f){
			if(controllerDelay <= 0) {
				selected--;
				SelectionManager();

				audioSource.clip = clipHover;
				audioSource.Play();

				controllerDelay = 0.4f;

				if(selected <= -1) {
					selected = 9;
				}
			}
		} else if(Input.GetAxis("DpadVertical") > 0){
			if(controllerDelay <= 0) {
				selected--;
				SelectionManager();

				audioSource.clip = clipHover;
				audioSource.Play();

				controllerDelay = 0.7f;

				if(selected <= -1) {
					selected = 9;
				}
			}
		} else if(Input.GetButtonDown("KeyboardW1") || Input.GetButtonDown("KeyboardUp1")) {
			selected--;
			SelectionManager();

			audioSource.clip = clipHover;
			audioSource.Play();

			if(selected <= -1) {
				selected = 9;
			}
		}

		// Confirmation only goes through for an unlocked chapter, so levelToLoad holds a scene
		// name and not the empty string when loading starts.
		if(Input.GetButtonDown("KeyboardSpace1") || Input.GetButtonDown("AButton1") || Input.GetButtonDown("KeyboardEnter1")) {
			if(selected == 0 && !GameControl.control.chapter1IsLocked || 
			selected == 1 && !GameControl.control.chapter2IsLocked || 
			selected == 2 && !GameControl.control.chapter3IsLocked ||
			selected == 3 && !GameControl.control.chapter4IsLocked || 
			selected == 4 && !GameControl.control.chapter5IsLocked ||
			selected == 5 && !GameControl.control.chapter6IsLocked ||
			selected == 6 && !GameControl.control.chapter7IsLocked ||
			selected == 7 && !GameControl.control.chapter8IsLocked ||
			selected == 8 && !GameControl.control.chapter9IsLocked ||
			selected == 9 && !GameControl.control.chapter10IsLocked) {

				ActivateConfirmation();
			}
		}
	}

	/// <summary>
	/// Needs at least ten bgImages; only the selected one gets the highlight colour and the rest
	/// are set to black.
	/// </summary>
	private void SetBGColors() {
		for(int i = 0; i <= 9; i++) {
			if(i == selected) {
				bgImages[i].color = selectedColor;
			}
			else {
				bgImages[i].color = Color.black;
			}
		}
	}
	/// <summary>
	/// The else branch assigns each label its own text, so the labels keep whatever
	/// SelectionManager wrote.
	/// </summary>
	private void SetNewGamePlusText()
	{
		if(newGamePlusToggledOn)
		{
			for(int k = 0; k <= 9; k++) 
			{
				levelTexts[k].text = levelTexts[k].text + "+";
			}
		}
		else
		{
			for(int k = 0; k <= 9; k++) 
			{
				levelTexts[k].text = levelTexts[k].text;
			}
		}
	}
	/// <summary>
	/// Cycles the static frames 10, 11, 12 and then back to 10 through staticAnimFrame values 0, 1
	/// and 2, holding each for staticAnimTimerBase seconds. It only advances on frames when a
	/// locked chapter is selected.
	/// </summary>
	private void DoStaticAnimation() {
		if(staticAnimTimer > 0) {
			staticAnimTimer -= Time.deltaTime;
		}
		else {
			if(staticAnimFrame == 2) {
				screenshot.sprite = screenshotSprites[10];
				levelselectBG.sprite = screenshotSprites[10];
				staticAnimFrame = 0;
			}
			else if(staticAnimFrame == 0) {
				screenshot.sprite = screenshotSprites[11];
				levelselectBG.sprite = screenshotSprites[11];
				staticAnimFrame = 1;
			}
			else if(staticAnimFrame == 1) {
				screenshot.sprite = screenshotSprites[12];
				levelselectBG.sprite = screenshotSprites[12];
				staticAnimFrame = 2;
			}

			staticAnimTimer = staticAnimTimerBase;
		}
	}

	/// <summary>
	/// Each case sets levelToLoad, the label, both sprites and the channel text for the selected
	/// index. A locked chapter gets an empty levelToLoad and the static animation instead of a
	/// screenshot.
	/// </summary>
	private void SelectionManager() {
		if(selected == 0) {
			if(!GameControl.control.chapter1IsLocked) {
				levelToLoad = "IntroBlackScreen";
				levelTexts[selected].text = "INTRO";
				screenshot.sprite = screenshotSprites[0];
				levelselectBG.sprite = screenshotSprites[0];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";

				DoStaticAnimation();
			}
			channel.text = "00";
		}
		if(selected == 1) {
			if(!GameControl.control.chapter2IsLocked) {
				levelToLoad = "World01Level01SECTRTest02";
				levelTexts[selected].text = "SUMMER";
				screenshot.sprite = screenshotSprites[1];
				levelselectBG.sprite = screenshotSprites[1];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "01";
		}
		if(selected == 2) {
			if(!GameControl.control.chapter3IsLocked) {
				levelToLoad = "World01Level02SECTR";
				levelTexts[selected].text = "SUMMER NIGHT";
				screenshot.sprite = screenshotSprites[2];
				levelselectBG.sprite = screenshotSprites[2];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "02";
		}
		if(selected == 3) {
			if(!GameControl.control.chapter4IsLocked) {
				levelToLoad = "World01Level03SECTR";
				levelTexts[selected].text = "THE STORM";
				screenshot.sprite = screenshotSprites[3];
				levelselectBG.sprite = screenshotSprites[3];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "03";
		}
		if(selected == 4) {
			if(!GameControl.control.chapter5IsLocked) {
				levelToLoad = "World02Level01SECTR";
				levelTexts[selected].text = "FALL";
				screenshot.sprite = screenshotSprites[4];
				levelselectBG.sprite = screenshotSprites[4];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "04";
		}
		if(selected == 5) {
			if(!GameControl.control.chapter6IsLocked) {
				levelToLoad = "World03Level01SECTR";
				levelTexts[selected].text = "WINTER";
				screenshot.sprite = screenshotSprites[5];
				levelselectBG.sprite = screenshotSprites[5];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "05";
		}
		if(selected == 6) {
			if(!GameControl.control.chapter7IsLocked) {
				levelToLoad = "World04Level01SECTR";
				levelTexts[selected].text = "SPRING PT. I";
				screenshot.sprite = screenshotSprites[6];
				levelselectBG.sprite = screenshotSprites[6];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "06";
		}
		if(selected == 7) {
			if(!GameControl.control.chapter8IsLocked) {
				levelToLoad = "World04Level02SECTR";
				levelTexts[selected].text = "SPRING PT. II";
				screenshot.sprite = screenshotSprites[7];
				levelselectBG.sprite = screenshotSprites[7];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "07";
		}
		if(selected == 8) {
			if(!GameControl.control.chapter9IsLocked) {
				levelToLoad = "ShrinkScreenEnding02";
				levelTexts[selected].text = "THE END";
				screenshot.sprite = screenshotSprites[8];
				levelselectBG.sprite = screenshotSprites[8];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "08";
		}
		if(selected == 9) {
			if(!GameControl.control.chapter10IsLocked) {
				levelToLoad = "CreditsGarroTo";
				levelTexts[selected].text = "END CREDITS";
				screenshot.sprite = screenshotSprites[9];
				levelselectBG.sprite = screenshotSprites[9];
			}
			else {
				levelToLoad = string.Empty;
				levelTexts[selected].text = "- ??? -";
				DoStaticAnimation();
			}
			channel.text = "09";
		}
		// Rewrites all ten labels from the unlock flags whatever the selection, so labels left
		// over from earlier frames are always replaced.
		if(!GameControl.control.chapter1IsLocked) {
			levelTexts[0].text = "INTRO";
		}
		else {
			levelTexts[0].text = "- ??? -";
		}
		if(!GameControl.control.chapter2IsLocked) {
			levelTexts[1].text = "SUMMER";
		}
		else {
			levelTexts[1].text = "- ??? -";
		}
		if(!GameControl.control.chapter3IsLocked) {
			levelTexts[2].text = "SUMMER NIGHT";
		}
		else {
			levelTexts[2].text = "- ??? -";
		}
		if(!GameControl.control.chapter4IsLocked) {
			levelTexts[3].text = "THE STORM";
		}
		else {
			levelTexts[3].text = "- ??? -";
		}
		if(!GameControl.control.chapter5IsLocked) {
			levelTexts[4].text = "FALL";
		}
		else {
			levelTexts[4].text = "- ??? -";
		}
		if(!GameControl.control.chapter6IsLocked) {
			levelTexts[5].text = "WINTER";
		}
		else {
			levelTexts[5].text = "- ??? -";
		}
		if(!GameControl.control.chapter7IsLocked) {
			levelTexts[6].text = "SPRING PT. I";
		}
		else {
			levelTexts[6].text = "- ??? -";
		}
		if(!GameControl.control.chapter8IsLocked) {
			levelTexts[7].text = "SPRING PT. II";
		}
		else {
			levelTexts[7].text = "- ??? -";
		}
		if(!GameControl.control.chapter9IsLocked) {
			levelTexts[8].text = "THE END";
		}
		else {
			levelTexts[8].text = "- ??? -";
		}
		if(!GameControl.control.chapter10IsLocked) {
			levelTexts[9].text = "END CREDITS";
		}
		else {
			levelTexts[9].text = "- ??? -";
		}
	}
	/// <summary>
	/// The one-time guard keeps the noWrap object from being instantiated again and releases the
	/// fade hold on the menu music and ambience a single time.
	/// </summary>
	private void ActivateConfirmation() {
		isLoading = true;
		lerp = true;
	
		if(createdNoWrapSound == false)
		{
			Instantiate(noWrap, new Vector3(0,0,0), Quaternion.identity);
			theMainMenuMusic.GetComponent<MusicAndSoundFadeIn>().dontStartFadeYet = false;
			theMainMenuAmbience.GetComponent<MusicAndSoundFadeIn>().dontStartFadeYet = false;
			createdNoWrapSound = true;
		}
	}
	/// <summary>
	/// With a 3 second duration at 60 frames per second, the scene loads on about the 180th frame
	/// after confirmation. An empty Level only clears isLoading and the timer.
	/// </summary>
	private void LoadLevel(float duration, string Level) {
		levelTimer += Time.unscaledDeltaTime;

		if(levelTimer >= duration){
			if (Level != string.Empty) 
			{
				SceneManager.LoadScene(Level);
				ResetValues();
			}
			
			isLoading = false;

			levelTimer = 0;
		}
	}

	/// <summary>
	/// Does nothing until the game has been beaten. Otherwise it flips the local flag and copies
	/// the new value to NewGamePlusControl on the Watermark object.
	/// </summary>
	private void ToggleNewGamePlus()
	{		
		if(beatGame)
		{
			if(newGamePlusToggledOn)
			{
				newGamePlusToggledOn = false;
				GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus = false;
			}
			else{
				newGamePlusToggledOn = true;
				GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus = true;
			}
		}
	}
	/// <summary>
	/// Reloads levelToLoad from the "Level" PlayerPrefs key and finds the camera again, because the
	/// camera object from the previous scene is gone.
	/// </summary>
	private void OnLevelWasLoaded() {
		levelToLoad = PlayerPrefs.GetString("Level");
		theCamera = GameObject.Find("SPCamera1");
		DetermineFadeToWhiteOrBlack();

		if(GameControl.control.beatGame == 1)
		{
			newGamePlusToggledOn = true;
		}
		else
		{
			newGamePlusToggledOn = false;
		}
	}

	/// <summary>
	/// The black list is checked after the white list, so a scene name present in both ends up with
	/// the black texture.
	/// </summary>
	void DetermineFadeToWhiteOrBlack()
	{
		for(int w = 0; w < fadeToWhiteLevels.Length; w++)
		{
			if(fadeToWhiteLevels[w] == levelToLoad)
			{
				theCamera.GetComponent<FadeInOutGUI>().textureToFade = fadeToWhiteTexture;
			}
		}

		for(int b = 0; b < fadeToBlackLevels.Length; b++)
		{
			if(fadeToBlackLevels[b] == levelToLoad)
			{
				theCamera.GetComponent<FadeInOutGUI>().textureToFade = fadeToBlackTexture;
			}
		}
	}

	/// <summary>
	/// Called every frame while lerp is true. Each call pushes the New Game+ choice to the
	/// Watermark and sets startFade on the camera's FadeInOutGUI again.
	/// </summary>
	void PlayAnimation(float EndPos)
	{
		currentLerpTime += Time.unscaledDeltaTime;
        if (currentLerpTime > lerpTime)
        {
            currentLerpTime = lerpTime;
        }
		
		if(GameControl.control != null)
		{
			if(GameControl.control.beatGame == 1)
			{
				if(newGamePlusToggledOn)
				{
					GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus = true;
				}
				else
				{
					GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus = false;
				}
			}
		}

		DetermineFadeToWhiteOrBlack();
		theCamera.GetComponent<FadeInOutGUI>().startFade = true;

		// Example: 1.5 s after confirming, t = 0.5, so scanLineJitter and colorDrift are 0.55
		// while verticalJump and volume are 0.505. At 3 s t reaches 1, and the else branch resets
		// the timer and clears lerp.
		float t = currentLerpTime / lerpTime;
		analogGlitch.scanLineJitter = Mathf.Lerp(0.1f, EndPos, t);
		analogGlitch.colorDrift = Mathf.Lerp(0.1f, EndPos, t);
		analogGlitch.verticalJump = Mathf.Lerp(0.01f, EndPos, t);
		audioSource.volume = Mathf.Lerp(0.01f, 1, t);
		if (t < 1)
        {
            t = Mathf.Sin(t * Mathf.PI * 0.5f);
        }
        else
        {
            t = 0.0f;
            currentLerpTime = 0;
            lerp = false;
        }
	}

	/// <summary>
	/// Runs right after LoadScene is requested, returning the index to the first chapter and
	/// setting the audio pitch to 1.5.
	/// </summary>
	private void ResetValues() 
	{
		isConfirmed = false;
		selected = 0;
		levelTimer = 0;
		audioSource.pitch = 1.5f;
	}
}
