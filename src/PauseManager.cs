/*
 * Runs an in-game pause menu drawn with Unity's immediate-mode GUI, stopping game time with
 * Time.timeScale while it is open and driving every animation from unscaled real time instead.
 * Update reads the pause, navigation and confirm input, slides the four option icons into place,
 * scrolls them between slots and cycles a static overlay. It passes the chosen option to one of
 * four action animations through doingAnimNumber. Each action grows a coloured box over the
 * screen, then resumes, loads a menu scene or quits. OnGUI only draws from the positions, colours
 * and sizes that Update leaves behind. Camera references and the no-pause flag are looked up in
 * Start and again after each level load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour {
	
	/// <summary>
	/// Set true when MPSplitCamera1 is found. It picks the split-camera branch when toggling blur,
	/// and it stops OnGUI from drawing any scan line overlay.
	/// </summary>
	public bool multiplayer;
	/// <summary>
	/// True when SPSplitCamera1 is found instead of SPCamera1. OnGUI then draws the scan lines of
	/// both split cameras.
	/// </summary>
	public bool spSplitScreen;
	
	/// <summary>
	/// Stays true from the pause press until OnGUI sees the darken overlay fully faded, or until
	/// MenuAnim loads a scene. While it is false, Update resets the box, colour and animation state
	/// every frame, so each pause starts from the same values.
	/// </summary>
	public bool paused;
	/// <summary>
	/// Edge latch for the pause buttons. It is cleared after one toggle and set again only on a
	/// frame with no pause button held, so holding a button toggles once.
	/// </summary>
	public bool allowEscToggle;
	
	public GameObject theCamera;
	public GameObject theSplitCam01;
	public GameObject theSplitCam02;
	
	public Texture2D menuBox;
	public Texture2D resume;
	public Texture2D options;
	public Texture2D menu;
	public Texture2D quit;
	
	/// <summary>
	/// Current top-left GUI position of the resume icon, with y growing downward. The matching
	/// BoxPos sits 64*menuIconScale further up and left, so the 256-wide frame is centred on the
	/// 128-wide icon.
	/// </summary>
	public Vector2 resumePos;
	public Vector2 resumeBoxPos;
	
	/// <summary>
	/// Goal positions for the scroll in Update. They are copied from the current positions when the
	/// opening slide ends, shifted by one spacing step per navigation press, and shifted by a whole
	/// screen height whenever an icon wraps.
	/// </summary>
	public Vector2 resumeTargetPos;
	public Vector2 resumeBoxTargetPos;
	
	public Vector2 optionsPos;
	public Vector2 optionsBoxPos;
	
	public Vector2 optionsTargetPos;
	public Vector2 optionsBoxTargetPos;
	
	public Vector2 menuPos;
	public Vector2 menuBoxPos;
	
	public Vector2 menuTargetPos;
	public Vector2 menuBoxTargetPos;
	
	public Vector2 quitPos;
	public Vector2 quitBoxPos;
	
	public Vector2 quitTargetPos;
	public Vector2 quitBoxTargetPos;
	
	/// <summary>
	/// Scroll speeds in pixels per real second. Each one is multiplied by the unscaled frame time,
	/// so scrolling still works while Time.timeScale is 0.
	/// </summary>
	public float resumeMoveSpeed;
	public float menuMoveSpeed;
	public float quitMoveSpeed;
	public float optionsMoveSpeed;
	
	/// <summary>
	/// Multiplier on the 128-pixel icon and the 256-pixel frame sizes. It also scales the offsets
	/// used to centre and place them.
	/// </summary>
	public float menuIconScale;
	
	/// <summary>
	/// True while the four icons slide from the screen centre to their resting slots. Navigation
	/// waits until this ends and selectionMode is set.
	/// </summary>
	public bool doingOpenPauseMenuAnim;
	
	/// <summary>
	/// The options and quit icons first slide up off the top of the screen. Wrapped turns true once
	/// they have reappeared below it. Only then can they stop at their slot, and Done records that
	/// stop.
	/// </summary>
	public float optionsOpenMenuSpeed;
	public bool optionsOpenMenuWrapped;
	public bool optionsOpenMenuDone;
	
	public float quitOpenMenuSpeed;
	public bool quitOpenMenuWrapped;
	public bool quitOpenMenuDone;
	
	public float menuOpenMenuSpeed;
	public bool menuOpenMenuWrapped;
	public bool menuOpenMenuDone;
	
	/// <summary>
	/// Action code: 0 none, 1 resume, 2 settings, 3 quit, 4 menu. Update dispatches on it every
	/// frame, and the unpaused branch resets it to 0.
	/// </summary>
	public int doingAnimNumber;
	/// <summary>
	/// Set by OpenBoxAnim and cleared only while unpaused. OnGUI draws the growing box only while
	/// it is true, and navigation input is ignored meanwhile.
	/// </summary>
	public bool doingAnim;
	
	/// <summary>
	/// greenBoxWidth is a first bar growing right from greenBoxX. greenBox02Width is a second bar
	/// growing from the left edge once the first passes half the screen. greenBoxHeight and
	/// greenBoxY then stretch the full-width box vertically around the centre.
	/// </summary>
	public float greenBoxWidth;
	public float greenBoxX;
	public float greenBoxXOffset;
	public float greenBoxY;
	public float greenBoxGrowSpeed;
	public float greenBox02Width;
	public float greenBoxHeight;
	
	public float greenBoxHeightGrowSpeed;
	public float greenBoxHeightMoveSpeed;
	
	public float greenBoxAlpha;
	public float greenBoxAlphaFadeSpeed;
	public Texture2D genericSquare;
	
	/// <summary>
	/// Fraction of Screen.height that one navigation step moves every target. The opening slide
	/// leaves the slots a quarter screen apart, so 0.25 would move each icon exactly onto its
	/// neighbour's slot.
	/// </summary>
	public float iconMovementSpacing;
	/// <summary>
	/// Direction of the current scroll: 1 moves y toward smaller targets (up the screen), and -1
	/// moves y toward larger targets (down).
	/// </summary>
	public int iconsMovingUp;
	
	/// <summary>
	/// Enabled when the opening slide finishes. Once enabled, it turns on navigation, icon
	/// wraparound and the wrapped copies drawn one screen above and below.
	/// </summary>
	public bool selectionMode;
	/// <summary>
	/// Index of the highlighted option, kept in 0..3: 0 resume, 1 menu, 2 quit, 3 options. Confirm
	/// maps these to doingAnimNumber 1, 4, 3 and 2.
	/// </summary>
	public float selected;
	/// <summary>
	/// Latch that allows one selection step per stick push or key press. It is cleared on a frame
	/// with neither direction held.
	/// </summary>
	public bool movedSelected;
	/// <summary>
	/// Blocks navigation while a scroll runs. Update clears it as soon as any one of the eight icon
	/// or frame positions reaches its target in a frame.
	/// </summary>
	public bool iconsMoving;
	
	/// <summary>
	/// Tints for each option's frame. The action animations fade their alpha and the unpaused
	/// branch resets it to 1. OnGUI shows the option label and the static only while all four
	/// alphas are exactly 1.
	/// </summary>
	public Color resumeColor;
	public Color settingsColor;
	public Color menuColor;
	public Color quitColor;
	
	/// <summary>
	/// Colour of the growing box. Each action animation copies its option's colour here every
	/// frame, so the box fades with that option.
	/// </summary>
	public Color boxColor;
	
	//background darken effect
	public float lastRealTimeSinceStartup;
	/// <summary>
	/// Full-screen texture drawn first in OnGUI under everything else. Its alpha reaching 0 is what
	/// ends the pause.
	/// </summary>
	public Texture2D darkenScreen;
	public Color darkenScreenColor;
	public float darkenScreenAlphaFadeSpeed;
	
	
	/// <summary>
	/// When dev tools are not disabled on the watermark object, these flags choose which hint
	/// labels OnGUI shows.
	/// </summary>
	public bool displayRestartLevelText;
	public bool displayGoToLastCheckpointText;
	public bool displayDogToggleText;
	
	//cool vcr icon thingies (play/pause)
	
	public Texture2D pauseVCRIcon;
	public Texture2D playVCRIcon;
	/// <summary>
	/// Value the VCR icon timer is reloaded with when the menu closes. The countdown uses scaled
	/// Time.deltaTime, so it only runs while Time.timeScale is above 0.
	/// </summary>
	public float playVCRIconTimerBase;
	public float playVCRIconTimer;
	
	//cool static overlay thingies for pause screen
	
	public Texture2D pauseStatic01;
	public Texture2D pauseStatic02;
	public Texture2D pauseStatic03;
	/// <summary>
	/// Which of the three static textures is drawn. It cycles 0, 1, 2, 0 each time pauseStaticTimer
	/// runs out.
	/// </summary>
	public int pauseStaticChoice;
	/// <summary>
	/// Bounds for Random.Range, the real-time seconds each static texture stays before the next
	/// one.
	/// </summary>
	public float pauseStaticTimerMin;
	public float pauseStaticTimerMax;
	public float pauseStaticTimer;
	/// <summary>
	/// Vertical offset of the static overlay. It bounces between pauseStaticMin and pauseStaticMax
	/// at pauseStaticYSpeed pixels per real second.
	/// </summary>
	public float pauseStaticY;
	public float pauseStaticYSpeed;
	public bool pauseStaticMovingDown;
	public float pauseStaticMin;
	public float pauseStaticMax;
	
	/// <summary>
	/// Scene name that MenuAnim loads after clearing the objects kept across loads.
	/// </summary>
	public string theMainMenuToGoTo;
	
	public GameObject theSaveAndLoadManager;
	
	public AudioSource thePauseAmbience;
	
	/// <summary>
	/// Reset by OpenPauseMenuAnim and set on the first OpenBoxAnim call, so it marks whether an
	/// action has started during this pause.
	/// </summary>
	public bool playedSelectedSound;
	
	/// <summary>
	/// Pair of flags that each flip once per transition, so code placed in these blocks would run
	/// only on the first paused or unpaused frame.
	/// </summary>
	public bool calledPauseState;
	public bool calledUnPauseState;
	
	/// <summary>
	/// Limits GameControl.control.Save to once per pause. OpenPauseMenuAnim clears it, and
	/// MenuAnim, QuitAnim or the KeyboardZ1 axis sets it.
	/// </summary>
	public bool hasItSavedDuringThisAnim;
	
	public bool loaded;
	
	/// <summary>
	/// When true, Start and OnLevelWasLoaded set dontAllowPausing by comparing the active scene
	/// name with the main menu names. This needs theWatermark to be found already.
	/// </summary>
	public bool disableOnMainMenu;
	
	/// <summary>
	/// While true, Update skips the pause buttons completely, so the menu cannot be opened from
	/// this scene.
	/// </summary>
	public bool dontAllowPausing;
	
	public GameObject theWatermark;
	
	
	void Awake ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		// Starts unlatched, so the first pause press in a scene is accepted.
		allowEscToggle = true;
		
		// Cameras are looked up in priority order: a single SPCamera1 first, then the
		// single-player split pair, then the multiplayer pair. A scene with more than one kind
		// uses only the first one found.
		if (GameObject.Find("SPCamera1") != null)
		{
			theCamera = GameObject.Find("SPCamera1");
			spSplitScreen = false;
		}
		else if (GameObject.Find("SPSplitCamera1") != null)
		{
			spSplitScreen = true;
			theSplitCam01 = GameObject.Find("SPSplitCamera1");
			theSplitCam02 = GameObject.Find("SPSplitCamera2");
		}
		else if (GameObject.Find("MPSplitCamera1") != null)
		{
			multiplayer = true;
			theSplitCam01 = GameObject.Find("MPSplitCamera1");
			theSplitCam02 = GameObject.Find("MPSplitCamera2");
		}
		// These references stay unchanged if the objects are missing. SaveGame checks for a
		// missing save manager, but several Update and OnGUI paths dereference theWatermark
		// directly.
		if (GameObject.Find("SaveAndLoadManager") != null)
		{
			theSaveAndLoadManager = GameObject.Find("SaveAndLoadManager");
		}
		
		if (GameObject.Find("Watermark") != null)
		{
			theWatermark = GameObject.Find("Watermark");
		}
		
		if (disableOnMainMenu)
		{
			// Pausing is blocked in the scene named here and in the scene that the Watermark
			// component reports as its main menu.
			if (SceneManager.GetActiveScene().name == "MainMenuZoomOut02" || SceneManager.GetActiveScene().name == theWatermark.GetComponent<Watermark>().theMainMenuName)
			{
				dontAllowPausing = true;
			}
			else
			{
				dontAllowPausing = false;
			}
		}
	}
	
	/// <summary>
	/// Repeats the camera and scene-name checks for each newly loaded level, because the old camera
	/// objects are replaced. The scene check runs before the watermark lookup below, so it uses
	/// whatever reference is already stored.
	/// </summary>
	void OnLevelWasLoaded()
	{
		if (GameObject.Find("SPCamera1") != null)
		{
			theCamera = GameObject.Find("SPCamera1");
			spSplitScreen = false;
		}
		else if (GameObject.Find("SPSplitCamera1") != null)
		{
			spSplitScreen = true;
			theSplitCam01 = GameObject.Find("SPSplitCamera1");
			theSplitCam02 = GameObject.Find("SPSplitCamera2");
		}
		else if (GameObject.Find("MPSplitCamera1") != null)
		{
			multiplayer = true;
			theSplitCam01 = GameObject.Find("MPSplitCamera1");
			theSplitCam02 = GameObject.Find("MPSplitCamera2");
		}
		
		if (disableOnMainMenu)
		{
			if (SceneManager.GetActiveScene().name == "MainMenuZoomOut02" || SceneManager.GetActiveScene().name == theWatermark.GetComponent<Watermark>().theMainMenuName)
			{
				dontAllowPausing = true;
			}
			else
			{
				dontAllowPausing = false;
			}
		}
		
		// Looks up the watermark only when no reference is held, so a surviving watermark object
		// is kept.
		if (theWatermark == null && GameObject.Find("Watermark") != null)
		{
			theWatermark = GameObject.Find("Watermark");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		lastRealTimeSinceStartup = (Time.realtimeSinceStartup - lastRealTimeSinceStartup);
		
		// Looked up every frame while missing, because the dev-tools checks below and in OnGUI
		// read its Watermark component.
		if (theWatermark == null)
		{
			theWatermark = GameObject.Find("Watermark");
		}
		
		//save health option stuff
		if (Input.GetAxis ("KeyboardZ1") != 0 && !hasItSavedDuringThisAnim && !theWatermark.GetComponent<Watermark>().disableDevTools)
		{
			// While dev tools are enabled, a nonzero KeyboardZ1 axis marks this pause as already
			// saved, so MenuAnim and QuitAnim skip GameControl.control.Save until the next
			// OpenPauseMenuAnim.
			hasItSavedDuringThisAnim = true;
		}
		
		// Each action method checks doingAnimNumber again inside. Only one runs per frame, and a
		// code set later in this Update takes effect on the next frame.
		if (doingAnimNumber == 1) {
			ResumeAnim ();
		}
		
		if (doingAnimNumber == 2) {
			SettingsAnim ();
		}
		
		if (doingAnimNumber == 3) {
			QuitAnim ();
		}
		
		if (doingAnimNumber == 4) {
			MenuAnim ();
		}
		
		//pause screen static stuff!
		if (paused)
		{
			// The flags only record which state was entered last, so each block body runs once per
			// transition.
			if (!calledPauseState)
			{
				calledPauseState = true;
				calledUnPauseState = false;
			}
			
			// The timer counts down in real time. Because the unpaused branch leaves it at -1, the
			// first paused frame advances the choice at once and draws a fresh random duration.
			if (pauseStaticTimer > 0)
			{
				pauseStaticTimer -= lastRealTimeSinceStartup;
			}
			else
			{
				if (pauseStaticChoice < 2)
				{
					pauseStaticChoice += 1;
				}
				else
				{
					pauseStaticChoice = 0;
				}
				pauseStaticTimer = Random.Range(pauseStaticTimerMin, pauseStaticTimerMax);
			}
			
			// Moves the overlay with real time and reverses direction only after it passes a
			// bound. The offset can therefore overshoot pauseStaticMax or pauseStaticMin by up to
			// one frame's step.
			if (pauseStaticMovingDown)
			{
				pauseStaticY += (pauseStaticYSpeed * lastRealTimeSinceStartup);
			}
			else
			{
				pauseStaticY -= (pauseStaticYSpeed * lastRealTimeSinceStartup);
			}
			
			if (pauseStaticY > pauseStaticMax)
			{
				pauseStaticMovingDown = false;
			}
			else if (pauseStaticY < pauseStaticMin)
			{
				pauseStaticMovingDown = true;
			}
		}
		else
		{
			// Runs every unpaused frame and puts all pause visuals back to their starting values,
			// so the next pause opens from a known state. It also mutes the pause ambience.
			if (!calledUnPauseState)
			{
				calledUnPauseState = true;
				calledPauseState = false;
			}
			thePauseAmbience.GetComponent<AudioSource>().volume = 0;
			// -1 rather than 0 lets the first paused frame take the else branch above straight
			// away.
			pauseStaticTimer = -1;
			doingAnimNumber = 0;
			doingAnim = false;
			
			// Colours are forced back to opaque here, because the action animations fade their
			// alpha toward 0.
			darkenScreenColor = new Color (darkenScreenColor.r, darkenScreenColor.g, darkenScreenColor.b, 1);
			
			resumeColor = new Color (resumeColor.r, resumeColor.g, resumeColor.b, 1);
			settingsColor = new Color (settingsColor.r, settingsColor.g, settingsColor.b, 1);
			quitColor = new Color (quitColor.r, quitColor.g, quitColor.b, 1);
			menuColor = new Color (menuColor.r, menuColor.g, menuColor.b, 1);
			
			boxColor = new Color (boxColor.r, boxColor.g, boxColor.b, 1);
			
			// Resets the box to a 90-pixel square whose top-left corner is 45 pixels right of and
			// above centre. On a 1920x1080 screen that gives greenBoxX 1005 and greenBoxY 495.
			// Integer division of Screen.width and Screen.height applies.
			greenBoxWidth = 0;
			greenBox02Width = 0;
			greenBoxXOffset = 45;
			
			greenBoxX = Screen.width / 2 + greenBoxXOffset;
			greenBoxY = Screen.height / 2 - greenBoxXOffset;
			greenBoxHeight = 90;
		}
		
		
		//open/close vcr icons
		if (playVCRIconTimer > 0)
		{
			// Scaled time, so this countdown stops whenever Time.timeScale is 0.
			playVCRIconTimer -= Time.deltaTime;
		}
		
		
		if (!dontAllowPausing)
		{
			// Any of the four inputs counts as one pause press. Together with the allowEscToggle
			// latch, holding them toggles the menu only once.
			if ( Input.GetButton("KeyboardEsc1") || Input.GetButton("StartButton1") || Input.GetButton("KeyboardP1") || Input.GetKey(KeyCode.P))
			{
				if (allowEscToggle == true)
				{
					
					// A press while unpaused opens the menu and freezes time. A press while paused
					// starts the resume animation, exactly as choosing Resume would.
					if (paused == false)
					{
						paused = true;
						OpenPauseMenuAnim();
					}
					else
					{
						doingAnimNumber = 1;
					}
					allowEscToggle = false;
				}
			}
			else
			{
				allowEscToggle = true;
			}
		}
		
		
		// Navigation and confirm are read only after the opening slide (selectionMode), and never
		// while the icons are still scrolling.
		if (paused == true && selectionMode == true && iconsMoving == false)
		{
			// Which vertical keys are read depends on SPPlayer1's keyboardControlScheme. Without
			// that player object no step input is read, but confirm below still works.
			if (GameObject.Find("SPPlayer1") != null)
			{
				if (GameObject.Find("SPPlayer1").GetComponent<PlayerMovement>().keyboardControlScheme == 0)
				{
					// Up (negative joystick axis or the up key) moves the highlight forward
					// through 0..3 and scrolls all icons one slot down. With 0.25 spacing on a
					// 1080 screen, menu moves 206 to 476, the centre slot left by resume, matching
					// selected 1.
					if (Input.GetAxis ("VerticalLeftJoy1") < 0 || Input.GetButton ("KeyboardUp1") )
					{
						if (movedSelected == false && doingAnim == false)
						{
							movedSelected = true;
							if (selected < 3)
							{
								selected += 1;
								MoveMenuIconsDown();
							}
							else
							{
								// Wraps from 3 back to 0 and still scrolls downward, so the ring
								// of icons keeps turning the same way.
								selected = 0;
								MoveMenuIconsDown();
							}
						}
					}
					else if (Input.GetAxis ("VerticalLeftJoy1") > 0 || Input.GetButton ("KeyboardDown1") )
					{
						// Down is the mirror case: the highlight steps back through 3..0 and all
						// icons scroll one slot up.
						if (movedSelected == false && doingAnim == false)
						{
							movedSelected = true;
							if (selected > 0)
							{
								selected -= 1;
								MoveMenuIconsUp();
							}
							else
							{
								selected = 3;
								MoveMenuIconsUp();
							}
						}
					}
					else
					{
						// Releasing both directions allows the next single step.
						movedSelected = false;
					}
				}
				
				else if (GameObject.Find("SPPlayer1").GetComponent<PlayerMovement>().keyboardControlScheme == 1)
				{
					// Same stepping as scheme 0, but read from the W and S buttons with the same
					// joystick axis.
					if (Input.GetAxis ("VerticalLeftJoy1") < 0 || Input.GetButton ("KeyboardW1") )
					{
						if (movedSelected == false && doingAnim == false)
						{
							movedSelected = true;
							if (selected < 3)
							{
								selected += 1;
								MoveMenuIconsDown();
							}
							else
							{
								selected = 0;
								MoveMenuIconsDown();
							}
						}
					}
					else if (Input.GetAxis ("VerticalLeftJoy1") > 0 || Input.GetButton ("KeyboardS1") )
					{
						if (movedSelected == false && doingAnim == false)
						{
							movedSelected = true;
							if (selected > 0)
							{
								selected -= 1;
								MoveMenuIconsUp();
							}
							else
							{
								selected = 3;
								MoveMenuIconsUp();
							}
						}
					}
					else
					{
						movedSelected = false;
					}
				}
			}
			
			// Confirm only sets the action code, which Update dispatches on the following frame.
			// Holding confirm re-sets the same code each frame, and it stays until the unpaused
			// reset.
			if ( Input.GetButton("KeyboardSpace1") || Input.GetButton("AButton1") || Input.GetButton("KeyboardEnter1"))
			{
				if (selected == 0)
				{
					doingAnimNumber = 1;
				}
				else if (selected == 1)
				{
					doingAnimNumber = 4;
				}
				else if (selected == 2)
				{
					doingAnimNumber = 3;
				}
				else if (selected == 3)
				{
					doingAnimNumber = 2;
				}
			}
		}
		
		
		// The blur and colour curve effects stay on while paused until the box is wider than half
		// the screen and taller than half of it. On 1920x1080 that means greenBox02Width above 960
		// and greenBoxHeight above 540, after which they are switched off under the opaque box.
		if (theCamera != null)
		{
			if (paused == true)
			{
				if (greenBox02Width > Screen.width / 2 && greenBoxHeight > Screen.height / 2)
				{
					theCamera.GetComponent<BlurEffect>().enabled = false;
					theCamera.GetComponent<ColorCorrectionCurves>().enabled = false;
				}
				else
				{
					theCamera.GetComponent<BlurEffect>().enabled = true;
					theCamera.GetComponent<ColorCorrectionCurves>().enabled = true;
				}
			}
		}
		else if (paused == true)
		{
			// Without a single camera the split pair is handled instead. Both split branches do
			// the same toggling on theSplitCam01 and theSplitCam02.
			if (spSplitScreen == true)
			{
				if (greenBox02Width > Screen.width / 2 && greenBoxHeight > Screen.height / 2)
				{
					theSplitCam01.GetComponent<BlurEffect>().enabled = false;
					theSplitCam01.GetComponent<ColorCorrectionCurves>().enabled = false;
					theSplitCam02.GetComponent<BlurEffect>().enabled = false;
					theSplitCam02.GetComponent<ColorCorrectionCurves>().enabled = false;
				}
				else
				{
					theSplitCam01.GetComponent<BlurEffect>().enabled = true;
					theSplitCam01.GetComponent<ColorCorrectionCurves>().enabled = true;
					theSplitCam02.GetComponent<BlurEffect>().enabled = true;
					theSplitCam02.GetComponent<ColorCorrectionCurves>().enabled = true;
				}
			}
			else if (multiplayer == true)
			{
				if (greenBox02Width > Screen.width / 2 && greenBoxHeight > Screen.height / 2)
				{
					theSplitCam01.GetComponent<BlurEffect>().enabled = false;
					theSplitCam01.GetComponent<ColorCorrectionCurves>().enabled = false;
					theSplitCam02.GetComponent<BlurEffect>().enabled = false;
					theSplitCam02.GetComponent<ColorCorrectionCurves>().enabled = false;
				}
				else
				{
					theSplitCam01.GetComponent<BlurEffect>().enabled = true;
					theSplitCam01.GetComponent<ColorCorrectionCurves>().enabled = true;
					theSplitCam02.GetComponent<BlurEffect>().enabled = true;
					theSplitCam02.GetComponent<ColorCorrectionCurves>().enabled = true;
				}
			}
		}
		
		
		// Opening slide. All four icons start at the centre and resume stays there. Menu moves up
		// to a quarter height, and options and quit move up off the top, reappear below the
		// screen, then rise to three quarters height and the bottom slot.
		if (doingOpenPauseMenuAnim == true)
		{
			//options icon
			if (optionsOpenMenuWrapped == true)
			{
				// Integer division matters: for height 1081, 1081/4*3 is 810, so with scale 1 the
				// options icon stops at 746. Overshoot on the last frame is snapped to the exact
				// slot.
				if (optionsPos.y > Screen.height / 4 * 3 - 64 * menuIconScale)
				{
					optionsPos = new Vector2 (optionsPos.x, optionsPos.y - (optionsOpenMenuSpeed * lastRealTimeSinceStartup));
					optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxPos.y - (optionsOpenMenuSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					// Frame and icon snap together, keeping the 64*menuIconScale centring offset
					// between them.
					optionsPos = new Vector2 (optionsPos.x, Screen.height / 4 * 3 - 64 * menuIconScale);
					optionsBoxPos = new Vector2 (optionsBoxPos.x, Screen.height / 4 * 3 - 128 * menuIconScale);
					
					optionsOpenMenuDone = true;
				}
			}
			else
			{
				optionsPos = new Vector2 (optionsPos.x, optionsPos.y - (optionsOpenMenuSpeed * lastRealTimeSinceStartup));
				optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxPos.y - (optionsOpenMenuSpeed * lastRealTimeSinceStartup));
			}
			// Once the icon is 128 pixels above the top, it jumps below the bottom edge. That sets
			// the Wrapped flag, so it now stops at its slot instead of sliding on.
			if (optionsPos.y < -128)
			{
				optionsPos = new Vector2 (optionsPos.x, Screen.height + 32);
				optionsBoxPos = new Vector2 (optionsBoxPos.x, Screen.height);
				optionsOpenMenuWrapped = true;
			}
			
			
			//quit icon
			if (quitOpenMenuWrapped == true)
			{
				// Quit rests at the bottom slot, Screen.height minus 64*menuIconScale, which is
				// 1016 on a 1080 screen with scale 1.
				if (quitPos.y > Screen.height - 64 * menuIconScale)
				{
					quitPos = new Vector2 (quitPos.x, quitPos.y - (quitOpenMenuSpeed * lastRealTimeSinceStartup));
					quitBoxPos = new Vector2 (quitBoxPos.x, quitBoxPos.y - (quitOpenMenuSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					quitPos = new Vector2 (quitPos.x, Screen.height - 64 * menuIconScale);
					quitBoxPos = new Vector2 (quitBoxPos.x, Screen.height - 128 * menuIconScale);
					
					quitOpenMenuDone = true;
				}
			}
			else
			{
				quitPos = new Vector2 (quitPos.x, quitPos.y - (quitOpenMenuSpeed * lastRealTimeSinceStartup));
				quitBoxPos = new Vector2 (quitBoxPos.x, quitBoxPos.y - (quitOpenMenuSpeed * lastRealTimeSinceStartup));
			}
			if (quitPos.y < -128)
			{
				quitPos = new Vector2 (quitPos.x, Screen.height + 32);
				quitBoxPos = new Vector2 (quitBoxPos.x, Screen.height);
				quitOpenMenuWrapped = true;
			}
			
			//menu icon
			if (menuPos.y > Screen.height / 4 - 64 * menuIconScale)
			{
				// Menu needs no wrap: it only rises from the centre to the top quarter slot, 206
				// on a 1080 screen with scale 1.
				menuPos = new Vector2 (menuPos.x, menuPos.y - (menuOpenMenuSpeed * lastRealTimeSinceStartup));
				menuBoxPos = new Vector2 (menuBoxPos.x, menuBoxPos.y - (menuOpenMenuSpeed * lastRealTimeSinceStartup));
			}
			else
			{
				menuPos = new Vector2 (menuPos.x, Screen.height / 4 - 64 * menuIconScale);
				menuBoxPos = new Vector2 (menuBoxPos.x, Screen.height / 4 - 128 * menuIconScale);
				
				menuOpenMenuDone = true;
			}
			
			
			
			//check if everything is done
			if (optionsOpenMenuDone == true && quitOpenMenuDone == true && menuOpenMenuDone == true)
			{
				// The slide ends only when all three moving icons are done. The resting positions
				// then become the scroll targets, and navigation is unlocked.
				doingOpenPauseMenuAnim = false;
				
				resumeTargetPos = resumePos;
				resumeBoxTargetPos = resumeBoxPos;
				
				menuTargetPos = menuPos;
				menuBoxTargetPos = menuBoxPos;
				
				quitTargetPos = quitPos;
				quitBoxTargetPos = quitBoxPos;
				
				optionsTargetPos = optionsPos;
				optionsBoxTargetPos = optionsBoxPos;
				
				selectionMode = true;
			}
		}
		
		//icon wraparound
		if (selectionMode == true)
		{
			//wraparound for moving down
			if (menuPos.y > Screen.height)
			{
				// An icon that scrolls past the bottom edge jumps to y 0, and its target moves up
				// by one screen height. With 0.25 spacing on 1080, quit heading from 1016 to 1286
				// lands at 206, the top slot.
				menuPos = new Vector2 (menuPos.x, 0);
				menuTargetPos = new Vector2 (menuTargetPos.x, menuTargetPos.y - Screen.height);
			}
			if (menuBoxPos.y > Screen.height)
			{
				menuBoxPos = new Vector2 (menuBoxPos.x, 0);
				menuBoxTargetPos = new Vector2 (menuBoxTargetPos.x, menuBoxTargetPos.y - Screen.height);
			}
			
			// Each icon and its frame wrap separately, because they cross the edge on different
			// frames.
			if (resumePos.y > Screen.height)
			{
				resumePos = new Vector2 (resumePos.x, 0);
				resumeTargetPos = new Vector2 (resumeTargetPos.x, resumeTargetPos.y - Screen.height);
			}
			if (resumeBoxPos.y > Screen.height)
			{
				resumeBoxPos = new Vector2 (resumeBoxPos.x, 0);
				resumeBoxTargetPos = new Vector2 (resumeBoxTargetPos.x, resumeBoxTargetPos.y - Screen.height);
			}
			
			if (quitPos.y > Screen.height)
			{
				quitPos = new Vector2 (quitPos.x, 0);
				quitTargetPos = new Vector2 (quitTargetPos.x, quitTargetPos.y - Screen.height);
			}
			if (quitBoxPos.y > Screen.height)
			{
				quitBoxPos = new Vector2 (quitBoxPos.x, 0);
				quitBoxTargetPos = new Vector2 (quitBoxTargetPos.x, quitBoxTargetPos.y - Screen.height);
			}
			
			if (optionsPos.y > Screen.height)
			{
				optionsPos = new Vector2 (optionsPos.x, 0);
				optionsTargetPos = new Vector2 (optionsTargetPos.x, optionsTargetPos.y - Screen.height);
			}
			if (optionsBoxPos.y > Screen.height)
			{
				optionsBoxPos = new Vector2 (optionsBoxPos.x, 0);
				optionsBoxTargetPos = new Vector2 (optionsBoxTargetPos.x, optionsBoxTargetPos.y - Screen.height);
			}
			
			//wraparound for moving up
			if (menuPos.y < 0)
			{
				// Mirror of the wrap above: an icon leaving through the top reappears at the
				// bottom edge, and its target moves down by a screen height.
				menuPos = new Vector2 (menuPos.x, Screen.height);
				menuTargetPos = new Vector2 (menuTargetPos.x, menuTargetPos.y + Screen.height);
			}
			if (menuBoxPos.y < 0)
			{
				menuBoxPos = new Vector2 (menuBoxPos.x, Screen.height);
				menuBoxTargetPos = new Vector2 (menuBoxTargetPos.x, menuBoxTargetPos.y + Screen.height);
			}
			
			if (resumePos.y < 0)
			{
				resumePos = new Vector2 (resumePos.x, Screen.height);
				resumeTargetPos = new Vector2 (resumeTargetPos.x, resumeTargetPos.y + Screen.height);
			}
			if (resumeBoxPos.y < 0)
			{
				resumeBoxPos = new Vector2 (resumeBoxPos.x, Screen.height);
				resumeBoxTargetPos = new Vector2 (resumeBoxTargetPos.x, resumeBoxTargetPos.y + Screen.height);
			}
			
			if (quitPos.y < 0)
			{
				quitPos = new Vector2 (quitPos.x, Screen.height);
				quitTargetPos = new Vector2 (quitTargetPos.x, quitTargetPos.y + Screen.height);
			}
			if (quitBoxPos.y < 0)
			{
				quitBoxPos = new Vector2 (quitBoxPos.x, Screen.height);
				quitBoxTargetPos = new Vector2 (quitBoxTargetPos.x, quitBoxTargetPos.y + Screen.height);
			}
			
			if (optionsPos.y < 0)
			{
				optionsPos = new Vector2 (optionsPos.x, Screen.height);
				optionsTargetPos = new Vector2 (optionsTargetPos.x, optionsTargetPos.y + Screen.height);
			}
			if (optionsBoxPos.y < 0)
			{
				optionsBoxPos = new Vector2 (optionsBoxPos.x, Screen.height);
				optionsBoxTargetPos = new Vector2 (optionsBoxTargetPos.x, optionsBoxTargetPos.y + Screen.height);
			}
			
			
			
			
			// Moves every icon and frame toward its target at its own speed, then snaps it onto
			// the target once reached or passed. Any single snap clears iconsMoving, which unlocks
			// the next navigation step.
			if (iconsMovingUp == 1)
			{
				// A strict comparison leaves the icon on the target after the snap, so later
				// frames just keep snapping it there.
				if (resumePos.y > resumeTargetPos.y)
				{
					resumePos = new Vector2 (resumePos.x, resumePos.y - (resumeMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					resumePos = new Vector2 (resumePos.x, resumeTargetPos.y);
					iconsMoving = false;
				}
				if (resumeBoxPos.y > resumeBoxTargetPos.y)
				{
					resumeBoxPos = new Vector2 (resumeBoxPos.x, resumeBoxPos.y - (resumeMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					resumeBoxPos = new Vector2 (resumeBoxPos.x, resumeBoxTargetPos.y);
					iconsMoving = false;
				}
				
				if (menuPos.y > menuTargetPos.y)
				{
					menuPos = new Vector2 (menuPos.x, menuPos.y - (menuMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					menuPos = new Vector2 (menuPos.x, menuTargetPos.y);
					iconsMoving = false;
				}
				if (menuBoxPos.y > menuBoxTargetPos.y)
				{
					menuBoxPos = new Vector2 (menuBoxPos.x, menuBoxPos.y - (menuMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					menuBoxPos = new Vector2 (menuBoxPos.x, menuBoxTargetPos.y);
					iconsMoving = false;
				}
				
				if (quitPos.y > quitTargetPos.y)
				{
					quitPos = new Vector2 (quitPos.x, quitPos.y - (quitMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					quitPos = new Vector2 (quitPos.x, quitTargetPos.y);
					iconsMoving = false;
				}
				if (quitBoxPos.y > quitBoxTargetPos.y)
				{
					quitBoxPos = new Vector2 (quitBoxPos.x, quitBoxPos.y - (quitMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					quitBoxPos = new Vector2 (quitBoxPos.x, quitBoxTargetPos.y);
					iconsMoving = false;
				}
				
				if (optionsPos.y > optionsTargetPos.y)
				{
					optionsPos = new Vector2 (optionsPos.x, optionsPos.y - (optionsMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					optionsPos = new Vector2 (optionsPos.x, optionsTargetPos.y);
					iconsMoving = false;
				}
				if (optionsBoxPos.y > optionsBoxTargetPos.y)
				{
					optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxPos.y - (optionsMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxTargetPos.y);
					iconsMoving = false;
				}
				
			}
			else if (iconsMovingUp == -1)
			{
				// Same stepping for a downward scroll, where targets have larger y values than the
				// positions.
				if (resumePos.y < resumeTargetPos.y)
				{
					resumePos = new Vector2 (resumePos.x, resumePos.y + (resumeMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					resumePos = new Vector2 (resumePos.x, resumeTargetPos.y);
					iconsMoving = false;
				}
				if (resumeBoxPos.y < resumeBoxTargetPos.y)
				{
					resumeBoxPos = new Vector2 (resumeBoxPos.x, resumeBoxPos.y + (resumeMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					resumeBoxPos = new Vector2 (resumeBoxPos.x, resumeBoxTargetPos.y);
					iconsMoving = false;
				}
				
				if (menuPos.y < menuTargetPos.y)
				{
					menuPos = new Vector2 (menuPos.x, menuPos.y + (menuMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					menuPos = new Vector2 (menuPos.x, menuTargetPos.y);
					iconsMoving = false;
				}
				if (menuBoxPos.y < menuBoxTargetPos.y)
				{
					menuBoxPos = new Vector2 (menuBoxPos.x, menuBoxPos.y + (menuMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					menuBoxPos = new Vector2 (menuBoxPos.x, menuBoxTargetPos.y);
					iconsMoving = false;
				}
				
				if (quitPos.y < quitTargetPos.y)
				{
					quitPos = new Vector2 (quitPos.x, quitPos.y + (quitMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					quitPos = new Vector2 (quitPos.x, quitTargetPos.y);
					iconsMoving = false;
				}
				if (quitBoxPos.y < quitBoxTargetPos.y)
				{
					quitBoxPos = new Vector2 (quitBoxPos.x, quitBoxPos.y + (quitMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					quitBoxPos = new Vector2 (quitBoxPos.x, quitBoxTargetPos.y);
					iconsMoving = false;
				}
				
				if (optionsPos.y < optionsTargetPos.y)
				{
					optionsPos = new Vector2 (optionsPos.x, optionsPos.y + (optionsMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					optionsPos = new Vector2 (optionsPos.x, optionsTargetPos.y);
					iconsMoving = false;
				}
				if (optionsBoxPos.y < optionsBoxTargetPos.y)
				{
					optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxPos.y + (optionsMoveSpeed * lastRealTimeSinceStartup));
				}
				else
				{
					optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxTargetPos.y);
					iconsMoving = false;
				}
			}
		}
		
		
		lastRealTimeSinceStartup = Time.realtimeSinceStartup;
	}
	
	/// <summary>
	/// Starts the pause. It stacks all four icons and frames on the screen centre, clears the slide
	/// and save flags, resets the selection to resume and freezes time. Update then carries out the
	/// slide.
	/// </summary>
	void OpenPauseMenuAnim()
	{
		playedSelectedSound = false;
		playVCRIconTimer = 0;
		
		// Icons are 128*menuIconScale and frames 256*menuIconScale, so subtracting half of each
		// size centres them. With scale 1 on 1920x1080 the icon sits at (896, 476) and the frame
		// at (832, 412).
		resumePos = new Vector2 (Screen.width / 2 - 64 * menuIconScale, Screen.height / 2 - 64 * menuIconScale);
		resumeBoxPos = new Vector2 (Screen.width / 2 - 128 * menuIconScale, Screen.height / 2 - 128 * menuIconScale);
		
		optionsPos = new Vector2 (Screen.width / 2 - 64 * menuIconScale, Screen.height / 2 - 64 * menuIconScale);
		optionsBoxPos = new Vector2 (Screen.width / 2 - 128 * menuIconScale, Screen.height / 2 - 128 * menuIconScale);
		
		menuPos = new Vector2 (Screen.width / 2 - 64 * menuIconScale, Screen.height / 2 - 64 * menuIconScale);
		menuBoxPos = new Vector2 (Screen.width / 2 - 128 * menuIconScale, Screen.height / 2 - 128 * menuIconScale);
		
		quitPos = new Vector2 (Screen.width / 2 - 64 * menuIconScale, Screen.height / 2 - 64 * menuIconScale);
		quitBoxPos = new Vector2 (Screen.width / 2 - 128 * menuIconScale, Screen.height / 2 - 128 * menuIconScale);
		
		selectionMode = false;
		
		optionsOpenMenuWrapped = false;
		quitOpenMenuWrapped = false;
		optionsOpenMenuDone = false;
		quitOpenMenuDone = false;
		menuOpenMenuDone = false;
		
		selected = 0;
		
		hasItSavedDuringThisAnim = false;
		
		doingOpenPauseMenuAnim = true;
		
		// Freezes scaled time. The menu's own motion keeps running because it uses real time
		// instead.
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Grows the action box in three phases, each starting when the previous one passes half the
	/// screen. First the right bar grows, then the left bar, then the height grows around the
	/// centre while the options and menu icons are pushed apart. It is called once per frame by the
	/// action methods.
	/// </summary>
	void OpenBoxAnim()
	{
		if (!playedSelectedSound)
		{
			playedSelectedSound = true;
		}
		
		doingAnim = true;
		
		// Width keeps growing after it passes half the screen. OnGUI switches to a single
		// full-width rectangle once greenBox02Width is also past half, so the extra width is never
		// drawn.
		greenBoxWidth += (greenBoxGrowSpeed * lastRealTimeSinceStartup);
		if (greenBoxWidth > Screen.width / 2)
		{
			greenBox02Width += (greenBoxGrowSpeed * lastRealTimeSinceStartup);
		}
		
		// greenBoxY moves up while the height grows, so the box also extends upward from its top
		// edge. Options is pushed down and menu is pushed up with it.
		if (greenBox02Width > Screen.width / 2)
		{
			greenBoxHeight += (greenBoxHeightGrowSpeed * lastRealTimeSinceStartup);
			greenBoxY -= (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup);
			
			optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxPos.y + (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
			optionsPos = new Vector2 (optionsPos.x, optionsPos.y + (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
			
			menuBoxPos = new Vector2 (menuBoxPos.x, menuBoxPos.y - (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
			menuPos = new Vector2 (menuPos.x, menuPos.y - (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
		}
	}
	
	/// <summary>
	/// Reverses OpenBoxAnim step by step: width shrinks first, then the second bar, then the
	/// height. It reads the same speeds as OpenBoxAnim.
	/// </summary>
	void CloseBoxAnim()
	{
		greenBoxWidth -= (greenBoxGrowSpeed * lastRealTimeSinceStartup);
		if (greenBoxWidth < Screen.width / 2)
		{
			greenBox02Width -= (greenBoxGrowSpeed * lastRealTimeSinceStartup);
		}
		
		if (greenBox02Width < Screen.width / 2)
		{
			greenBoxHeight -= (greenBoxHeightGrowSpeed * lastRealTimeSinceStartup);
			greenBoxY += (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup);
			
			optionsBoxPos = new Vector2 (optionsBoxPos.x, optionsBoxPos.y + (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
			optionsPos = new Vector2 (optionsPos.x, optionsPos.y + (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
			
			menuBoxPos = new Vector2 (menuBoxPos.x, menuBoxPos.y - (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
			menuPos = new Vector2 (menuPos.x, menuPos.y - (greenBoxHeightMoveSpeed * lastRealTimeSinceStartup));
		}
	}
	
	/// <summary>
	/// Resume action. It grows the box until it is 1.25 screen heights tall (1350 on a 1080
	/// screen), then fades resume's colour and the darken overlay and restarts game time. OnGUI
	/// unpauses once the overlay alpha reaches 0.
	/// </summary>
	void ResumeAnim()
	{
		if (doingAnimNumber == 1)
		{
			OpenBoxAnim();
			
			// Copied every frame, so the box fades together with resumeColor, whose alpha OnGUI
			// watches.
			boxColor = resumeColor;
			
			
			if (greenBoxHeight > Screen.height * 1.25f)
			{
				resumeColor = new Color (resumeColor.r, resumeColor.g, resumeColor.b, (resumeColor.a - (greenBoxAlphaFadeSpeed * lastRealTimeSinceStartup)));
				darkenScreenColor = new Color (darkenScreenColor.r, darkenScreenColor.g, darkenScreenColor.b, (darkenScreenColor.a - (darkenScreenAlphaFadeSpeed * lastRealTimeSinceStartup)));
				// Game time restarts while the overlay is still fading, so gameplay resumes under
				// the closing menu.
				Time.timeScale = 1;
			}
		}
	}
	
	/// <summary>
	/// Settings action, identical to resume except for the colour used, so choosing it also returns
	/// to the game.
	/// </summary>
	void SettingsAnim()
	{
		if (doingAnimNumber == 2)
		{
			OpenBoxAnim();
			
			boxColor = settingsColor;
			
			if (greenBoxHeight > Screen.height * 1.25f)
			{
				settingsColor = new Color (settingsColor.r, settingsColor.g, settingsColor.b, (settingsColor.a - (greenBoxAlphaFadeSpeed * lastRealTimeSinceStartup)));
				darkenScreenColor = new Color (darkenScreenColor.r, darkenScreenColor.g, darkenScreenColor.b, (darkenScreenColor.a - (darkenScreenAlphaFadeSpeed * lastRealTimeSinceStartup)));
				Time.timeScale = 1;
			}
		}
	}
	
	/// <summary>
	/// Menu action. It saves once per pause, grows the box, then destroys the objects kept across
	/// scene loads and loads the menu scene. Objects named Watermark or SaveAndLoadManager are
	/// kept.
	/// </summary>
	void MenuAnim()
	{
		//save health option
		if (GameControl.control != null) {
			// Runs before the action check, on the first frame this method is dispatched.
			// hasItSavedDuringThisAnim keeps repeat frames from saving again.
			if (!hasItSavedDuringThisAnim && paused)
			{
				GameControl.control.Save ();
				hasItSavedDuringThisAnim = true;
			}
		}
		
		if (doingAnimNumber == 4)
		{
			OpenBoxAnim();
			
			boxColor = menuColor;
			
			
			if (greenBoxHeight > Screen.height * 1.25f)
			{
				if (greenBoxHeight > Screen.height * 1.25f)
				{
					// Destroy is deferred to the end of the frame, so these objects are gone
					// before the new scene starts.
					DontDestroyThisOnLoad[] dontDestroyObjsArray = (DontDestroyThisOnLoad[]) GameObject.FindObjectsOfType(typeof(DontDestroyThisOnLoad));
					foreach (DontDestroyThisOnLoad dontDestroyScript in dontDestroyObjsArray)
					{
						//for now, leave watermark
						if (dontDestroyScript.gameObject.name != "Watermark")
						{
							GameObject.Destroy(dontDestroyScript.gameObject);
						}
					}
					// Objects tagged Persistent are cleared too, except the save manager, which
					// OnLevelWasLoaded setups elsewhere can then find again.
					GameObject[] persitentObjsArray = GameObject.FindGameObjectsWithTag("Persistent");
					foreach (GameObject persitentObj in persitentObjsArray)
					{
						//for now, leave save and load manager
						if (persitentObj.name != "SaveAndLoadManager")
						{
							GameObject.Destroy(persitentObj);
						}
					}
					if (GameObject.Find("LevelEndSP") != null)
					{
						Destroy (GameObject.Find("LevelEndSP"));
					}
					
					// LoadScene completes on the next frame. Clearing paused and restoring time
					// scale here means the unpaused branch resets the menu state in the new scene.
					SceneManager.LoadScene(theMainMenuToGoTo);
					
					paused = false;
					playVCRIconTimer = playVCRIconTimerBase;
					Time.timeScale = 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Quit action. It saves once per pause like MenuAnim, grows the box in quit's colour, and
	/// calls Application.Quit once the box is 1.25 screen heights tall.
	/// </summary>
	void QuitAnim()
	{
		//save health option
		if (GameControl.control != null) {
			if (!hasItSavedDuringThisAnim && paused)
			{
				GameControl.control.Save ();
				hasItSavedDuringThisAnim = true;
			}
		}
		
		if (doingAnimNumber == 3)
		{
			OpenBoxAnim();
			
			boxColor = quitColor;
			
			
			if (greenBoxHeight > Screen.height * 1.25f)
			{
				// Application.Quit has no effect in the Unity editor, so there the box keeps
				// growing and this call repeats every frame.
				Application.Quit();
			}
		}
	}
	
	/// <summary>
	/// Multiplayer saves nothing. Otherwise it saves the current single-player level through the
	/// SaveAndLoadManager component, when that object was found.
	/// </summary>
	void SaveGame()
	{
		if (multiplayer == true)
		{
		}
		else if (theSaveAndLoadManager != null)
		{
			theSaveAndLoadManager.GetComponent<SaveAndLoadManager>().SaveCurrentSPLevel();
		}
	}
	
	/// <summary>
	/// Starts a downward scroll by shifting every target by iconMovementSpacing screen heights.
	/// With 0.25 on 1080 each target moves down 270 pixels. Update moves the icons and handles any
	/// wrap.
	/// </summary>
	void MoveMenuIconsDown()
	{
		iconsMoving = true;
		iconsMovingUp = -1;
		
		// Frames shift by the same amount as their icons, so each frame stays centred on its icon.
		resumeTargetPos = new Vector2 (resumeTargetPos.x, resumeTargetPos.y + (Screen.height * iconMovementSpacing));
		resumeBoxTargetPos = new Vector2 (resumeBoxTargetPos.x, resumeBoxTargetPos.y + (Screen.height * iconMovementSpacing));
		
		menuTargetPos = new Vector2 (menuTargetPos.x, menuTargetPos.y + (Screen.height * iconMovementSpacing));
		menuBoxTargetPos = new Vector2 (menuBoxTargetPos.x, menuBoxTargetPos.y + (Screen.height * iconMovementSpacing));
		
		quitTargetPos = new Vector2 (quitTargetPos.x, quitTargetPos.y + (Screen.height * iconMovementSpacing));
		quitBoxTargetPos = new Vector2 (quitBoxTargetPos.x, quitBoxTargetPos.y + (Screen.height * iconMovementSpacing));
		
		optionsTargetPos = new Vector2 (optionsTargetPos.x, optionsTargetPos.y + (Screen.height * iconMovementSpacing));
		optionsBoxTargetPos = new Vector2 (optionsBoxTargetPos.x, optionsBoxTargetPos.y + (Screen.height * iconMovementSpacing));
	}
	
	/// <summary>
	/// Mirror of MoveMenuIconsDown: every target shifts up by the same step, and iconsMovingUp = 1
	/// makes Update move positions downward in y.
	/// </summary>
	void MoveMenuIconsUp()
	{
		iconsMoving = true;
		iconsMovingUp = 1;
		
		resumeTargetPos = new Vector2 (resumeTargetPos.x, resumeTargetPos.y - (Screen.height * iconMovementSpacing));
		resumeBoxTargetPos = new Vector2 (resumeBoxTargetPos.x, resumeBoxTargetPos.y - (Screen.height * iconMovementSpacing));
		
		menuTargetPos = new Vector2 (menuTargetPos.x, menuTargetPos.y - (Screen.height * iconMovementSpacing));
		menuBoxTargetPos = new Vector2 (menuBoxTargetPos.x, menuBoxTargetPos.y - (Screen.height * iconMovementSpacing));
		
		quitTargetPos = new Vector2 (quitTargetPos.x, quitTargetPos.y - (Screen.height * iconMovementSpacing));
		quitBoxTargetPos = new Vector2 (quitBoxTargetPos.x, quitBoxTargetPos.y - (Screen.height * iconMovementSpacing));
		
		optionsTargetPos = new Vector2 (optionsTargetPos.x, optionsTargetPos.y - (Screen.height * iconMovementSpacing));
		optionsBoxTargetPos = new Vector2 (optionsBoxTargetPos.x, optionsBoxTargetPos.y - (Screen.height * iconMovementSpacing));
	}
	
	/// <summary>
	/// Only reloads the VCR icon timer; the real closing happens through the action animations.
	/// </summary>
	void ClosePauseMenuAnim()
	{
		playVCRIconTimer = playVCRIconTimerBase;
	}
	
	/// <summary>
	/// Draws in layers: darken overlay, dev hints, the four framed icons with their wrapped copies,
	/// static, scan lines, and finally the action box on top. While paused it also ends the pause
	/// once the overlay has faded.
	/// </summary>
	void OnGUI ()
	{
		if (paused == true)
		{
			//slowly fade colour
			if (boxColor.a <= 0f)
			{
				// The overlay keeps fading only after the option colour copied into boxColor is
				// fully transparent, so the menu disappears before the game view is uncovered.
				darkenScreenColor = new Color (darkenScreenColor.r, darkenScreenColor.g, darkenScreenColor.b, (darkenScreenColor.a - (darkenScreenAlphaFadeSpeed * lastRealTimeSinceStartup)));
			}
			
			// This check is the normal exit for resume and settings: clearing paused lets the next
			// Update reset all menu state.
			if (darkenScreenColor.a <= 0f)
			{
				paused = false;
				playVCRIconTimer = playVCRIconTimerBase;
				Time.timeScale = 1;
			}
			
			GUI.color = darkenScreenColor;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), darkenScreen, ScaleMode.StretchToFill, true, 10.0f);
			
			
			// Hint labels appear only when the watermark's disableDevTools is false, the same flag
			// that gates the KeyboardZ1 save skip in Update.
			if (!theWatermark.GetComponent<Watermark>().disableDevTools)
			{
				if (displayRestartLevelText)
				{
					GUI.Label(new Rect(Screen.width/28, Screen.height/24, 300, 200), "Press [K] while in game to restart level");
				}
				if (displayGoToLastCheckpointText)
				{
					GUI.Label(new Rect(Screen.width/28, Screen.height/15, 300, 200), "Press [I] while in game to go to last checkpoint");
				}
				if (displayDogToggleText)
				{
					GUI.Label(new Rect(Screen.width/28, Screen.height/10, 300, 200), "Press [M] while in game to toggle dog Backer reward");
				}
				
				GUI.Label(new Rect(Screen.width/28, Screen.height/5, 300, 200), "If you get stuck, press [Tab] while in game to toggle noclip, arrow keys to move");
				
				
				GUI.Label(new Rect(Screen.width/28, Screen.height/2, 300, 200), "Press [U] to switch between the two keyboard control schemes");
			}
			
			
			
			
			
			//resume option
			if (selected == 0)
			{
				// The option's name shows at a third of the width only while no action fade has
				// started, that is, while all four colours are at full alpha.
				if (resumeColor.a == 1.0f && settingsColor.a == 1.0f && menuColor.a == 1.0f && quitColor.a == 1.0f) {
					GUI.color = new Color (1, 1, 1, 1);
					GUI.Label(new Rect(Screen.width/3, Screen.height/2, 300, 300), "RESUME");
				}
				
				// During the opening slide every frame is drawn faint. Afterwards only the
				// highlighted frame gets its own colour, which also carries that option's fade.
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = resumeColor;
				}
				else
				{
					GUI.color = new Color (1, 1, 1, 0.25f);
				}
			}
			else
			{
				GUI.color = new Color (1, 1, 1, 0.25f);
			}
			// Frames and icons are hidden once the action box is taller than the screen, because
			// the box then covers them.
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(resumeBoxPos.x, resumeBoxPos.y, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
			}
			// Copies one screen above and below make an icon that is crossing an edge appear on
			// both sides. They are drawn only while browsing and not during an action.
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(resumeBoxPos.x, resumeBoxPos.y + Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(resumeBoxPos.x, resumeBoxPos.y - Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
			}
			
			// The highlighted icon is drawn in solid white and all others in half-transparent
			// black. During the slide every icon is black.
			if (selected == 0)
			{
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = new Color (1, 1, 1, 1);
				}
				else
				{
					GUI.color = new Color (0, 0, 0, 0.5f);
				}
			}
			else
			{
				GUI.color = new Color (0, 0, 0, 0.5f);
			}
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(resumePos.x, resumePos.y, 128 * menuIconScale, 128 * menuIconScale), resume, ScaleMode.StretchToFill, true, 10.0f);
			}
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(resumePos.x, resumePos.y + Screen.height, 128 * menuIconScale, 128 * menuIconScale), resume, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(resumePos.x, resumePos.y - Screen.height, 128 * menuIconScale, 128 * menuIconScale), resume, ScaleMode.StretchToFill, true, 10.0f);
			}
			
			
			//menu option
			if (selected == 1)
			{
				if (resumeColor.a == 1.0f && settingsColor.a == 1.0f && menuColor.a == 1.0f && quitColor.a == 1.0f) {
					GUI.color = new Color (1, 1, 1, 1);
					GUI.Label(new Rect(Screen.width/3, Screen.height/2, 300, 300), "MENU");
				}
				
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = menuColor;
				}
				else
				{
					GUI.color = new Color (1, 1, 1, 0.25f);
				}
			}
			else
			{
				GUI.color = new Color (1, 1, 1, 0.25f);
			}
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(menuBoxPos.x, menuBoxPos.y, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
			}
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(menuBoxPos.x, menuBoxPos.y + Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(menuBoxPos.x, menuBoxPos.y - Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
			}
			
			if (selected == 1)
			{
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = new Color (1, 1, 1, 1);
				}
				else
				{
					GUI.color = new Color (0, 0, 0, 0.5f);
				}
			}
			else
			{
				GUI.color = new Color (0, 0, 0, 0.5f);
			}
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(menuPos.x, menuPos.y, 128 * menuIconScale, 128 * menuIconScale), menu, ScaleMode.StretchToFill, true, 10.0f);
			}
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(menuPos.x, menuPos.y + Screen.height, 128 * menuIconScale, 128 * menuIconScale), menu, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(menuPos.x, menuPos.y - Screen.height, 128 * menuIconScale, 128 * menuIconScale), menu, ScaleMode.StretchToFill, true, 10.0f);
			}
			
			
			//quit option
			if (selected == 2)
			{
				if (resumeColor.a == 1.0f && settingsColor.a == 1.0f && menuColor.a == 1.0f && quitColor.a == 1.0f) {
					GUI.color = new Color (1, 1, 1, 1);
					GUI.Label(new Rect(Screen.width/3, Screen.height/2, 300, 300), "QUIT");
				}
				
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = quitColor;
				}
				else
				{
					GUI.color = new Color (1, 1, 1, 0.25f);
				}
			}
			else
			{
				GUI.color = new Color (1, 1, 1, 0.25f);
			}
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(quitBoxPos.x, quitBoxPos.y, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
			}
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(quitBoxPos.x, quitBoxPos.y + Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(quitBoxPos.x, quitBoxPos.y - Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f); 
			}
			
			if (selected == 2)
			{
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = new Color (1, 1, 1, 1);
				}
				else
				{
					GUI.color = new Color (0, 0, 0, 0.5f);
				}
			}
			else
			{
				GUI.color = new Color (0, 0, 0, 0.5f);
			}
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(quitPos.x, quitPos.y, 128 * menuIconScale, 128 * menuIconScale), quit, ScaleMode.StretchToFill, true, 10.0f);
			}
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(quitPos.x, quitPos.y + Screen.height, 128 * menuIconScale, 128 * menuIconScale), quit, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(quitPos.x, quitPos.y - Screen.height, 128 * menuIconScale, 128 * menuIconScale), quit, ScaleMode.StretchToFill, true, 10.0f);
			}
			
			
			//options option
			if (selected == 3)
			{
				if (resumeColor.a == 1.0f && settingsColor.a == 1.0f && menuColor.a == 1.0f && quitColor.a == 1.0f) {
					GUI.color = new Color (1, 1, 1, 1);
					GUI.Label(new Rect(Screen.width/3, Screen.height/2, 300, 300), "(PLACEHOLDER)");
				}
				
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = settingsColor;
				}
				else
				{
					GUI.color = new Color (1, 1, 1, 0.25f);
				}
			}
			else
			{
				GUI.color = new Color (1, 1, 1, 0.25f);
			}
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(optionsBoxPos.x, optionsBoxPos.y, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
			}
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(optionsBoxPos.x, optionsBoxPos.y + Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(optionsBoxPos.x, optionsBoxPos.y - Screen.height, 256 * menuIconScale, 256 * menuIconScale), menuBox, ScaleMode.StretchToFill, true, 10.0f); 
			}
			
			if (selected == 3)
			{
				if (doingOpenPauseMenuAnim == false)
				{
					GUI.color = new Color (1, 1, 1, 1);
				}
				else
				{
					GUI.color = new Color (0, 0, 0, 0.5f);
				}
			}
			else
			{
				GUI.color = new Color (0, 0, 0, 0.5f);
			}
			if (greenBoxHeight <= Screen.height)
			{
				GUI.DrawTexture(new Rect(optionsPos.x, optionsPos.y, 128 * menuIconScale, 128 * menuIconScale), options, ScaleMode.StretchToFill, true, 10.0f);
			}
			if (selectionMode == true && doingAnimNumber == 0)
			{
				GUI.DrawTexture(new Rect(optionsPos.x, optionsPos.y + Screen.height, 128 * menuIconScale, 128 * menuIconScale), options, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(optionsPos.x, optionsPos.y - Screen.height, 128 * menuIconScale, 128 * menuIconScale), options, ScaleMode.StretchToFill, true, 10.0f);
			}
			
			
			GUI.color = new Color (1, 1, 1, 1);
			// The static is drawn only while all four option colours are still opaque, so it
			// vanishes once an action's fade begins.
			if (pauseStaticTimer > -20 && resumeColor.a == 1.0f && settingsColor.a == 1.0f && menuColor.a == 1.0f && quitColor.a == 1.0f)
			{
				if (pauseStaticChoice == 0)
				{
					GUI.color = new Color (1, 1, 1, 1);
					GUI.DrawTexture(new Rect(0, pauseStaticY, Screen.width, Screen.height), pauseStatic01, ScaleMode.StretchToFill, true, 10.0f);
				}
				else if (pauseStaticChoice == 1)
				{
					GUI.color = new Color (1, 1, 1, 1);
					GUI.DrawTexture(new Rect(0, pauseStaticY, Screen.width, Screen.height), pauseStatic02, ScaleMode.StretchToFill, true, 10.0f);
				}
				else if (pauseStaticChoice == 2)
				{
					GUI.color = new Color (1, 1, 1, 1);
					GUI.DrawTexture(new Rect(0, pauseStaticY, Screen.width, Screen.height), pauseStatic03, ScaleMode.StretchToFill, true, 10.0f);
				}
			}
			
			
			GUI.color = new Color (1, 1, 1, 1);
			// The scan line texture comes from the SPCameraFollowObject component on the active
			// camera. The single-player split case draws both cameras' textures, and multiplayer
			// draws none.
			if (spSplitScreen == false && multiplayer == false)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theCamera.GetComponent<SPCameraFollowObject>().scanLines, ScaleMode.StretchToFill, true, 10.0f);
			}
			else if (spSplitScreen == true)
			{
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theSplitCam01.GetComponent<SPCameraFollowObject>().scanLines, ScaleMode.StretchToFill, true, 10.0f);
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theSplitCam02.GetComponent<SPCameraFollowObject>().scanLines, ScaleMode.StretchToFill, true, 10.0f);
			}
		}
		
		
		//open/close box anim
		if (doingAnim)
		{
			// Drawn after the menu layers so it covers them. Its colour is the one the running
			// action copies into boxColor.
			GUI.color = boxColor;
			
			//width
			if (greenBox02Width >= Screen.width / 2)
			{
				// After both bars pass half the screen, one full-width rectangle is drawn from x
				// 0. The x expression cancels to 0 because greenBoxX was set to Screen.width/2 +
				// greenBoxXOffset, for example 1005 - (960 + 45) on 1920.
				GUI.DrawTexture(new Rect(greenBoxX - (Screen.width / 2 + greenBoxXOffset), greenBoxY, Screen.width, greenBoxHeight), genericSquare, ScaleMode.StretchToFill, true, 10.0f);
			}
			else
			{
				// First phase: the right bar grows from greenBoxX, a little right of centre.
				GUI.DrawTexture(new Rect(greenBoxX, greenBoxY, greenBoxWidth, greenBoxHeight), genericSquare, ScaleMode.StretchToFill, true, 10.0f);
				if (greenBoxWidth > Screen.width / 2)
				{
					// Second phase: the left bar starts at the left edge and grows right, while
					// the first bar keeps growing past the screen edge.
					GUI.DrawTexture(new Rect(greenBoxX - (Screen.width / 2 + greenBoxXOffset), greenBoxY, greenBox02Width, greenBoxHeight), genericSquare, ScaleMode.StretchToFill, true, 10.0f);
				}
			}
		}
		
		// Resets the GUI tint while the VCR icon timer runs; no icon is drawn here.
		if (playVCRIconTimer > 0)
		{
			GUI.color = new Color (1, 1, 1, 1);
		}
	}
}
