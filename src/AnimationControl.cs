/*
 * Plays flipbook animations by swapping this object's renderer material each physics step, taking
 * frames from up to five material arrays. Non-players, including dogs that read a DogBehavior on
 * the same object, animate only while inside the camera detector trigger or when ignoreInCamFlag
 * is set. Players choose among air, land, idle and walk frames from the parent's PlayerPhysics and
 * PlayerMovement state, and DetermineScaleBasedOnDirection first mirrors localScale.x toward the
 * last pressed direction. Start has to run before FixedUpdate, because it caches the parent
 * components that the player branch dereferences. Each frame index moves on once its timer reaches
 * the base duration, then holds on the last frame or wraps to 0 when the loop flag is set.
 */
using UnityEngine;

public class AnimationControl : MonoBehaviour {

public bool notPlayer;
public bool isCharacterCopy;
public bool inCam;
public bool ignoreInCamFlag;
public bool isDog;
public bool doIdleAnim;
public bool allowIdleAfterLand;
public bool loopAnim01;
public Material[] animationSet01;
public float anim01SpeedBase;
public float anim01SpeedTimer;
public bool useRandomTimer01;
public float minAnim01Timer;
public float maxAnim01Timer;
public int a;
public float delayAnim01;
public float addToDelayAnim01;
public bool doWalkAnim;
public bool loopAnim02;
public Material[] animationSet02;
public float anim02SpeedBase;
public float anim02SpeedTimer;
public int b;
public bool playedRunSound;
public float runSoundBufferTimerBase;
public float runSoundBufferTimer;
public bool doJumpAnim;
public bool allowJumpAnim;
public bool loopAnim03;
public Material[] animationSet03;
public float anim03SpeedBase;
public float anim03SpeedTimer;
public int c;
public bool jumping;
public float jumpingAnimTimeBase;
public float jumpingAnimTime;
public bool doFallAnim;
public bool allowFallAnim;
public bool loopAnim04;
public Material[] animationSet04;
public float anim04SpeedBase;
public float anim04SpeedTimer;
public int d;
public bool doLandAnim;
public bool allowLandAnim;
public bool loopAnim05;
public Material[] animationSet05;
public float anim05SpeedBase;
public float anim05SpeedTimer;
public int e;
public bool landed;
public float landAnimTimeBase;
public float landAnimTime;
public int pressingInDir;
[HideInInspector] Vector3 animTheScaleToUse;

public CharacterSwapController theCharSwapController;
PlayerMovement thePlayerMovement;
PlayerPhysics thePlayerPhysics;
PlayerParticles thePlayerParticles;
DogBehavior theDogBehavior;
SinglePlayerWrap theSinglePlayerWrap;

public bool animateDuringPause;
public float testTime;
public bool forceChar02;

// Use this for initialization
void Start () 
{
	// The extra delay is added once here, so a non-player's idle animation starts after the sum;
	// for example, 0.5 + 0.25 waits 0.75 s before the first frame is shown.
	delayAnim01 = delayAnim01 + addToDelayAnim01;
	allowJumpAnim = true;
	allowLandAnim = true;
	allowFallAnim = true;
	// landAnimTime counts down during the land animation and is refilled from its base on every
	// grounded, non-landed step.
	landAnimTime = landAnimTimeBase;
	a = 0;
	b = 0;
	c = 0;
	d = 0;
	e = 0;
	
	if(notPlayer == false)
	{
		// Players show the first idle frame immediately, so animationSet01 needs at least one
		// material or this index throws.
		GetComponent<Renderer>().material = animationSet01[0];
	}
	
	// Each parent component is looked up separately and stays null when it is absent; the player
	// branch of FixedUpdate uses thePlayerPhysics, thePlayerMovement and theSinglePlayerWrap
	// without null checks, so player objects need them on the parent.
	if(transform.parent != null)
	{
		if(transform.parent.gameObject.GetComponent<CharacterSwapController>() != null)
		{
			theCharSwapController = transform.parent.gameObject.GetComponent<CharacterSwapController>();
		}
		
		if(transform.parent.gameObject.GetComponent<PlayerMovement>() != null)
		{
			thePlayerMovement = transform.parent.gameObject.GetComponent<PlayerMovement>();
		}
		
		if(transform.parent.gameObject.GetComponent<SinglePlayerWrap>() != null)
		{
			theSinglePlayerWrap = transform.parent.gameObject.GetComponent<SinglePlayerWrap>();
		}
		
		if(transform.parent.GetComponent<PlayerPhysics>() != null)
		{
			thePlayerPhysics = transform.parent.GetComponent<PlayerPhysics>();
		}
		
		if(transform.parent.gameObject.GetComponent<PlayerParticles>() != null)
		{
			thePlayerParticles = transform.parent.gameObject.GetComponent<PlayerParticles>();
		}
	}
	
	if(isDog == true)
	{
		// Dogs read grounding and horizontal motion from a DogBehavior on this object, not on the
		// parent.
		theDogBehavior = GetComponent<DogBehavior>();
	}
	
	runSoundBufferTimer = runSoundBufferTimerBase;
	
	allowIdleAfterLand = true;
	
	// A non-player gets its first idle frame at start only when idle animation is enabled.
	if(notPlayer == true && doIdleAnim == true)
	{
		GetComponent<Renderer>().material = animationSet01[0];
	}
}

void FixedUpdate () 
{
	if(notPlayer == true)
	{
		if(inCam == true || ignoreInCamFlag == true)
		{
		
			if(isDog == true)
			{
				// An airborne dog always shows the first frame of animationSet03, whatever the
				// walk index holds.
				if(theDogBehavior.isGrounded == true)
				{
					if(theDogBehavior.isMovingX == true)
					{
						if(doWalkAnim == true)
						{
							// Frame pattern used throughout: apply the current frame, add time
							// until the timer reaches the base, then advance the index and reset
							// the timer. With a base of 0.1 and a 0.02 step, the timer reaches 0.1
							// after five steps and the index advances on the sixth, so each frame
							// shows for about six steps.
							GetComponent<Renderer>().material = animationSet02[b];
							
							if(anim02SpeedTimer < anim02SpeedBase)
							{
								anim02SpeedTimer += Time.fixedDeltaTime;
							}
							else
							{
								if(b < animationSet02.Length - 1)
								{
									b += 1;
								}
								else if(loopAnim02 == true)
								{
									b = 0;
								}
						
								anim02SpeedTimer = 0;
							}
						}
					}
				}
				else
				{
					GetComponent<Renderer>().material = animationSet03[0];
				}
			}
			else if(doIdleAnim == true) 
			{
				if(delayAnim01 > 0)
				{
					// With animateDuringPause, the delay and the frame timer use unscaled time
					// instead of the fixed step, so they follow real time rather than scaled time.
					if(animateDuringPause == false)
					{
						delayAnim01 -= Time.fixedDeltaTime;
					}
					else
					{
						delayAnim01 -= Time.unscaledDeltaTime;
					}
				}
				else
				{
					GetComponent<Renderer>().material = animationSet01[a];
						
					if(GetComponent<TextureAutoTile>() != null)
					{
						// An optional TextureAutoTile on the same object is refreshed after every
						// idle frame assignment.
						GetComponent<TextureAutoTile>().AnimatedAutoTile();
					}
				
					if(useRandomTimer01 == true)
					{
						// A new duration between min and max is drawn on every step, not once per
						// frame, so the comparison below meets a fresh threshold each time.
						anim01SpeedBase = Random.Range(minAnim01Timer, maxAnim01Timer); //random it
					}
				
					if(anim01SpeedTimer < anim01SpeedBase)
					{
						if(animateDuringPause == false)
						{
							anim01SpeedTimer += Time.fixedDeltaTime;
						}
						else
						{
							anim01SpeedTimer += Time.unscaledDeltaTime;
						}
					}
					else
					{
						if(a < animationSet01.Length - 1)
						{
							a += 1;
						}
						else if(loopAnim01 == true)
						{
							a = 0;
						}
					
						anim01SpeedTimer = 0;
					}
				}
			}
		}
	}
	else //is player
	{
		// && binds tighter than ||, so the condition has three alternatives: an original in
		// camera, an original ignoring the flag, or a copy whose movement reports a frozen camera.
		if(isCharacterCopy == false && inCam == true || isCharacterCopy == false && ignoreInCamFlag == true || isCharacterCopy == true && thePlayerMovement.cameraFrozen == true)
		{
			DetermineScaleBasedOnDirection();
			
			if(thePlayerPhysics.grounded == false)
			{
				// On a moving platform, leaving the ground re-arms the land animation only after
				// PlayerMovement's buffer timer reaches zero; anywhere else, any airborne step
				// re-arms it.
				if(thePlayerPhysics.onMovingPlatform == true)
				{
					if(thePlayerMovement.bufferBeforeAllowLandAnimTimer <= 0)
					{
						allowLandAnim = true;
					}
				}
				else
				{
					allowLandAnim = true;
				}
				
				// Rising plays set 03 and falling, with deltaY at zero or below, plays set 04;
				// inverted gravity swaps the two sets. Both use index c.
				if(thePlayerPhysics.deltaY > 0)
				{
					if(thePlayerMovement.gravityInverted == false)
					{
							GetComponent<Renderer>().material = animationSet03[c];
					}
					else
					{
						GetComponent<Renderer>().material = animationSet04[c];
					}
				}
				else
				{
					if(thePlayerMovement.gravityInverted == false)
					{
							GetComponent<Renderer>().material = animationSet04[c];
					}
					else
					{
						GetComponent<Renderer>().material = animationSet03[c];
					}
				}
			}
			else if(landed == true)
			{
				// While landed is true, the land frame plays until landAnimTime reaches zero; then
				// landed and allowLandAnim are cleared, so the grounded branch below takes over on
				// the next step. A base of 0.2 with a 0.02 step lasts about ten steps.
				allowJumpAnim = true;
				
				if(doLandAnim == true && allowLandAnim == true)
				{
					GetComponent<Renderer>().material = animationSet05[e];
					
					landAnimTime -= Time.fixedDeltaTime;
					
					if(landAnimTime <= 0)
					{
						landed = false;
						allowLandAnim = false;
						allowIdleAfterLand = true;
					}
				}
			}
			else
			{
				landAnimTime = landAnimTimeBase;
				
				// Only an exact deltaX of zero selects idle. allowIdleAfterLand gates just the
				// material assignment, so the idle frame counter keeps advancing either way.
				if(thePlayerPhysics.deltaX == 0)	
				{
					if(doIdleAnim == true)
					{
						if(allowIdleAfterLand == true)
						{
							GetComponent<Renderer>().material = animationSet01[a];
						}
					
					
					if(anim01SpeedTimer < anim01SpeedBase)
					{
						anim01SpeedTimer += Time.fixedDeltaTime;
					}
					else
					{
						if(a < animationSet01.Length - 1)
						{
							a += 1;
						}
						else
						if(loopAnim01 == true)
						{
							a = 0;
						}
						
						anim01SpeedTimer = 0;
					}
					}
				}
				else if(thePlayerPhysics.onMovingPlatform == true)
				{
					//it is on a moving platform, therefore at x speed of 0, but the player is pressing a direction
					if(Input.GetAxis("KeyboardLeft1") > 0 || Input.GetAxis("KeyboardRight1") > 0 ||
					Input.GetAxis("HorizontalLeftJoy1") != 0 ||
					Input.GetAxis("KeyboardA1") != 0 || Input.GetAxis("KeyboardD1") != 0 ||
					Input.GetAxis("DpadHorizontal") != 0)
					{
						if(doWalkAnim == true)
						{
							GetComponent<Renderer>().material = animationSet02[b];
							
							if(anim02SpeedTimer < anim02SpeedBase)
							{
								anim02SpeedTimer += Time.fixedDeltaTime;
							}
							else
							{
								if(b < animationSet02.Length - 1)
								{
									b += 1;
								}
								else if(loopAnim02 == true)
								{
									b = 0;
								}
						
								anim02SpeedTimer = 0;
							}
						}
					}
					else
					{
						if(doIdleAnim == true)
						{
							GetComponent<Renderer>().material = animationSet01[a];
							
							if(anim01SpeedTimer < anim01SpeedBase)
							{
								anim01SpeedTimer += Time.fixedDeltaTime;
							}
							else
							{
								if(a < animationSet01.Length - 1)
								{
									a += 1;
								}
								else if(loopAnim01 == true)
								{
									a = 0;
								}
							
								anim01SpeedTimer = 0;
							}
						}
					}
				}
				else
				{
					if(doWalkAnim == true)
					{
						GetComponent<Renderer>().material = animationSet02[b];
						
						// The run sound check and the footprint comparison both read the material
						// assigned just above, so they see the current walk frame.
						CheckAnimForRunSound();
						
						// This is a reference comparison against the particle component's
						// material, so a footprint is requested only on that exact frame asset.
						if(GetComponent<Renderer>().sharedMaterial == thePlayerParticles.materialToSpawnFootprintOn01)
						{
							CallSpawnFootprint();
						}
						
						if(anim02SpeedTimer < anim02SpeedBase)
						{
							// Walk frames speed up with movement: the step is scaled by
							// |currentSpeed / speed|. At a ratio of 0.5 with a 0.02 step, the
							// timer gains 0.01 per step, so each frame lasts twice as long. Abs
							// keeps leftward speeds positive.
							anim02SpeedTimer += Mathf.Abs(thePlayerMovement.currentSpeed / thePlayerMovement.speed) * Time.fixedDeltaTime;
						}
						else
						{
							if(b < animationSet02.Length - 1)
							{
								b += 1;
							}
							else if(loopAnim02 == true)
							{
								b = 0;
							}
						
							anim02SpeedTimer = 0;
						}
					}
				}
			}
		}
	}
}

public void CallSpawnFootprint()
{
}

/// <summary>
/// Plays the run sound on alternate steps that land on the named run frames; the shared material
/// name is the frame asset's own name.
/// </summary>
public void CheckAnimForRunSound()
{
	if(GetComponent<Renderer>().sharedMaterial.name == "mainCharRun05" || 
	GetComponent<Renderer>().sharedMaterial.name == "mainCharRun10" ||
	GetComponent<Renderer>().sharedMaterial.name == "Run05" ||
	GetComponent<Renderer>().sharedMaterial.name == "Run10")
	{
		// The flag flips on every call that finds a run frame, so the sound plays on every other
		// such call; a run frame held for four steps plays it on the first and third.
		if(!playedRunSound)
		{
			// The parent must carry a PlayerSounds component.
			transform.parent.gameObject.GetComponent<PlayerSounds>().PlayRunSound();
			
			playedRunSound = true;
		}
		else
		{
			playedRunSound = false;
		}
	}
}

public void DetermineScaleBasedOnDirection()
{
	// Chooses the base scale. forceChar02 uses a fixed vector. Otherwise an original takes
	// char01Scale or char02Scale according to isChar02, and a copy takes the controller's
	// theScaleToUse only when a controller exists, keeping the previous value otherwise.
	if(!forceChar02)
	{
		if(!isCharacterCopy)
		{
			if(!theCharSwapController.isChar02)
			{
				animTheScaleToUse = theCharSwapController.char01Scale;
			}
			else
			{
				animTheScaleToUse = theCharSwapController.char02Scale;
			}
		}
		else if(theCharSwapController != null)
		{
			animTheScaleToUse = theCharSwapController.theScaleToUse;
		}
	}
	else
	{
		animTheScaleToUse = new Vector3(0.21f, 10.0f, 0.21f);
	}
	
	
	
	if(thePlayerMovement != null)
	{
		if(thePlayerMovement.controllingWithKeyboard == true)
		{
			// Each pair of opposing keys becomes a signed strength, and the pair pressed harder
			// decides the direction, with ties going to the first pair. Example: KeyboardLeft1 = 1
			// and KeyboardD1 = 1 give -1 and 1, a tie, so the first pair is used; KeyboardRight1
			// is not positive, so the result is -1. Within a pair, the positive key is checked
			// first.
			float verticalStrength = Input.GetAxis("KeyboardLeft1") * -1.0f + Input.GetAxis("KeyboardRight1");
			float horizontalStrength = Input.GetAxis("KeyboardA1") * -1.0f + Input.GetAxis("KeyboardD1");
			
			if(Mathf.Abs(verticalStrength) >= Mathf.Abs(horizontalStrength))
			{
				if(Input.GetAxis("KeyboardRight1") > 0)
				{
					pressingInDir = 1;
				}
				else
				if(Input.GetAxis("KeyboardLeft1") > 0)
				{
					pressingInDir = -1;
				}
			}
			else
			{
				if(Input.GetAxis("KeyboardD1") > 0)
				{
					pressingInDir = 1;
				}
				else
				if(Input.GetAxis("KeyboardA1") > 0)
				{
					pressingInDir = -1;
				}
			}
		}
		else
		{
			// On a gamepad, a negative value on either the stick or the D-pad is checked first, so
			// it wins over a positive value on the other. With no input, pressingInDir keeps its
			// last value, so the facing persists.
			if(Input.GetAxis("HorizontalLeftJoy1") < 0 || Input.GetAxis("DpadHorizontal") < 0)
			{
					pressingInDir = -1;
			}
			else if(Input.GetAxis("HorizontalLeftJoy1") > 0 || Input.GetAxis("DpadHorizontal") > 0)
			{
					pressingInDir = 1;
			}
		}
		
		// -1 negates x to mirror the sprite. When the wrap flips gravity, an object tagged
		// CharacterCopy also gets a negated z.
		if(pressingInDir == -1)
		{
			if(!theSinglePlayerWrap.wrapFlipsGravity)
			{
				transform.localScale = new Vector3(-animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
			}
			else
			{
				if(gameObject.tag == "CharacterCopy")
				{
					transform.localScale = new Vector3(-animTheScaleToUse.x, animTheScaleToUse.y, -animTheScaleToUse.z);
				}
				else
				{
					transform.localScale = new Vector3(-animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
				}
			}
		}
		else if(pressingInDir == 1)
		{
			if(!theSinglePlayerWrap.wrapFlipsGravity)
			{
				transform.localScale = new Vector3(animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
			}
			else
			{
				if(gameObject.tag == "CharacterCopy")
				{
					transform.localScale = new Vector3(animTheScaleToUse.x, animTheScaleToUse.y, -animTheScaleToUse.z);
				}
				else
				{
					transform.localScale = new Vector3(animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
				}
			}
		}
		else
		{
			// Any other pressingInDir value keeps the sign of the current localScale.x and only
			// refreshes the magnitudes; an x of exactly zero leaves the scale untouched.
			if(transform.localScale.x > 0)
			{
				if(!theSinglePlayerWrap.wrapFlipsGravity)
				{
					transform.localScale = new Vector3(animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
				}
				else
				{
					if(gameObject.tag == "CharacterCopy")
					{
						transform.localScale = new Vector3(animTheScaleToUse.x, animTheScaleToUse.y, -animTheScaleToUse.z);
					}
					else
					{
						transform.localScale = new Vector3(animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
					}
				}
			}
			else
			if(transform.localScale.x < 0)
			{
				if(!theSinglePlayerWrap.wrapFlipsGravity)
				{
					transform.localScale = new Vector3(-animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
				}
				else
				{
					if(gameObject.tag == "CharacterCopy")
					{
						transform.localScale = new Vector3(-animTheScaleToUse.x, animTheScaleToUse.y, -animTheScaleToUse.z);
					}
					else
					{
						transform.localScale = new Vector3(-animTheScaleToUse.x, animTheScaleToUse.y, animTheScaleToUse.z);
					}
				}
			}
		}
	}
}

void OnTriggerEnter(Collider other)
{
	// Only non-players track visibility, by entering or leaving a trigger collider named
	// OnCamDetector.
	if(other.gameObject.name == "OnCamDetector" && notPlayer == true)
	{
		inCam = true;
	}
}

void OnTriggerExit(Collider other)
{
	if(other.gameObject.name == "OnCamDetector" && notPlayer == true)
	{
		inCam = false;
	}
}
}
