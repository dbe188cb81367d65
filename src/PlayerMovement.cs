/*
 * Runs one player character on each physics step. It reads keyboard, mouse or gamepad axes and
 * turns them into a horizontal speed that eases toward a target. It also builds a vertical speed
 * from gravity and jump impulses, and passes the step's displacement to PlayerPhysics.Move. Jump
 * adds lift while a variable-jump timer runs down; the timer is reset on the ground and cut short
 * when the button is released. gravityInverted reverses the pull of gravity, the sprite's offset
 * and which jump keys count. Trigger callbacks record the ground type, heat zones that cap falling
 * speed and zones that block camera unlocking. Start must run first because it caches the sprite
 * child and sets up the timers.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	/// <summary>
	/// Multiplies input axes in the range -1..1 to give a target horizontal speed in units per
	/// second; it is halved on LerpMove platforms.
	/// </summary>
	public float speed;
	/// <summary>
	/// Rate per second at which IncrementTowards moves currentSpeed toward targetSpeed; it is
	/// doubled when drifting on a MovingPlatform without input.
	/// </summary>
	public float acceleration;
	/// <summary>
	/// Eased horizontal speed that is copied into moveAmount.x every step; targetSpeed below is the
	/// value that input or a platform asks for.
	/// </summary>
	public float currentSpeed;
	public float targetSpeed;
    /// <summary>
    /// Added to vertical speed per second: subtracted under normal gravity and added when
    /// gravityInverted is true.
    /// </summary>
    public float gravity;
	/// <summary>
	/// Whenever a SinglePlayerWrap component is present with wrapFlipsGravity false, FixedUpdate
	/// forces this back to false, both in the air and on the ground.
	/// </summary>
	public bool gravityInverted;
	public bool gravityFlipped;
	/// <summary>
	/// Velocity in units per second, not a displacement; it is scaled by Time.fixedDeltaTime just
	/// before it is passed to Move.
	/// </summary>
	public Vector2 moveAmount;

	/// <summary>
	/// canJump gates the one-off jump sound, jump particle and grounded reset, and canInitiateJump
	/// gates the first impulse of a jump. Both are re-armed only when every jump input is released,
	/// so holding the button through a landing does not start another jump.
	/// </summary>
	public bool canJump;
	public bool canInitiateJump;
	public float jumpSpeed;
	/// <summary>
	/// Set and cleared by KeepTrackOfCameraFreeze; allowCameraFreezeToggle is cleared while the
	/// freeze axis is held and set again on release, but only in the controlsCameraFreezeToggle
	/// branch.
	/// </summary>
	public bool cameraFrozen;
	public bool allowCameraFreezeToggle;

	public bool controlsCameraFreezeToggle;
	public bool singlePlayerCharacter;

	/// <summary>
	/// maxFallSpeed caps vertical speed in the direction of gravity. Under normal gravity,
	/// heatEffectFallSpeed replaces that cap while usingHeatEffectSpeed is true. OnTriggerStay sets
	/// that flag inside a HeatEffect trigger, and OnTriggerExit clears it.
	/// </summary>
	public float maxFallSpeed;
	public bool inHeatEffect;
	public float heatEffectFallSpeed;
	public bool usingHeatEffectSpeed;

	public bool goalReached;

	public bool canPlayJumpSound;
	public bool canPlayLandSound;
	public bool canSpawnLandParticle;

	/// <summary>
	/// variableJumpTimer starts at its base on the ground, and each Jump call that adds lift takes
	/// one fixedDeltaTime off it. ledgeDropTimer is the grace time spent falling before the unused
	/// variable jump is cancelled, so a player who walks off an edge can still jump briefly.
	/// </summary>
	public float variableJumpTimeBase;
	public float variableJumpTimer;
	public float ledgeDropTimerBase;
	public float ledgeDropTimer;

	/// <summary>
	/// When the tracker is found, its controllingWithKeyboard value overrides local input detection
	/// on every step.
	/// </summary>
	public GameObject theInputMethodTracker;
	public bool controllingWithKeyboard;

	/// <summary>
	/// Suppresses the jump particle inside Jump and JumpSpring; JumpWithoutRestrictions sets it
	/// only around its own Jump call.
	/// </summary>
	public bool dontPlayJumpParticle;

	public bool startLookingLeft;

	/// <summary>
	/// Stops Move from being called and skips the jump sound, particle and grounded reset. The jump
	/// impulse part of Jump still runs.
	/// </summary>
	public bool cannotControl;

	/// <summary>
	/// 0 is plain ground, 1 is fall, 2 is winter and 3 is none, or ground with no
	/// GroundEdgeControl; OnTriggerEnter sets it.
	/// </summary>
	public int currentGroundType;

	public bool makeGrowFlowers;

	/// <summary>
	/// Applied in Start after the checkpoint position, so it wins over a loaded checkpoint.
	/// </summary>
	public bool useStartPlayerHere;
	public Vector3 startPlayerHere;

	[SerializeField]
	[Range(0.1f,1f)]
	float LockonJoystick = 0.4f;

	public Vector3 savedStartLocation;

	/// <summary>
	/// Flipped between 0 and 1 by the KeyboardU1 axis when dev tools are enabled;
	/// canToggleKeyboardControlScheme makes that happen once per press.
	/// </summary>
	public int keyboardControlScheme;

	/// <summary>
	/// Remember the last used key set and pointer input; each keeps its value on steps where none
	/// of its keys are pressed.
	/// </summary>
	public bool usingWASD;
	public bool usingMouseClick;

	/// <summary>
	/// Tab flips noClip once per press; noClipPressed blocks another flip until Tab is released.
	/// </summary>
	public bool noClip;
	public float noClipSpeed;
	public bool noClipPressed;

	/// <summary>
	/// Reset to its base on every grounded step; while airborne it counts down and is clamped at
	/// zero.
	/// </summary>
	public float bufferBeforeAllowLandAnimTimerBase;
	public float bufferBeforeAllowLandAnimTimer;

	public bool spawnTheDogOnStart;
	public GameObject theDogPrefab;

	public bool canToggleKeyboardControlScheme;

	public GameObject theWatermark;
	public GameObject theWatermarkToInstantiate;

	public Vector3 theNormalGravPlayerScaleBoy;
	public Vector3 theNormalGravPlayerScaleGirl;
	public Vector3 theUpsideDownPlayerScaleBoy;
	public Vector3 theUpsideDownPlayerScaleGirl;

	//first time lock / unlock achievement
	public int firstLockUnlockTracker = 0;

	/// <summary>
	/// While true, releasing the freeze input does not unfreeze the camera.
	/// </summary>
	public bool inNoUnlockCamZone;

	/// <summary>
	/// The CharacterSprite child, cached in Start and used for flipping, scaling and offsetting the
	/// visual separately from the collider.
	/// </summary>
	private GameObject theCharacterSprite;

	void Start () {
		//make sure that the player positions are set right if they are starting from a checkpoint or if dontSave is disabled.

		//load in the player's position from the checkpoint
		if (GameControl.control != null && GameControl.control.dontSave == false) {
			if (GameControl.control.simpleSave == false) {
				if (GameControl.control.startingFromCheckpoint == true) {
					this.transform.position = GameControl.control.playerLoadLocation;
				}
			}
		} 

		//spawn the watermark from our instantiated prefab if the Watermark Object doesn't exist
		if (GameObject.Find ("Watermark") == null) {
			// Creates the watermark only once per scene, because it is renamed to the name the
			// Find above looks for.
			GameObject theNewWatermark = Instantiate (theWatermarkToInstantiate, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			theNewWatermark.name = "Watermark";
		}

		allowCameraFreezeToggle = true;
		canPlayJumpSound = true;
		canPlayLandSound = true;
		canSpawnLandParticle = true;
		canJump = true;
		// The variable jump starts fully charged, so the first grounded jump press is treated as a
		// jump start.
		variableJumpTimer = variableJumpTimeBase;

		if (GameObject.Find ("InputMethodTracker") != null) {
			theInputMethodTracker = GameObject.Find ("InputMethodTracker");

			controllingWithKeyboard = theInputMethodTracker.GetComponent<InputMethodTracker> ().controllingWithKeyboard;

		} else {
			// Without a tracker, default to keyboard; FixedUpdate then switches by watching which
			// axes are non-zero.
			controllingWithKeyboard = true;
		}

		if (startLookingLeft == true) {
			// Sets the x scale to -0.15 to face left, keeping the existing y and z scales.
			transform.Find ("CharacterSprite").localScale = new Vector3 (-0.15f, transform.Find ("CharacterSprite").localScale.y, transform.Find ("CharacterSprite").localScale.z);
		}

		ledgeDropTimer = ledgeDropTimerBase;
		canInitiateJump = true;

		if (useStartPlayerHere == true) {
			this.transform.position = startPlayerHere;
		}

		bufferBeforeAllowLandAnimTimer = bufferBeforeAllowLandAnimTimerBase;


		//spawn in dog
		if (spawnTheDogOnStart == true) {
			// Checks both names so that neither a placed dog nor one spawned earlier gets a
			// duplicate.
			if (GameObject.Find ("Dog(Clone)") == null 
				&& GameObject.Find ("Dog") == null) {
					Instantiate (theDogPrefab, transform.position, Quaternion.Euler (90, 180, 0));
				}
		}

		theCharacterSprite = this.transform.Find ("CharacterSprite").gameObject;
	}

	/// <summary>
	/// Each step runs in this order: choose the input method, run the airborne or grounded jump
	/// logic, set horizontal speed, apply gravity and its cap, call Move, handle the noclip toggle,
	/// then the sprite offset. Jump impulses and gravity therefore both land in the same Move call.
	/// </summary>
	void FixedUpdate () {
		//find the Watermark if we need to
		if (theWatermark == null) {
			// Looked up again on every step until found, because Start may have just created it.
			theWatermark = GameObject.Find ("Watermark");
		}

		//toggle controlling calculation based on keyboard default control scheme if Watermark is found and it has DevTools enabled
		if (theWatermark.GetComponent<Watermark> ().disableDevTools == false) {
			// Edge-triggered: holding U toggles the scheme once, and releasing it re-arms
			// canToggleKeyboardControlScheme.
			if (Input.GetAxis ("KeyboardU1") != 0) {

				if (canToggleKeyboardControlScheme == true) {
					if (keyboardControlScheme == 0) {
						keyboardControlScheme = 1;
					} else {
						keyboardControlScheme = 0;
					}

					canToggleKeyboardControlScheme = false;
				}
			} else {
				canToggleKeyboardControlScheme = true;
			}
		}


		//determine whether we are using the keyboard/mouse or the joystick/gamepad
		if (theInputMethodTracker != null) {
			controllingWithKeyboard = theInputMethodTracker.GetComponent<InputMethodTracker> ().controllingWithKeyboard;
		} else {
			// Fallback detection: any stick or d-pad input selects the gamepad, and any listed key
			// selects the keyboard. With no input, the last choice stays.
			if (Input.GetAxis ("HorizontalLeftJoy1") != 0
				|| Input.GetAxis ("HorizontalRightJoy1") != 0
				|| Input.GetAxis ("DpadHorizontal") != 0
			) {
				controllingWithKeyboard = false;
			} else if (
				Input.GetAxis ("KeyboardA1") != 0
				|| Input.GetAxis ("KeyboardD1") != 0
				|| Input.GetAxis ("KeyboardW1") != 0
				|| Input.GetAxis ("KeyboardS1") != 0
				|| Input.GetAxis ("KeyboardLeftCtrl1") != 0
				|| Input.GetAxis ("KeyboardRightCtrl1") != 0
				|| Input.GetAxis ("KeyboardLeftShift1") != 0
				|| Input.GetAxis ("KeyboardLeft1") != 0
				|| Input.GetAxis ("KeyboardRight1") != 0
				|| Input.GetAxis ("KeyboardUp1") != 0
				|| Input.GetAxis ("KeyboardSpace1") != 0
			) {
				controllingWithKeyboard = true;
			}
		}


		//keyboard control scheme calculation (either normal keys or WASD for the speedrun community)
		if (controllingWithKeyboard == true) {
			if (
				Input.GetAxis ("KeyboardA1") != 0
				|| Input.GetAxis ("KeyboardD1") != 0
				|| Input.GetAxis ("KeyboardW1") != 0
				|| Input.GetAxis ("KeyboardS1") != 0
			) {
				usingWASD = true;
			} else if (
				Input.GetAxis ("KeyboardLeft1") != 0
				|| Input.GetAxis ("KeyboardRight1") != 0
				|| Input.GetAxis ("KeyboardUp1") != 0
				|| Input.GetAxis ("KeyboardDown1") != 0
			) {
				usingWASD = false;
			}


			if (
				Input.GetMouseButton (0)	//left click
				|| Input.GetMouseButton (1)	//right click
			) {
				usingMouseClick = true;
			} else if (
				Input.GetAxis ("KeyboardLeftCtrl1") != 0 
				|| Input.GetAxis ("KeyboardRightCtrl1") != 0
			) {
				usingMouseClick = false;
			}
		}


		//if player is falling - start the falling sound
		if (GetComponent<PlayerPhysics> ().grounded == false) {
			// Arming these while airborne makes the land sound and particle fire exactly once on
			// the next grounded step.
			canPlayLandSound = true;
			canSpawnLandParticle = true;

			if (GetComponent<SinglePlayerWrap> () != null) {
				if (GetComponent<SinglePlayerWrap> ().wrapFlipsGravity == false) {	//if we're not in that magnet zone then let's make sure standard gravity is applied.
					gravityInverted = false;
				}
			}

			// With wrapFlipsGravity off, falling downward runs ledgeDropTimer down first and only
			// then zeroes variableJumpTimer; moving up restores the grace. With it on, any
			// movement in gravity's direction ends the variable jump at once, with no grace.
			if (GetComponent<SinglePlayerWrap> ().wrapFlipsGravity == false) {
				if (GetComponent<PlayerPhysics> ().deltaY < 0) { //if the player is actually falling downwards
					if (ledgeDropTimer > 0) {
						ledgeDropTimer -= Time.fixedDeltaTime;
					} else {
						variableJumpTimer = 0;
					}
				} else {
					ledgeDropTimer = ledgeDropTimerBase;	
				}
			} else if (gravityInverted == false) {
				if (GetComponent<PlayerPhysics> ().deltaY < 0) {
					variableJumpTimer = 0;
				}
			} else if (gravityInverted == true) {
				if (GetComponent<PlayerPhysics> ().deltaY > 0) {
					variableJumpTimer = 0;
				}
			}

			// While the timer runs, holding jump calls Jump every step to add more lift. Releasing
			// after the jump has begun, when the timer is below its base, zeroes the timer, so a
			// short tap gives a low jump. A timer still at its base, as after walking off a ledge,
			// is kept.
			if (variableJumpTimer > 0) {
				if (controllingWithKeyboard == true) {
					if (gravityInverted == false) {
						if (Input.GetAxis ("KeyboardUp1") != 0 
							|| Input.GetAxis ("KeyboardSpace1") != 0
							|| Input.GetAxis ("KeyboardW1") != 0) {
							if (GetComponent<GenericSpringInteraction> ().bounceStarted != true) {
								Jump (jumpSpeed);
							}
						} else if (variableJumpTimer < variableJumpTimeBase) {
							variableJumpTimer = 0;
						}

						if (Input.GetAxis ("KeyboardUp1") == 0 
							&& Input.GetAxis ("KeyboardSpace1") == 0
							&& Input.GetAxis ("KeyboardW1") == 0) {
							canJump = true;
							canInitiateJump = true;
						}
					} else {
						// Under inverted gravity, Down and S also count as jump keys.
						if (Input.GetAxis ("KeyboardUp1") != 0 
							|| Input.GetAxis ("KeyboardSpace1") != 0
							|| Input.GetAxis ("KeyboardDown1") != 0
							|| Input.GetAxis ("KeyboardW1") != 0
							|| Input.GetAxis ("KeyboardS1") != 0) {
							if (GetComponent<GenericSpringInteraction> ().bounceStarted != true) {
								Jump (jumpSpeed);
							}
						} else if (variableJumpTimer < variableJumpTimeBase) {
							variableJumpTimer = 0;
						}

						if (Input.GetAxis ("KeyboardUp1") == 0 
							&& Input.GetAxis ("KeyboardSpace1") == 0
							&& Input.GetAxis ("KeyboardDown1") == 0
							&& Input.GetAxis ("KeyboardW1") == 0
							&& Input.GetAxis ("KeyboardS1") == 0) {
							canJump = true;
							canInitiateJump = true;
						}
					}
				} else {
					// The gamepad jump button is chosen per player by appending playerNum to the
					// axis name.
					if (Input.GetAxis ("AButton" + GetComponent<PlayerControls> ().playerNum) != 0) {
						if (GetComponent<GenericSpringInteraction> ().bounceStarted != true) {
							Jump (jumpSpeed);
						}
					} else if (variableJumpTimer < variableJumpTimeBase) {
						variableJumpTimer = 0;
					}

					if (Input.GetAxis ("AButton" + GetComponent<PlayerControls> ().playerNum) == 0) {
						canJump = true;
						canInitiateJump = true;
					}
				}
			}

			if (bufferBeforeAllowLandAnimTimer > 0) {
				bufferBeforeAllowLandAnimTimer -= Time.fixedDeltaTime;
			} else {
				bufferBeforeAllowLandAnimTimer = 0;
			}
		} else {
			// Touching the ground recharges both timers, so the next press gets the full variable
			// jump and a fresh ledge grace.
			variableJumpTimer = variableJumpTimeBase;
			ledgeDropTimer = ledgeDropTimerBase;

			if (GetComponent<SinglePlayerWrap> () != null) {
				if (GetComponent<SinglePlayerWrap> ().wrapFlipsGravity == false) {
					gravityInverted = false;
				}
			}

			//set the move amount to 0 if the player is on the ground.
			//also, check if the player can jump again if the player is on the ground and the 'A' button is 0.
			moveAmount.y = 0;

			// Jump runs here every step the key is held. The impulse is added only when
			// canInitiateJump is set, so holding the key from a previous jump adds nothing until
			// the key is released.
			if (controllingWithKeyboard == true) {
				//jumping

				if (gravityInverted == false) {
					if (Input.GetAxis ("KeyboardUp1") != 0 
						|| Input.GetAxis ("KeyboardSpace1") != 0
						|| Input.GetAxis ("KeyboardW1") != 0) {
						if (GetComponent<GenericSpringInteraction> ().bounceStarted != true) {
							Jump (jumpSpeed);
						}
					}

						if (Input.GetAxis ("KeyboardUp1") == 0 
							&& Input.GetAxis ("KeyboardSpace1") == 0
							&& Input.GetAxis ("KeyboardW1") == 0) {
							canJump = true;
							canInitiateJump = true;
						}
				} else {
					if (Input.GetAxis ("KeyboardUp1") != 0 
						|| Input.GetAxis ("KeyboardDown1") != 0 
						|| Input.GetAxis ("KeyboardSpace1") != 0
						|| Input.GetAxis ("KeyboardW1") != 0
						|| Input.GetAxis ("KeyboardS1") != 0) {
						if (GetComponent<GenericSpringInteraction> ().bounceStarted != true) {
							Jump (jumpSpeed);
						}
					}
						if (Input.GetAxis ("KeyboardUp1") == 0 
							&& Input.GetAxis ("KeyboardDown1") == 0 
							&& Input.GetAxis ("KeyboardSpace1") == 0
							&& Input.GetAxis ("KeyboardW1") == 0
							&& Input.GetAxis ("KeyboardS1") == 0) {
							canJump = true;
							canInitiateJump = true;
						}
				}
				//jumping	
			} else {
				//jumping
				if (Input.GetAxis ("AButton" + GetComponent<PlayerControls> ().playerNum) != 0) {
					if (GetComponent<GenericSpringInteraction> ().bounceStarted != true) {
						Jump (jumpSpeed);
					}
				}

				//multiple players can only do variablejumping if the first player does the initial jump.
				if (Input.GetAxis ("AButton1") == 0) {
					canJump = true;
					canInitiateJump = true;
				}
				//jumping
			}



			canPlayJumpSound = true;
			// canPlayLandSound and canSpawnLandParticle were armed in the airborne branch, so each
			// landing plays the sound and spawns the particle once.
			if (canPlayLandSound == true) {
				GetComponent<PlayerSounds> ().PlayLandSound ();
				canPlayLandSound = false;
			}

			if (canSpawnLandParticle == true) {
				GetComponent<PlayerParticles> ().LandParticleSpawn ();
				canSpawnLandParticle = false;
			}

			bufferBeforeAllowLandAnimTimer = bufferBeforeAllowLandAnimTimerBase;
		}


		// Checked after the jump logic, so hitting the ceiling also cancels any lift added during
		// this step before gravity is applied.
		if (GetComponent<PlayerPhysics> ().hitCeiling == true) {
			//set the move amount to 0 if the player hits the ceiling.
			moveAmount.y = 0;
		}

		//smash cancel the moveAmount to 0 if the movementStopped property is active.
		if (GetComponent<PlayerPhysics> ().movementStopped == true) {
			targetSpeed = 0;
			currentSpeed = 0;
		}
		//horizontal player movement
		if (GetComponent<PlayerPhysics> ().onMovingPlatform == false) {
			if (controllingWithKeyboard == true) {
				// While timeStartsLevelWalking is positive, input is ignored and the player walks
				// at full speed: left when dirStartsLevelWalking is false, right otherwise.
				if (GetComponent<PlayerControls> ().timeStartsLevelWalking > 0) {
					if (GetComponent<PlayerControls> ().dirStartsLevelWalking == false) {
						targetSpeed = -1 * speed;
					} else {
						targetSpeed = 1 * speed;
					}
				} else {
					// Arrow keys and WASD are not summed; the larger magnitude wins. With Right
					// and A both held, arrowSpeed is +speed and wasdSpeed is -speed; the tie goes
					// to the arrows, giving +speed.
					float arrowSpeed = ((Input.GetAxis ("KeyboardLeft" + 1) * -1) + Input.GetAxis ("KeyboardRight" + 1)) * speed;
					float wasdSpeed = ((Input.GetAxis ("KeyboardA" + 1) * -1) + Input.GetAxis ("KeyboardD" + 1)) * speed;

					if (Mathf.Abs (arrowSpeed) >= Mathf.Abs (wasdSpeed)) {
						targetSpeed = arrowSpeed;
					} else {
						targetSpeed = wasdSpeed;
					}
				}
			} else {
				if (GetComponent<PlayerControls> ().timeStartsLevelWalking > 0) {
					if (GetComponent<PlayerControls> ().dirStartsLevelWalking == false) {
						targetSpeed = -1 * speed;
					} else {
						targetSpeed = 1 * speed;
					}
				} else {
					// Stick and d-pad are summed, so both held fully in the same direction give 2
					// × speed.
					targetSpeed = (Input.GetAxis ("HorizontalLeftJoy" + GetComponent<PlayerControls> ().playerNum) * speed) + (Input.GetAxis ("DpadHorizontal") * speed);
				}
			}


			currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration);
		} else {
			//if the player is on a moving platform the player will move at a different speed.

			if (controllingWithKeyboard == true) {
				// On a platform, arrows and WASD are summed, so Right plus D gives 2 × speed. This
				// differs from the off-platform rule.
				if (Input.GetAxis ("KeyboardLeft" + 1) != 0
				    || Input.GetAxis ("KeyboardRight" + 1) != 0
				    || Input.GetAxis ("KeyboardA" + 1) != 0
				    || Input.GetAxis ("KeyboardD" + 1) != 0) {


					//MOVING PLATFORM STUFF
					if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> () != null) {
						targetSpeed = ((Input.GetAxis ("KeyboardLeft" + 1) * -1) + Input.GetAxis ("KeyboardRight" + 1)
			              + (Input.GetAxis ("KeyboardA" + 1) * -1) + Input.GetAxis ("KeyboardD" + 1)) * speed;
						currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration);
					} else if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<LerpMove> () != null) {
						targetSpeed = ((Input.GetAxis ("KeyboardLeft" + 1) * -1) + Input.GetAxis ("KeyboardRight" + 1) 
			              + (Input.GetAxis ("KeyboardA" + 1) * -1) + Input.GetAxis ("KeyboardD" + 1)) * (speed / 2);
						currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration);
					}
					//MOVING PLATFORM STUFF
				} else {
					//MOVING PLATFORM STUFF
					if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> () != null) {
						// With no input on a MovingPlatform, the player eases toward the
						// platform's own x speed at double acceleration, drifting along with it.
						targetSpeed = GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x;
						currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration * 2);
					} else if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<LerpMove> () != null) {
						// With no input on a LerpMove platform, horizontal speed is zeroed
						// outright.
						currentSpeed = 0;
						targetSpeed = 0;
					}
					//MOVING PLATFORM STUFF
				}
			} else {
				if (Input.GetAxis ("HorizontalLeftJoy" + 1) != 0
					|| Input.GetAxis ("DpadHorizontal") != 0) {

					//MOVING PLATFORM STUFF
					if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> () != null) {
						// Only the stick is rescaled through GetJoystickAxis; the d-pad value is
						// used raw.
						targetSpeed = GetJoystickAxis("HorizontalLeftJoy" + 1) * speed + (Input.GetAxis ("DpadHorizontal") * speed);

						currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration);

						//if the platform speed x is greater than 0 and the input is greater than 0, the player will get boosted.
						//if the platform speed x is less than 0 and the input is less than 0, the player will get boosted.
						if (Input.GetAxis ("HorizontalLeftJoy" + 1) != 0) {
							if (((Input.GetAxis ("HorizontalLeftJoy" + 1) > 0 && GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x > 0)) //moving right 
								|| ((Input.GetAxis ("HorizontalLeftJoy" + 1) < 0 && GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x < 0))) {	//moving left 
								if (Mathf.Abs (currentSpeed) < Mathf.Abs (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x)) {
									currentSpeed = IncrementTowards (currentSpeed, GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x + currentSpeed, acceleration);
								}
							}
						} else if (Input.GetAxis ("DpadHorizontal") != 0) {
							if (((Input.GetAxis ("DpadHorizontal") > 0 && GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x > 0)) //moving right 
								|| ((Input.GetAxis ("DpadHorizontal") < 0 && GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x < 0))) {	//moving left 
								if (Mathf.Abs (currentSpeed) < Mathf.Abs (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x)) {
									currentSpeed = IncrementTowards (currentSpeed, GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x + currentSpeed, acceleration);
								}
							}
						}

					} else if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<LerpMove> () != null) {

					// LerpMove platforms halve both stick and d-pad speed, as on the keyboard.
					targetSpeed = (GetJoystickAxis("HorizontalLeftJoy" + 1)  * (speed / 2)) + (Input.GetAxis ("DpadHorizontal") * (speed / 2));
						currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration);
					}
					//MOVING PLATFORM STUFF
				} else {


					//MOVING PLATFORM STUFF
					if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> () != null) {
						targetSpeed = GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<MovingPlatform> ().moveSpeed.x;
						currentSpeed = IncrementTowards (currentSpeed, targetSpeed, acceleration * 2);
					} else if (GetComponent<PlayerPhysics> ().movingPlatform.GetComponent<LerpMove> () != null) {
						currentSpeed = 0;
						targetSpeed = 0;
					}
					//MOVING PLATFORM STUFF
				}
			}
		}

		// Horizontal speed is set here once, after every branch above has settled currentSpeed.
		moveAmount.x = currentSpeed;

		if (gravityInverted == false) {	//if play not touching a magnet we can just use regular gravity
			// While gravity is normal and the sprite's y scale is negative, the sign of its z
			// scale is flipped; the inverted branch below does the same when y is positive.
			if (theCharacterSprite.transform.localScale.y < 0) {
				theCharacterSprite.transform.localScale = new Vector3 (theCharacterSprite.transform.localScale.x, theCharacterSprite.transform.localScale.y, -theCharacterSprite.transform.localScale.z);
			}

			if (usingHeatEffectSpeed == false) {
				//proper falling
				if (moveAmount.y > -maxFallSpeed) {
					moveAmount.y -= gravity * Time.fixedDeltaTime;
				} else {
					moveAmount.y = -maxFallSpeed;
				}
			} else {
				//proper falling -  heat
				if (gravityInverted == false) {	//if play not touching a magnet we can just use regular gravity
					if (moveAmount.y > -heatEffectFallSpeed) {
						moveAmount.y -= gravity * Time.fixedDeltaTime;
					} else {
						moveAmount.y = -heatEffectFallSpeed;
					}
				}
			}
		} else if (gravityInverted == true) {
			if (theCharacterSprite.transform.localScale.y > 0) {
				theCharacterSprite.transform.localScale = new Vector3 (theCharacterSprite.transform.localScale.x, theCharacterSprite.transform.localScale.y, -theCharacterSprite.transform.localScale.z);
			}

			//proper falling
			if (moveAmount.y < maxFallSpeed) {
				moveAmount.y += gravity * Time.fixedDeltaTime;
			} else {
				moveAmount.y = maxFallSpeed;
			}
		}

		if (cannotControl == false) {
			// Velocity times the step length gives this step's displacement for PlayerPhysics.
			GetComponent<PlayerPhysics> ().Move (moveAmount * Time.fixedDeltaTime);
		}

		//turning on and off no clip
		if ((theWatermark.GetComponent<Watermark> ().disableDevTools == false && theWatermark.GetComponent<Watermark> ().disableNoClip == false) || theWatermark == null) {
			// Tab toggles noClip only while the Watermark allows both dev tools and noclip.
			if (Input.GetAxis ("KeyboardTab") != 0) {
				if (noClipPressed == false) {
					if (noClip == false) {
						noClip = true;
						noClipPressed = true;
					} else if (noClip == true) {
						noClip = false;
						noClipPressed = true;
					}
				}
			} else if (Input.GetAxis ("KeyboardTab") == 0) {
				noClipPressed = false;
			}
		}

		// The sprite sits above the pivot by 0.5, or 0.75 for the second character, and the same
		// distance below it under inverted gravity.
		if (gravityInverted == false) {
			if (GetComponent<CharacterSwapController> ().isChar02 == false) {
				theCharacterSprite.transform.localPosition = new Vector3 (theCharacterSprite.transform.localPosition.x, 0.5f, theCharacterSprite.transform.localPosition.z);
			} else if (GetComponent<CharacterSwapController> ().isChar02 == true) {
				theCharacterSprite.transform.localPosition = new Vector3 (theCharacterSprite.transform.localPosition.x, 0.75f, theCharacterSprite.transform.localPosition.z);
			}
		} else {
			if (GetComponent<CharacterSwapController> ().isChar02 == false) {
				theCharacterSprite.transform.localPosition = new Vector3 (theCharacterSprite.transform.localPosition.x, -0.5f, theCharacterSprite.transform.localPosition.z);
			} else {
				theCharacterSprite.transform.localPosition = new Vector3 (theCharacterSprite.transform.localPosition.x, -0.75f, theCharacterSprite.transform.localPosition.z);
			}
		}
	}

	/// <summary>
	/// Divides the stick value by LockonJoystick and clamps to [-1, 1]; with 0.4, an input of -0.3
	/// gives -0.75 and -0.6 gives -1.
	/// </summary>
	float GetJoystickAxis(string axisName){
		float axisValue = Input.GetAxis (axisName);
		axisValue /= LockonJoystick;
		
		if (axisValue >= 1) {
			return 1;
		}
		if (axisValue <= -1) {
			return -1;
		}

		return axisValue;
	}

	/// <summary>
	/// Sets the sprite's whole scale from the four configured vectors according to the gravity
	/// direction and the active character; nothing in FixedUpdate calls it.
	/// </summary>
	public void DeterminePlayerObjectScaleBasedOnGrav(){
		//check if character two from active player
		if (gravityInverted == false) {
			if (GetComponent<CharacterSwapController> ().isChar02 == false) {
				theCharacterSprite.transform.localScale = theNormalGravPlayerScaleBoy;
			} else if (GetComponent<CharacterSwapController> ().isChar02 == true) {
				theCharacterSprite.transform.localScale = theNormalGravPlayerScaleGirl;
			}
		} else {
			if (GetComponent<CharacterSwapController> ().isChar02 == false) {
				theCharacterSprite.transform.localScale = theUpsideDownPlayerScaleBoy;
			} else {
				theCharacterSprite.transform.localScale = theUpsideDownPlayerScaleGirl;
			}
		}
	}

	/// <summary>
	/// Moves n toward target by a × fixedDeltaTime and snaps to target when the step would
	/// overshoot. For example, with a = 10 and dt = 0.02: n = 2.9, target 3 gives 3.1 after the
	/// step, the sign of target minus n turns negative, and 3 is returned.
	/// </summary>
	float IncrementTowards (float n, float target, float a) {
		if (n == target) {
			return n;
		} else {
			float dir = 0;

			if (target - n > 0) {
				dir = 1;
			} else if (target - n < 0) {
				dir = -1;
			}

			n += a * Time.fixedDeltaTime * dir;
			return (dir == Mathf.Sign (target - n)) ? n : target;
		}
	}

	/// <summary>
	/// Forces canJump so that the jump sound and grounded reset run, and hides the jump particle
	/// for this one call. The impulse itself still depends on the variable-jump timer and
	/// canInitiateJump inside Jump.
	/// </summary>
	public void JumpWithoutRestrictions(float jumpAmount){
		canJump = true;
		dontPlayJumpParticle = true;

		if (GetComponent<GenericSpringInteraction> ().bounceStarted != true) {
			Jump (jumpAmount);
		}

		dontPlayJumpParticle = false;
	}

	/// <summary>
	/// Adds jumpAmount once, with no variable-jump timer and no pause check. The impulse is applied
	/// only when a SinglePlayerWrap component is present.
	/// </summary>
	public void JumpSpring (float jumpAmount){
		if (cannotControl == false) {
			if (canJump == true) {
				if (canPlayJumpSound == true) {
					canPlayJumpSound = false;
				}

				if (dontPlayJumpParticle == false) {
					GetComponent<PlayerParticles> ().JumpParticleSpawn ();
				}
				GetComponent<PlayerPhysics> ().grounded = false;
				canJump = false;
			}

			if (GetComponent<SinglePlayerWrap> () != null) {
				if (GetComponent<SinglePlayerWrap> ().wrapFlipsGravity == true) {
					if (gravityInverted == false) {
						// Inside a gravity-flipping zone, the impulse is applied against the
						// current gravity direction.
						moveAmount.y += jumpAmount;
					} else {
						moveAmount.y -= jumpAmount;
					}
				} else {
					//use the basic jump function
					moveAmount.y += jumpAmount;
				}
			}
		}
	}

	/// <summary>
	/// Does nothing while the pause menu's ignoreJumpTimer is positive. A call with the timer at
	/// its base starts a jump only if canInitiateJump is set; later calls add jumpAmount until the
	/// timer runs out. For example, with a base of 0.2 and 0.02 s steps, the start plus about nine
	/// held steps each add jumpAmount.
	/// </summary>
	public void Jump (float jumpAmount) {
		GameObject theConcernedCam;
		// In single-player split screen, the pause menu is read from the primary split camera
		// instead of the main camera.
		if (GetComponent<SinglePlayerWrap> ().SPSplitScreen == false) {
			theConcernedCam = GetComponent<SinglePlayerWrap> ().theCamera;
		} else {
			theConcernedCam = GetComponent<SinglePlayerWrap> ().thePrimarySplitCam;
		}
		if (theConcernedCam.transform.Find ("GUI - PauseMenu").gameObject.GetComponent<PauseMenu> ().ignoreJumpTimer <= 0) {
			if (cannotControl == false) {
				if (canJump == true) {
					if (canPlayJumpSound == true) {
						GetComponent<PlayerSounds> ().PlayJumpSound ();
						canPlayJumpSound = false;
					}

					if (dontPlayJumpParticle == false) {
						GetComponent<PlayerParticles> ().JumpParticleSpawn ();
					}
					GetComponent<PlayerPhysics> ().grounded = false;
					canJump = false;
				}
			}

			if (variableJumpTimer > 0) {
				if (variableJumpTimer == variableJumpTimeBase) {
					if (canInitiateJump == true) {
						if (GetComponent<SinglePlayerWrap> () != null) {
							if (GetComponent<SinglePlayerWrap> ().wrapFlipsGravity == true) {
								if (gravityInverted == false) {
									moveAmount.y += jumpAmount;
								} else {
									moveAmount.y -= jumpAmount;
								}
							} else {
								//use the basic jump function
								moveAmount.y += jumpAmount;
							}
						} else {
							moveAmount.y += jumpAmount;
						}

						// Taking the first step off the timer moves it below its base, so later
						// calls take the continuation branch and releasing the button can end the
						// jump.
						variableJumpTimer -= Time.fixedDeltaTime;
						canInitiateJump = false;
					}
				} else {
					if (GetComponent<SinglePlayerWrap> () != null) {
						if (GetComponent<SinglePlayerWrap> ().wrapFlipsGravity == true) {
							if (gravityInverted == false) {
								moveAmount.y += jumpAmount;
							} else {
								moveAmount.y -= jumpAmount;
							}
						} else {
							//use the basic jump function
							moveAmount.y += jumpAmount;
						}
					} else {
						//use the basic jump function
						moveAmount.y += jumpAmount;
					}
					variableJumpTimer -= Time.fixedDeltaTime;
				}
			}
		}
	}

	/// <summary>
	/// Overwrites vertical speed; the next FixedUpdate still adds gravity and applies the fall cap.
	/// </summary>
	public void SetMoveAmountY(float theMoveAmountY){
		moveAmount.y = theMoveAmountY;
	}

	/// <summary>
	/// An axis magnitude of at least 0.9 counts as pressed. While cannotControl is true the call
	/// changes nothing. Otherwise the camera freezes while the input is held, if the ability allows
	/// it, and unfreezes on release unless inNoUnlockCamZone is set.
	/// </summary>
	public void KeepTrackOfCameraFreeze(float buttonPress){
		//prevent the player from activating the camera freeze whilst pausing the game.
		if (cannotControl == true) {
			buttonPress = 0;
		} else if (controlsCameraFreezeToggle == true) {
			//determining whether the freeze button is being held down or not (in terms of axis directional input not joystick)
			if (buttonPress >= 0.9f || buttonPress <= -0.9f) {
				if (cameraFrozen == false) {
					if (allowCameraFreezeToggle == true) {
						allowCameraFreezeToggle = false;
					}
				} else {
					if (allowCameraFreezeToggle == true) {
						allowCameraFreezeToggle = false;
					}
				}
			} else {
				allowCameraFreezeToggle = true;
			}
		} else {
			//determining whether the freeze button is being held down or not (in terms of axis directional input not joystick)
			if (buttonPress >= 0.9f || buttonPress <= -0.9f) {
				//only freeze the camera if the cam freeze power up is actively being used

				//determining if the player has the ability to freeze the screen or not.
				if (GetComponent<SinglePlayerWrap> () != null) {
					// Freezing needs hasAbility; inside a gravity-flipping wrap, the followed
					// camera must also report the player as in view.
					if (GetComponent<SinglePlayerWrap> ().hasAbility == true) {
						if (cameraFrozen == false) {
							if (GetComponent<SinglePlayerWrap> ().wrapFlipsGravity == true) {
								if (GetComponent<SinglePlayerWrap> ().theCamera.GetComponent<SPCameraFollowObject> ().inView == true ) {
									cameraFrozen = true;

									//track the successful screen lock
									if (GameControl.control != null) {
										// Counts every successful lock, not only the first.
										GameControl.control.totalScreenLocks ++;
									}

									if (firstLockUnlockTracker == 0) {
										firstLockUnlockTracker = 1;
									}
								}
							} else {
								cameraFrozen = true;

								//track the successful screen lock
								if (GameControl.control != null) {
									GameControl.control.totalScreenLocks ++;
								}

								if (firstLockUnlockTracker == 0) {
									firstLockUnlockTracker = 1;
								}
							}
						}
					}
				}
			} else {
				// Releasing the input unfreezes only a frozen camera, and advances the first
				// lock/unlock tracker from 1 to 2.
				if (GetComponent<SinglePlayerWrap> () != null) {
					if (cameraFrozen == true) {
						if (inNoUnlockCamZone == false) {
							cameraFrozen = false;
							
							if (firstLockUnlockTracker == 1) {
								firstLockUnlockTracker = 2;
							}
						}


					}
				}
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		//check if the player is on the ground
		if (other.gameObject.tag == "Ground") {
			if (other.gameObject.GetComponent<GroundEdgeControl> () != null) {
				// Flags are checked in order fall, winter, none, so fall wins when several are
				// set. Type 3 is the only case that does not refresh footstep sounds.
				if (other.gameObject.GetComponent<GroundEdgeControl> ().fall == false && other.gameObject.GetComponent<GroundEdgeControl> ().winter == false && other.gameObject.GetComponent<GroundEdgeControl> ().none == false) {
					currentGroundType = 0;
					CallCheckGroundTypeStatusOnFootstepSounds ();
				} else if (other.gameObject.GetComponent<GroundEdgeControl> ().fall == true) {
					currentGroundType = 1;
					CallCheckGroundTypeStatusOnFootstepSounds ();
				} else if (other.gameObject.GetComponent<GroundEdgeControl> ().winter == true) {
					currentGroundType = 2;
					CallCheckGroundTypeStatusOnFootstepSounds ();
				} else if (other.gameObject.GetComponent<GroundEdgeControl> ().none == true) {
					currentGroundType = 3;
				}

				if (other.gameObject.GetComponent<GroundEdgeControl> ().growFlowers == true) {
					makeGrowFlowers = true;
				} else {
					makeGrowFlowers = false;
				}
			} else {
				makeGrowFlowers = false;
				currentGroundType = 3;
			}
		} else if (other.gameObject.tag == "UFOTrigger" && GameControl.control.achievements != null) {	//if player found the secret level
			GameControl.control.achievements.UnlockTrophy (Achievement.FoundSecret);
		}

		if (other.gameObject.tag == "NoUnlockCamZone") {
			//if player has jumped or started to fall down
			if ((gravityInverted == false && GetComponent<PlayerPhysics> ().deltaY < 0) ||
				(gravityInverted == true && GetComponent<PlayerPhysics> ().deltaY > 0)) {
				//if the player is in the air
				if (GetComponent<PlayerPhysics> ().grounded == false) {
					inNoUnlockCamZone = true;
				}
			}
		}
	}

	void CallCheckGroundTypeStatusOnFootstepSounds (){
		GetComponent<PlayerSounds> ().CheckGroundTypeStatus ();
	}

	void OnTriggerExit(Collider other) {
		//if player is in heat effect
		if (other.gameObject.tag == "HeatEffect") {
			inHeatEffect = false;
			usingHeatEffectSpeed = false;
		}

		// Matches the platform by object name, not tag; leaving it detaches the player from the
		// platform's transform.
		if (other.gameObject.name == "MovingPlatform") {
			this.gameObject.transform.parent = null;
		}

		if (other.gameObject.tag == "NoUnlockCamZone") {
			inNoUnlockCamZone = false;
		}
	}

	/// <summary>
	/// Runs on every physics step while inside a trigger, so the heat flags stay set until
	/// OnTriggerExit clears them.
	/// </summary>
	void OnTriggerStay(Collider other){
		//if player is in heat effect
		if (other.gameObject.tag == "HeatEffect") {
			inHeatEffect = true;
			usingHeatEffectSpeed = true;
		}

		//unparent the player when standing on ground that is not a moving platform.
		if (other.gameObject.name == "MovingPlatform") {
		} else if (other.gameObject.tag == "Ground") {
			// Ground not named MovingPlatform detaches the player, so standing on normal ground
			// releases any platform parenting.
			this.gameObject.transform.parent = null;
		}
	}
}
