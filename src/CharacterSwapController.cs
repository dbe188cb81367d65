using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterSwapController : MonoBehaviour
{
	//set up a bool for whether or not the character should change on wrap...
	//I know it seemed like a good idea at the time but now it's turning into
	//more of a headache as its implemented
	public bool allowCharSwapOnWrap;
	//set up a bool for changing the character
	public bool isChar02;

	//The character 01 animation sets
	public Material[] char01Idle;
	public Material[] char01Run;
	public Material[] char01Jump;
	public Material[] char01Fall;
	public Material[] char01Land;

	//bool that tells if the character was changed to character 01
	//this is used because characters assign data to the character sprite's AnimationControl specifically the animationSet
	//when you change characters you assign character02 animationSets to AnimationControl and then have to switch back
	//to character01 animationSets this bool is used in the FixedUpdate of GameControl.cs to make sure that happens
	//because it only happens once, if it's called anywhere else in the scripts then the level might get stuck on character01 animations
	public bool changedToChar01;

	//The character 01 animation sets with the kickstarter hat on
	public Material[] hatChar01Idle;
	public Material[] hatChar01Run;
	public Material[] hatChar01Jump;
	public Material[] hatChar01Fall;
	public Material[] hatChar01Land;

	//The character 02 animation sets
	public Material[] char02Idle;
	public Material[] char02Run;
	public Material[] char02Jump;
	public Material[] char02Fall;
	public Material[] char02Land;

	//See the note above for character01...all the same, except for character02
	public bool changedToChar02;

	//The character 02 animation sets with the kickstarter hat on
	public Material[] hatChar02Idle;
	public Material[] hatChar02Run;
	public Material[] hatChar02Jump;
	public Material[] hatChar02Fall;
	public Material[] hatChar02Land;

	//How many wraps character should wait to change
	public int willChangeOnNextWraps;
	//this bool is used to turn on and off the visibility controller
	//basically lets the game know if you want to turn off the visibility controller entirely
	public bool willToggleOnNextWrap;

	//if this is a wrap that doesn't actually flip the whole world around and it's crazy,
	//this bool makes sure that when you go between the FG and BG, the character is actually
	//switching
	public bool swapCharEveryWrap;

	/// <summary>
	/// This is used only when willToggleOnNextWrap is set, so it must be assigned before that flag
	/// is armed.
	/// </summary>
	public GameObject theChangeCharToggleVisibilityController;

	//if you don't want the character to change consistently
	//randomize
	public bool randomStartCharacter;
	/// <summary>
	/// Expected values are 1 or 2. Any other value is ignored by the gravity and FG/BG rules.
	/// </summary>
	public int initialCharacter;
	public bool useStartingCharacter;


	//objects
	public GameObject theWatermark;
	public GameObject theGameControl;

	//vectors
	public Vector3 char01Scale;
	public Vector3 char02Scale;
	public Vector3 char01Offset;
	public Vector3 char02Offset;

	// Use this for initialization
	void Start () 
	{
		// The controller is looked up by exact name. If no such object exists, the inspector value
		// is kept, which may be null.
		if(GameObject.Find("ChangeCharacterToggleVisibilityController") != null)
		{
			theChangeCharToggleVisibilityController = GameObject.Find("ChangeCharacterToggleVisibilityController");
		}
		//---FOR SWAP EVERY WRAP LEVELS---
		if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity || gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
		{
			//the game thinks this is a wrap level, but everything flips over
			//so it's random to tell if you should be the correct character
			//thus, always swap if this is one of those rare cases of jank
			swapCharEveryWrap = true;
		}
		//---RANDOM STARTING CHARACTER FOR MOST LEVELS---
		if(randomStartCharacter)
		{
			// Without GameControl there is nowhere to save the pick, so the inspector's isChar02
			// decides the character (see the else branch below).
			if(GameControl.control != null)
			{
				// A saved value of 0 means no character has been chosen yet for this run. The pick
				// is stored so that later loads take the other branch.
				if(GameControl.control.initialCharacter == 0)
				{
					//pick a random character to start as, then save that information
					//and determine the initial character when returning to the level
					float whichCharacter = Random.Range(0f,1f);
					//These give half and half chance to which character it can be
					if(whichCharacter < 0.5f)
					{
						whichCharacter = 1;
					}
					else
					{
						whichCharacter = 2;
					}
					//sets the character by changing the gameobject to the chosen character
					if(whichCharacter == 1)
					{
						ChangeToChar01();
					}
					else if(whichCharacter == 2)
					{
						ChangeToChar02();
					}
					// The float holds exactly 1 or 2 by this point, so the cast is exact.
					initialCharacter = (int)whichCharacter;
					GameControl.control.initialCharacter = initialCharacter;
				}
				else if(!gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen)
				{
					//--Character02 or just plain no character
					if(GameControl.control.initialCharacter == 1)
					{
						//this flips the GameControl initial character after the first wrap
						//this means character 01 will always be first on every wrap
						if(!useStartingCharacter)
						{
							//the purpose of this is for the interface levels
							//basically they're this unique case where one level is
							//two different characters if you go BG vs FG
							//thus, it shouldn't ever plain swap characters
							//then it should always keep track of what 
							//initial character was
							ChangeToChar02();
						}
						else
						{
							ChangeToChar01();
						}
					}
					else if(GameControl.control.initialCharacter == 2)
					{
						if(!useStartingCharacter)
						{
							//see the comment above about interface levels
							ChangeToChar01();
						}
						else
						{
							ChangeToChar02();
						}
					}
				}
				else
				{
					//for split screen, player two needs to be opposite of player one
					if(GameControl.control.initialCharacter == 1)
					{
						//character02
						if(!useStartingCharacter)
						{
							ChangeToChar02();
						}
						else
						{
							ChangeToChar01();
						}
					}
					else if(GameControl.control.initialCharacter == 2)
					{
						//character01
						if(!useStartingCharacter)
						{
							ChangeToChar01();
						}
						else
						{
							ChangeToChar02();
						}
					}
				}
			}
			else
			{
				//This is more for the debugging levels or stuff that doesn't have
				//a GameControl object. The character set in the inspector is used.
				if(!isChar02)
				{
					ChangeToChar01();
				}
				else
				{
					ChangeToChar02();
				}
			}
		}
		//---START AS CHAR01/CHAR02 NEED TO NOT GET MESSED UP BY RANDOM CHAR SCRIPT---
		else
		{
			// When the start is not random, isChar02 from the inspector or scene decides. The
			// change still requires allowCharSwapOnWrap.
			if(!isChar02)
			{
				//the reason this is here is because when the level changes forcibly
				//one of the characters self is called i.e. if you die you reset to (::character02::)
				//then when the script is called it forces the character change to (::character01::)
				//This stops that basically.
				ChangeToChar01();
			}
			else
			{
				ChangeToChar02();
			}
		}
	}

	void FixedUpdate()
	{
		// The character choice is rechecked every physics step. The change methods are only called
		// when the current character disagrees with the rule, so their side effects (jitter,
		// counter, toggle) happen once per real switch, not once per step.
		DetermineGravFlipFGBGCharacter();

		if(isChar02)
		{
			// The float comparison only matches when the sprite sits exactly at char01Offset.y. If
			// the two offsets share the same y this never fires, and any other y is left
			// untouched.
			if(transform.Find("CharacterSprite").localPosition.y == char01Offset.y)
			{
				transform.Find("CharacterSprite").localPosition = char02Offset;
			}
		}
	}
	/// <summary>
	/// The rule table, with the initial character taken from GameControl, or from the local field
	/// when there is no GameControl. With useStartingCharacter, initial 1 is char01 under normal
	/// gravity or in the foreground and char02 otherwise, and initial 2 is the reverse. Without
	/// useStartingCharacter, both mappings are inverted. An initial value of 0 matches no branch
	/// and changes nothing.
	/// </summary>
	public void DetermineGravFlipFGBGCharacter()
	{
		//---SWITCH CHARACTER IF THE LEVEL HAS A WRAP THAT FLIPS GRAVITY AND THERE IS GAMECONTROL.CS---
		if(GameControl.control != null)
		{
			//Doesn't matter if it's split screen, this is a blanket statement
			if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
			{
				if(useStartingCharacter)
				{
					if(GameControl.control.initialCharacter == 1)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted AND char is char02
							//swap characters
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if gravity IS inverted
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
					else if(GameControl.control.initialCharacter == 2)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if gravity IS inverted
							//make sure you are char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
				}
				else
				{
					if(GameControl.control.initialCharacter == 1)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted, then be char02
							//this is because char01 is default
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if gravity IS inverted, then be char01
							//game control says to always switch so be char01
							//this is because char02 is the other character after the swap
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
					else if(GameControl.control.initialCharacter == 2)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted, then be char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if gravity IS inverted, then be char02
							//game control says always switch from char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
				}
			}
		}
		//---SWITCH CHARACTER IF THE LEVEL HAS A WRAP THAT FLIPS GRAVITY AND THERE IS NO GAMECONTROL.CS---
		else
		{
			//Doesn't matter if it's split screen, this is a blanket statement
			if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
			{
				if(useStartingCharacter)
				{
					// Without GameControl, the inspector's initialCharacter stands in for the
					// saved choice. It must be 1 or 2 for anything to happen.
					if(initialCharacter == 1)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted AND char is char02
							//swap characters
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if gravity IS inverted
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
					else if(initialCharacter == 2)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if gravity IS inverted
							//make sure you are char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
				}
				else
				{
					if(initialCharacter == 1)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted, then be char02
							//this is because char01 is default
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if gravity IS inverted, then be char01
							//this is because char02 is the other character after the swap
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
					else if(initialCharacter == 2)
					{
						if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
						{
							//if gravity is NOT inverted, then be char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if gravity IS inverted, then be char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
				}
			}
		}
		//---SWITCH CHARACTER IF THE LEVEL HAS A WRAP THAT DOES BG/FG WITH GAMECONTROL.CS---
		if(GameControl.control != null)
		{
			//Doesn't matter if it's split screen, this is a blanket statement
			if(!gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity && gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
			{
				if(useStartingCharacter)
				{
					if(GameControl.control.initialCharacter == 1)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)
						{
							//if character is in the foreground AND char is char02
							//swap characters
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if character is in the background
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
					else if(GameControl.control.initialCharacter == 2)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)
						{
							//if character is in the foreground
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if character is in the background
							//make sure you are char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
				}
				else
				{
					if(GameControl.control.initialCharacter == 1)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)
						{
							//if the player is in the foreground, then be char02
							//this is because char01 is default
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if the player is in the background, then be char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
					else if(GameControl.control.initialCharacter == 2)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)
						{
							//if the player is in the foreground, then be char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if the player is in the background, then be char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
				}

			}
		}
		//---SWITCH CHARACTER IF THE LEVEL HAS A WRAP THAT DOES BG/FG WITH NO GAMECONTROL.CS---
		else
		{
			//Doesn't matter if it's split screen, this is a blanket statement
			if(!gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity && gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
			{
				if(useStartingCharacter)
				{
					if(initialCharacter == 1)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)	
						{
							//if character is in the foreground AND char is char02
							//swap characters
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if character is in the background
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
					else if(initialCharacter == 2)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)
						{
							//if character is in the foreground
							//make sure you are char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if character is in the background
							//make sure you are char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
				}
				else
				{
					if(initialCharacter == 1)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)
						{
							//if the player is in the foreground, then be char02
							//this is because char01 is default
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
						else
						{
							//if the player is in the background, then be char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
					}
					else if(initialCharacter == 2)
					{
						if(gameObject.GetComponent<SinglePlayerWrap>().inForeground)
						{
							//if the player is in the foreground, then be char01
							if(isChar02)
							{
								ChangeToChar01();
							}
						}
						else
						{
							//if the player is in the background, then be char02
							if(!isChar02)
							{
								ChangeToChar02();
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// This flips the character unconditionally. It is still a no-op when allowCharSwapOnWrap is
	/// false, apart from the zeroing below.
	/// </summary>
	public void SwapCharacters()
	{
		if(GameControl.control != null)
		{
		}
		//change to char02 if it's char01 and vice versa
		if(!isChar02)
		{
			ChangeToChar02();
		}
		else
		{
			ChangeToChar01();
		}

		// The five single-letter fields are zeroed only after the character change above has set
		// the new sets and materials.
		AnimationControl charAnim = gameObject.transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>();
		charAnim.a = 0;
		charAnim.b = 0;
		charAnim.c = 0;
		charAnim.d = 0;
		charAnim.e = 0;
	}

	//---THE CHANGE TO CHAR RETRO SCRIPTS---
	void ChangeToChar01()
	{
		// The whole change is gated on allowCharSwapOnWrap. When it is false, isChar02, the
		// materials, the copies, the offset and the counters all stay as they were, even when
		// Start or a gravity check asks for a change.
		if(allowCharSwapOnWrap)
		{
			//makes sure that this is character 01
			isChar02 = false;

			// The date stamp and scan-line jitter live on the single-player camera, so they are
			// skipped in split screen.
			if(!gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen)
			{
				//change the date stamp text visibility
				gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().ChangeDateStampTextToChar01();
				//change the splitscreen jitters
				gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().ScanLineJitterAnimOnWrap();
			}

			//bool to decide whether to assign hat to the character
			if(!transform.root.gameObject.GetComponent<PlayerControls>().kickstarterPlayerHatEnabled)
			{
				//assign the animationSets to the appropriate arrays for character 01
				//run animations for the character no hats
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet01 = char01Idle;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet02 = char01Run;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03 = char01Jump;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04 = char01Fall;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet05 = char01Land;
			}
			else
			{
				//run animations for the character with hats
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet01 = hatChar01Idle;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet02 = hatChar01Run;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03 = hatChar01Jump;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04 = hatChar01Fall;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet05 = hatChar01Land;
			}
			
			//checks for what the characters state is i.e. grounded, jump, fall, running
			if(gameObject.GetComponent<PlayerPhysics>().grounded)
			{
				if(gameObject.GetComponent<PlayerPhysics>().deltaX == 0)
				{
					// Only frame 0 of the chosen set is applied here. Every set assigned above
					// must therefore hold at least one material, or this line throws.
					transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet01[0];
				}
				else
				{
					transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet02[0];
				}
			}
			else
			{
				// When airborne, a positive deltaY shows the jump frames only under normal
				// gravity. Under inverted gravity, moving up counts as falling, so the jump and
				// fall sets trade places.
				if(gameObject.GetComponent<PlayerPhysics>().deltaY > 0)
				{	//IF you are jumping and gravity ISN'T flipped
					if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03[0];
					}
					else
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04[0];
					}

				}
				else
				{	//IF you are falling and gravity ISN'T flipped
					if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04[0];
					}
					else
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03[0];
					}
				}
			}

			//Change the character copies
			//SINGLE PLAYER, NO ISSUES, AND NO BG/FG
			if(!gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen && !gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap && !gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
			{
				// On a plain wrap level the copies show the other character: turning into char01
				// dresses the copies as char02. The two scenes named here keep the copies matching
				// the player instead, and the names must match the scene names exactly.
				if(SceneManager.GetActiveScene().name == "TrackPlayerZoomOut")
				{
					//SPECIAL CASE for this level, sometimes you end up as the wrong character
					//very confusing-- these levels are screwy because it allows for two initial characters
					//thus it will be CORRECT for one character and INCORRECT for the other character since the levels
					//are really two levels in one....does that make sense? who knows...so its a special case
					ChangeCharCopiesToChar01();
				}
				else if(SceneManager.GetActiveScene().name == "GustavMovingLandEndFalling")
				{
					//SPECIAL CASE for this level, sometimes you end up as the wrong character
					//very confusing-- these levels are screwy because it allows for two initial characters
					//thus it will be CORRECT for one character and INCORRECT for the other character since the levels
					//are really two levels in one....does that make sense? who knows...so its a special case
					ChangeCharCopiesToChar01();
				}
				else
				{
					ChangeCharCopiesToChar02();
				}
			}
			//OTHERWISE WRAP AND BG/FG CAN AFFECT CHARACTER COPIES
			else if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
			{
				ChangeCharCopiesToChar02();
			}
			else if(gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
			{
				ChangeCharCopiesToChar02();
			}
			//controls the visibility controller
			if(willToggleOnNextWrap)
			{
				theChangeCharToggleVisibilityController.GetComponent<TriggerToggleVisibility>().triggered = true;
				willToggleOnNextWrap = false;
			}
			
			// This counter is decremented on every actual change and is never clamped, so it keeps
			// going below zero once it is used up.
			willChangeOnNextWraps--;	

			//sets the character offset
			transform.Find("CharacterSprite").localPosition = char01Offset;


			// After any change that goes through, exactly one of the two changed flags is true.
			changedToChar02 = false;
			changedToChar01 = true;
		}
	}

	void ChangeToChar02()
	{
		if(allowCharSwapOnWrap)
		{
			//makes the bool true so the script knows that this is character 02
			isChar02 = true;

			if(!gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen)
			{
				//change date stamp text visibility
				gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().ChangeDateStampTextToChar02();
				//change the splitscreen jitters
				gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().ScanLineJitterAnimOnWrap();
			}

			if(!transform.root.GetComponent<PlayerControls>().kickstarterPlayerHatEnabled)
			{
				//Assign the animationSets to the appropriate sets for character 02
				//these are the run animations for the character  without hats
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet01 = char02Idle;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet02 = char02Run;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03 = char02Jump;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04 = char02Fall;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet05 = char02Land;
			}
			else
			{
				//these are the run animations for the character WITH hats
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet01 = hatChar02Idle;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet02 = hatChar02Run;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03 = hatChar02Jump;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04 = hatChar02Fall;
				transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet05 = hatChar02Land;
			}
			//checks for what the characters state is i.e. grounded, jump, fall, running
			if(gameObject.GetComponent<PlayerPhysics>().grounded)
			{
				if(gameObject.GetComponent<PlayerPhysics>().deltaX == 0)
				{
					transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet01[0];
				}
				else
				{
					transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet02[0];
				}
			}
			else
			{
				if(gameObject.GetComponent<PlayerPhysics>().deltaY > 0)
				{
					if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03[0];
					}
					else
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04[0];
					}

				}
				else
				{
					if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet04[0];
					}
					else
					{
						transform.Find("CharacterSprite").GetComponent<Renderer>().material = transform.Find("CharacterSprite").GetComponent<AnimationControl>().animationSet03[0];
					}
				}
			}

			//Change the character copies
			if(!gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen && !gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap && !gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
			{
				// This mirrors the char01 branch. The named scenes give the copies char02 to
				// match, and every other plain wrap level gives them char01.
				if(SceneManager.GetActiveScene().name == "TrackPlayerZoomOut")
				{
					//SPECIAL CASE for this level, sometimes you end up as the wrong character
					//very confusing-- these levels are screwy because it allows for two initial characters
					//thus it will be CORRECT for one character and INCORRECT for the other character since the levels
					//are really two levels in one....does that make sense? who knows...so its a special case
					ChangeCharCopiesToChar02();
				}
				else if(SceneManager.GetActiveScene().name == "GustavMovingLandEndFalling")
				{
					//SPECIAL CASE for this level, sometimes you end up as the wrong character
					//very confusing-- these levels are screwy because it allows for two initial characters
					//thus it will be CORRECT for one character and INCORRECT for the other character since the levels
					//are really two levels in one....does that make sense? who knows...so its a special case
					ChangeCharCopiesToChar02();
				}
				else
				{
					ChangeCharCopiesToChar01();
				}

			}
			else if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
			{
				ChangeCharCopiesToChar01();
			}
			else if(gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
			{
				ChangeCharCopiesToChar01();
			}
			//controls visibility
			if(willToggleOnNextWrap)
			{
				// The controller must be set whenever willToggleOnNextWrap is true.
				theChangeCharToggleVisibilityController.GetComponent<TriggerToggleVisibility>().triggered = true;
				//setup the next wrap to toggle
				willToggleOnNextWrap = false;
			}

			//counts down how long before switching the characters on the next wrap
			willChangeOnNextWraps--;


			//sets the character offset
			transform.Find("CharacterSprite").localPosition = char02Offset;


			changedToChar01 = false;
			changedToChar02 = true;
		}
	}

	/// <summary>
	/// This reads GameControl.control with no null check, so it expects a GameControl to exist. It
	/// does nothing unless useStartingCharacter is set. The foreground character is the saved
	/// initial one.
	/// </summary>
	public void ChangeToFGChar()
	{
		if(useStartingCharacter)
		{
			if(GameControl.control.initialCharacter == 1)
			{
				ChangeToChar01();
			}
			else if(GameControl.control.initialCharacter == 2)
			{
				ChangeToChar02();
			}
		}
	}
	/// <summary>
	/// The background character is always the opposite of the saved initial one. It has the same
	/// GameControl requirement as ChangeToFGChar.
	/// </summary>
	public void ChangeToBGChar()
	{
		if(useStartingCharacter)
		{
			if(GameControl.control.initialCharacter == 1)
			{
				ChangeToChar02();
			}
			else if(GameControl.control.initialCharacter == 2)
			{
				ChangeToChar01();
			}
		}
	}

	[HideInInspector]
	public Vector3 theScaleToUse;
	/// <summary>
	/// This expects four children with these exact names under this object, each with an
	/// AnimationControl and a Renderer. Find returns null for a missing one, and the .gameObject
	/// access then throws.
	/// </summary>
	void ChangeCharCopiesToChar01()
	{
		GameObject charCopyRight = transform.Find("CharacterCopyRight").gameObject;
		GameObject charCopyLeft = transform.Find("CharacterCopyLeft").gameObject;
		GameObject charCopyTop = transform.Find("CharacterCopyTop").gameObject;
		GameObject charCopyBottom = transform.Find("CharacterCopyBottom").gameObject;

		//add them as animationSets to the character copies
		if(!transform.root.gameObject.GetComponent<PlayerControls>().kickstarterPlayerHatEnabled)
		{
			charCopyRight.GetComponent<AnimationControl>().animationSet01 = char01Idle;
			charCopyRight.GetComponent<AnimationControl>().animationSet02 = char01Run;
			charCopyRight.GetComponent<AnimationControl>().animationSet03 = char01Jump;
			charCopyRight.GetComponent<AnimationControl>().animationSet04 = char01Fall;
			charCopyRight.GetComponent<AnimationControl>().animationSet05 = char01Land;
			// The side copies start on the idle frame, while the top and bottom copies start on
			// the fall frame.
			charCopyRight.GetComponent<Renderer>().material = charCopyRight.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyLeft.GetComponent<AnimationControl>().animationSet01 = char01Idle;
			charCopyLeft.GetComponent<AnimationControl>().animationSet02 = char01Run;
			charCopyLeft.GetComponent<AnimationControl>().animationSet03 = char01Jump;
			charCopyLeft.GetComponent<AnimationControl>().animationSet04 = char01Fall;
			charCopyLeft.GetComponent<AnimationControl>().animationSet05 = char01Land;
			charCopyLeft.GetComponent<Renderer>().material = charCopyLeft.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyTop.GetComponent<AnimationControl>().animationSet01 = char01Idle;
			charCopyTop.GetComponent<AnimationControl>().animationSet02 = char01Run;
			charCopyTop.GetComponent<AnimationControl>().animationSet03 = char01Jump;
			charCopyTop.GetComponent<AnimationControl>().animationSet04 = char01Fall;
			charCopyTop.GetComponent<AnimationControl>().animationSet05 = char01Land;
			charCopyTop.GetComponent<Renderer>().material = charCopyTop.GetComponent<AnimationControl>().animationSet04[0];
			
			charCopyBottom.GetComponent<AnimationControl>().animationSet01 = char01Idle;
			charCopyBottom.GetComponent<AnimationControl>().animationSet02 = char01Run;
			charCopyBottom.GetComponent<AnimationControl>().animationSet03 = char01Jump;
			charCopyBottom.GetComponent<AnimationControl>().animationSet04 = char01Fall;
			charCopyBottom.GetComponent<AnimationControl>().animationSet05 = char01Land;
			charCopyBottom.GetComponent<Renderer>().material = charCopyBottom.GetComponent<AnimationControl>().animationSet04[0];
		}
		else
		{
			charCopyRight.GetComponent<AnimationControl>().animationSet01 = hatChar01Idle;
			charCopyRight.GetComponent<AnimationControl>().animationSet02 = hatChar01Run;
			charCopyRight.GetComponent<AnimationControl>().animationSet03 = hatChar01Jump;
			charCopyRight.GetComponent<AnimationControl>().animationSet04 = hatChar01Fall;
			charCopyRight.GetComponent<AnimationControl>().animationSet05 = hatChar01Land;
			charCopyRight.GetComponent<Renderer>().material = charCopyRight.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyLeft.GetComponent<AnimationControl>().animationSet01 = hatChar01Idle;
			charCopyLeft.GetComponent<AnimationControl>().animationSet02 = hatChar01Run;
			charCopyLeft.GetComponent<AnimationControl>().animationSet03 = hatChar01Jump;
			charCopyLeft.GetComponent<AnimationControl>().animationSet04 = hatChar01Fall;
			charCopyLeft.GetComponent<AnimationControl>().animationSet05 = hatChar01Land;
			charCopyLeft.GetComponent<Renderer>().material = charCopyLeft.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyTop.GetComponent<AnimationControl>().animationSet01 = hatChar01Idle;
			charCopyTop.GetComponent<AnimationControl>().animationSet02 = hatChar01Run;
			charCopyTop.GetComponent<AnimationControl>().animationSet03 = hatChar01Jump;
			charCopyTop.GetComponent<AnimationControl>().animationSet04 = hatChar01Fall;
			charCopyTop.GetComponent<AnimationControl>().animationSet05 = hatChar01Land;
			charCopyTop.GetComponent<Renderer>().material = charCopyTop.GetComponent<AnimationControl>().animationSet04[0];
			
			charCopyBottom.GetComponent<AnimationControl>().animationSet01 = hatChar01Idle;
			charCopyBottom.GetComponent<AnimationControl>().animationSet02 = hatChar01Run;
			charCopyBottom.GetComponent<AnimationControl>().animationSet03 = hatChar01Jump;
			charCopyBottom.GetComponent<AnimationControl>().animationSet04 = hatChar01Fall;
			charCopyBottom.GetComponent<AnimationControl>().animationSet05 = hatChar01Land;
			charCopyBottom.GetComponent<Renderer>().material = charCopyBottom.GetComponent<AnimationControl>().animationSet04[0];
		}

			
		// The scale is stored before the DetermineScaleBasedOnDirection calls at the end of the
		// method.
		theScaleToUse = char01Scale;
		//character distance calculation based on character offset
		//we need to make sure the right and left UV copies
		//follow the character offset y value
		//this puts the respective copies of the character in the right spot
		if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
		{
			// Both gravity states write the same negated offset, so on gravity-flip levels the
			// side copies always sit at -char01Offset.y.
			if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
			{
				charCopyRight.transform.localPosition = new Vector3(charCopyRight.transform.localPosition.x, -char01Offset.y, charCopyRight.transform.localPosition.z);
				charCopyLeft.transform.localPosition = new Vector3(charCopyLeft.transform.localPosition.x, -char01Offset.y, charCopyLeft.transform.localPosition.z);
			}
			else
			{
				charCopyRight.transform.localPosition = new Vector3(charCopyRight.transform.localPosition.x, -char01Offset.y, charCopyRight.transform.localPosition.z);
				charCopyLeft.transform.localPosition = new Vector3(charCopyLeft.transform.localPosition.x, -char01Offset.y, charCopyLeft.transform.localPosition.z);
			}
		}
		else
		{
			// On levels without a gravity flip, the side copies take the offset's y unchanged so
			// they line up with the main sprite.
			charCopyRight.transform.localPosition = new Vector3(charCopyRight.transform.localPosition.x, char01Offset.y, charCopyRight.transform.localPosition.z);
			charCopyLeft.transform.localPosition = new Vector3(charCopyLeft.transform.localPosition.x, char01Offset.y, charCopyLeft.transform.localPosition.z);
		}

		float topBottomCharCopyOffset;	
		float charCopyOffset;
		// A verticalCharCopyDistance of 0 means "use the built-in distances". Flip and FG/BG
		// levels get a symmetric 17.5, and other levels get the uneven 18.1 up and 16.5 down. Any
		// non-zero value is mirrored, so the bottom copy is its negation.
		if(gameObject.GetComponent<SinglePlayerWrap>().verticalCharCopyDistance == 0)
		{
			if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity || gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
			{
				topBottomCharCopyOffset = 17.5f;
				charCopyOffset = -17.5f;
			}
			else
			{
				topBottomCharCopyOffset = 18.1f;
				charCopyOffset = -16.5f;
			}
		}
		else
		{
			topBottomCharCopyOffset = gameObject.GetComponent<SinglePlayerWrap>().verticalCharCopyDistance;
			charCopyOffset = -topBottomCharCopyOffset;
		}

		//this calculates the amount needed to vertically move the copies based on the icon
		//because of the arbitrary sizes of icons (since there are a billion), the copies probably need to be
		//manipulated individually since they'll all potentially be weird positions
		if(gameObject.GetComponent<SinglePlayerWrap>().verticalCharCopyDistance == 0 && !gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
		{
			// Only the plain default case ignores the character offset. A distance of 0 on a
			// non-flipping level places the copies at exactly 18.1 and -16.5.
			charCopyTop.transform.localPosition = new Vector3(charCopyTop.transform.localPosition.x, topBottomCharCopyOffset, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
			charCopyBottom.transform.localPosition = new Vector3(charCopyBottom.transform.localPosition.x, charCopyOffset, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
		}
		else
		{
			// Example: with distance 0 on a gravity-flip level and char01Offset.y = 0.3, top y =
			// 17.5 + 0.3 - 0.5 = 17.3 and bottom y = -17.5 + 0.3 - 0.5 = -17.7. With
			// verticalCharCopyDistance = 20 and the same offset, top = 19.8 and bottom = -20.2.
			charCopyTop.transform.localPosition = new Vector3(charCopyTop.transform.localPosition.x, topBottomCharCopyOffset + char01Offset.y-0.5f, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
			charCopyBottom.transform.localPosition = new Vector3(charCopyBottom.transform.localPosition.x, charCopyOffset + char01Offset.y-0.5f, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
		}

		// The main sprite and all four copies are rescaled together, after the sets and positions
		// are in place.
		transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyRight.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyLeft.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyTop.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyBottom.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
	}

	/// <summary>
	/// This matches ChangeCharCopiesToChar01 in every respect except that it uses char02's sets,
	/// scale and offset.
	/// </summary>
	void ChangeCharCopiesToChar02()
	{
		GameObject charCopyRight = transform.Find("CharacterCopyRight").gameObject;
		GameObject charCopyLeft = transform.Find("CharacterCopyLeft").gameObject;
		GameObject charCopyTop = transform.Find("CharacterCopyTop").gameObject;
		GameObject charCopyBottom = transform.Find("CharacterCopyBottom").gameObject;

		//add them as animationSets to the character copies
		if(!transform.root.gameObject.GetComponent<PlayerControls>().kickstarterPlayerHatEnabled)
		{
			charCopyRight.GetComponent<AnimationControl>().animationSet01 = char02Idle;
			charCopyRight.GetComponent<AnimationControl>().animationSet02 = char02Run;
			charCopyRight.GetComponent<AnimationControl>().animationSet03 = char02Jump;
			charCopyRight.GetComponent<AnimationControl>().animationSet04 = char02Fall;
			charCopyRight.GetComponent<AnimationControl>().animationSet05 = char02Land;
			charCopyRight.GetComponent<Renderer>().material = charCopyRight.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyLeft.GetComponent<AnimationControl>().animationSet01 = char02Idle;
			charCopyLeft.GetComponent<AnimationControl>().animationSet02 = char02Run;
			charCopyLeft.GetComponent<AnimationControl>().animationSet03 = char02Jump;
			charCopyLeft.GetComponent<AnimationControl>().animationSet04 = char02Fall;
			charCopyLeft.GetComponent<AnimationControl>().animationSet05 = char02Land;
			charCopyLeft.GetComponent<Renderer>().material = charCopyLeft.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyTop.GetComponent<AnimationControl>().animationSet01 = char02Idle;
			charCopyTop.GetComponent<AnimationControl>().animationSet02 = char02Run;
			charCopyTop.GetComponent<AnimationControl>().animationSet03 = char02Jump;
			charCopyTop.GetComponent<AnimationControl>().animationSet04 = char02Fall;
			charCopyTop.GetComponent<AnimationControl>().animationSet05 = char02Land;
			charCopyTop.GetComponent<Renderer>().material = charCopyTop.GetComponent<AnimationControl>().animationSet04[0];
			
			charCopyBottom.GetComponent<AnimationControl>().animationSet01 = char02Idle;
			charCopyBottom.GetComponent<AnimationControl>().animationSet02 = char02Run;
			charCopyBottom.GetComponent<AnimationControl>().animationSet03 = char02Jump;
			charCopyBottom.GetComponent<AnimationControl>().animationSet04 = char02Fall;
			charCopyBottom.GetComponent<AnimationControl>().animationSet05 = char02Land;
			charCopyBottom.GetComponent<Renderer>().material = charCopyBottom.GetComponent<AnimationControl>().animationSet04[0];
		}
		else
		{
			charCopyRight.GetComponent<AnimationControl>().animationSet01 = hatChar02Idle;
			charCopyRight.GetComponent<AnimationControl>().animationSet02 = hatChar02Run;
			charCopyRight.GetComponent<AnimationControl>().animationSet03 = hatChar02Jump;
			charCopyRight.GetComponent<AnimationControl>().animationSet04 = hatChar02Fall;
			charCopyRight.GetComponent<AnimationControl>().animationSet05 = hatChar02Land;
			charCopyRight.GetComponent<Renderer>().material = charCopyRight.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyLeft.GetComponent<AnimationControl>().animationSet01 = hatChar02Idle;
			charCopyLeft.GetComponent<AnimationControl>().animationSet02 = hatChar02Run;
			charCopyLeft.GetComponent<AnimationControl>().animationSet03 = hatChar02Jump;
			charCopyLeft.GetComponent<AnimationControl>().animationSet04 = hatChar02Fall;
			charCopyLeft.GetComponent<AnimationControl>().animationSet05 = hatChar02Land;
			charCopyLeft.GetComponent<Renderer>().material = charCopyLeft.GetComponent<AnimationControl>().animationSet01[0];
			
			charCopyTop.GetComponent<AnimationControl>().animationSet01 = hatChar02Idle;
			charCopyTop.GetComponent<AnimationControl>().animationSet02 = hatChar02Run;
			charCopyTop.GetComponent<AnimationControl>().animationSet03 = hatChar02Jump;
			charCopyTop.GetComponent<AnimationControl>().animationSet04 = hatChar02Fall;
			charCopyTop.GetComponent<AnimationControl>().animationSet05 = hatChar02Land;
			charCopyTop.GetComponent<Renderer>().material = charCopyTop.GetComponent<AnimationControl>().animationSet04[0];
			
			charCopyBottom.GetComponent<AnimationControl>().animationSet01 = hatChar02Idle;
			charCopyBottom.GetComponent<AnimationControl>().animationSet02 = hatChar02Run;
			charCopyBottom.GetComponent<AnimationControl>().animationSet03 = hatChar02Jump;
			charCopyBottom.GetComponent<AnimationControl>().animationSet04 = hatChar02Fall;
			charCopyBottom.GetComponent<AnimationControl>().animationSet05 = hatChar02Land;
			charCopyBottom.GetComponent<Renderer>().material = charCopyBottom.GetComponent<AnimationControl>().animationSet04[0];
		}

		// This is stored ahead of the scale calls at the end of the method, as in the char01
		// version.
		theScaleToUse = char02Scale;
		//character distance calculation based on character offset
		//we need to make sure the right and left UV copies
		//follow the character offset y value
		//this puts the respective copies of the character in the right spot
		if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
		{
			if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
			{
				charCopyRight.transform.localPosition = new Vector3(charCopyRight.transform.localPosition.x, -char02Offset.y, charCopyRight.transform.localPosition.z);
				charCopyLeft.transform.localPosition = new Vector3(charCopyLeft.transform.localPosition.x, -char02Offset.y, charCopyLeft.transform.localPosition.z);
			}
			else
			{
				charCopyRight.transform.localPosition = new Vector3(charCopyRight.transform.localPosition.x, -char02Offset.y, charCopyRight.transform.localPosition.z);
				charCopyLeft.transform.localPosition = new Vector3(charCopyLeft.transform.localPosition.x, -char02Offset.y, charCopyLeft.transform.localPosition.z);
			}
		}
		else
		{
			charCopyRight.transform.localPosition = new Vector3(charCopyRight.transform.localPosition.x, char02Offset.y, charCopyRight.transform.localPosition.z);
			charCopyLeft.transform.localPosition = new Vector3(charCopyLeft.transform.localPosition.x, char02Offset.y, charCopyLeft.transform.localPosition.z);
		}

		float topBottomCharCopyOffset;	
		float charCopyOffset;
		if(gameObject.GetComponent<SinglePlayerWrap>().verticalCharCopyDistance == 0)
		{
			if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity || gameObject.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
			{
				topBottomCharCopyOffset = 17.5f;
				charCopyOffset = -17.5f;
			}
			else
			{
				topBottomCharCopyOffset = 18.1f;
				charCopyOffset = -16.5f;
			}
		}
		else
		{
			topBottomCharCopyOffset = gameObject.GetComponent<SinglePlayerWrap>().verticalCharCopyDistance;
			// The bottom distance mirrors the top one. For example, a distance of 20 gives 20 up
			// and -20 down, before the offset adjustment below.
			charCopyOffset = topBottomCharCopyOffset * (-1);
		}

		//this calculates the amount needed to vertically move the copies based on the icon
		//because of the arbitrary sizes of icons (since there are a billion), the copies probably need to be
		//manipulated individually since they'll all potentially be weird positions
		if(gameObject.GetComponent<SinglePlayerWrap>().verticalCharCopyDistance == 0 && !gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
		{
			charCopyTop.transform.localPosition = new Vector3(charCopyTop.transform.localPosition.x, topBottomCharCopyOffset, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
			charCopyBottom.transform.localPosition = new Vector3(charCopyBottom.transform.localPosition.x, charCopyOffset, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
		}
		else
		{
			// Example: with distance 0 on an FG/BG level and char02Offset.y = -0.2, top y = 17.5 -
			// 0.2 - 0.5 = 16.8 and bottom y = -17.5 - 0.2 - 0.5 = -18.2.
			charCopyTop.transform.localPosition = new Vector3(charCopyTop.transform.localPosition.x, topBottomCharCopyOffset + char02Offset.y-0.5f, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
			charCopyBottom.transform.localPosition = new Vector3(charCopyBottom.transform.localPosition.x, charCopyOffset + char02Offset.y - 0.5f, gameObject.GetComponent<SinglePlayerWrap>().characterCopyZOffset);
		}

		transform.Find("CharacterSprite").gameObject.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyRight.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyLeft.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyTop.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
		charCopyBottom.GetComponent<AnimationControl>().DetermineScaleBasedOnDirection();
	}
}
