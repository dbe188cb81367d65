/*
 * Runs the player's death-and-respawn cycle: touching a "Death" trigger calls Respawn, which plays
 * the death sound and particles, toggles gravity and arms several timed effects, while checkpoint
 * triggers call TriggerCheckpoint to record where and in what state the player comes back.
 * FixedUpdate then steps every armed effect once per physics tick. These effects are the
 * hidden-body delay before the teleport, the control lock, the screen-glitch ramps, the music
 * pitch dip, the rumble and the slow motion. The methods share state only through this component's
 * fields. Awake and Start must run before the first Respawn, because they cache the components,
 * cameras and child sprites that the later steps dereference.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Kino;

public class PlayerDeathControl:MonoBehaviour {
	/// <summary>
	/// Where the player reappears; Start sets it to the starting position, TriggerCheckpoint
	/// overwrites it, and FixedUpdate moves the player here when the respawn delay ends.
	/// </summary>
	public Vector3 respawnLocation;
	/// <summary>
	/// Captured from SPCamera1 in Start, but only for a single-player character that is not in
	/// split-screen mode.
	/// </summary>
	public Vector3 camRespawnLocation;
	/// <summary>
	/// Positions of the two split cameras at the last recorded checkpoint; FixedUpdate puts both
	/// cameras back here at the end of a respawn.
	/// </summary>
	public Vector3 splitCam01RespawnLocation;
	public Vector3 splitCam02RespawnLocation;
	/// <summary>
	/// Which split view held the player at the last checkpoint. Respawn copies these back to
	/// SinglePlayerWrap, and FixedUpdate checks cam 1 before cam 2 to pick the primary split
	/// camera; if both are false, the primary camera is left unchanged.
	/// </summary>
	public bool respawnInCam1;
	public bool respawnInCam2;
	/// <summary>
	/// Foreground or background side recorded at the checkpoint; written back to
	/// SinglePlayerWrap.inForeground both at death and at the end of the respawn.
	/// </summary>
	public bool inForegroundStatus;
	
	/// <summary>
	/// When true, Start also records the starting camera position or positions as respawn targets.
	/// </summary>
	public bool singlePlayerChar;
	/// <summary>
	/// Both sound prefabs are instantiated at the death position on every Respawn call.
	/// </summary>
	public GameObject theDeathSound;
	public GameObject theDeathSound02;
	/// <summary>
	/// Death particle prefabs: Respawn picks one of four per character, by whether gravity is
	/// inverted and whether PlayerParticles asks for silhouette particles.
	/// </summary>
	public GameObject deathParticle01;
	public GameObject deathParticle01UpsideDown;
	public GameObject char02DeathParticle01;
	public GameObject char02DeathParticle01UpsideDown;
	
	public GameObject deathParticle01Silhouette;
	public GameObject deathParticle01UpsideDownSilhouette;
	public GameObject char02DeathParticle01Silhouette;
	public GameObject char02DeathParticle01UpsideDownSilhouette;
	
	/// <summary>
	/// Respawn particle prefabs, chosen with the same three-way test as the death ones but using
	/// the gravity state after it is restored, and spawned at the respawn point with a fixed
	/// Euler(90, 180, 0) rotation.
	/// </summary>
	public GameObject respawnParticle01;
	public GameObject respawnParticle01UpsideDown;
	public GameObject respawnParticle02;
	public GameObject respawnParticle02UpsideDown;
	public GameObject respawnParticle01Silhouette;
	public GameObject respawnParticle01UpsideDownSilhouette;
	public GameObject respawnParticle02Silhouette;
	public GameObject respawnParticle02UpsideDownSilhouette;
	
	/// <summary>
	/// Components cached from this object or the cameras in Awake, Start, FixedUpdate or the
	/// trigger handlers, and reused instead of being looked up again.
	/// </summary>
	PlayerMovement thePlayerMovement;
	SinglePlayerWrap theSinglePlayerWrap;
	CharacterSwapController theCharSwapController;
	/// <summary>
	/// Set in Awake only when an object named SPCamera1 exists; non-split-screen respawns
	/// dereference it, so that mode relies on the camera being present at Awake.
	/// </summary>
	SPCameraFollowObject theNormalCamFollowObjectScript;
	SPCameraFollowObject theCam01FollowObjectScript;
	SPCameraFollowObject theCam02FollowObjectScript;
	/// <summary>
	/// Assigned together with currentCheckpoint in the trigger handlers; TriggerCheckpoint reads
	/// its forceGravity settings.
	/// </summary>
	Checkpoint theCurrentCheckpointScript;
	PlayerPhysics thePlayerPhysics;
	
	/// <summary>
	/// Gravity direction to restore at the end of a respawn: taken from PlayerMovement in Start,
	/// then recorded or forced by each accepted checkpoint.
	/// </summary>
	public bool theGravityInvertedState;
	
	/// <summary>
	/// Awake caches the split cameras and sibling components before any Start runs, so
	/// FixedUpdate's lazy follow-script lookups can find the split cameras on the first tick.
	/// </summary>
	private void Awake() {
		theSplitCam01 = GameObject.Find("SPSplitCamera1");
		theSplitCam02 = GameObject.Find("SPSplitCamera2");
		
		thePlayerMovement = GetComponent <PlayerMovement>();
		theSinglePlayerWrap = GetComponent <SinglePlayerWrap>();
		
		if(GameObject.Find("SPCamera1") != null) {
			theCamera = GameObject.Find("SPCamera1");
			theNormalCamFollowObjectScript = theCamera.GetComponent <SPCameraFollowObject>();
		}
		
		theCharSwapController = GetComponent <CharacterSwapController>();
		thePlayerPhysics = GetComponent <PlayerPhysics>();
	}
	
	/// <summary>
	/// Captures the initial respawn state so that a death before any checkpoint returns the player
	/// to where the level began.
	/// </summary>
	void Start() {
		respawnLocation = transform.position;
		
		// True means the death-static texture stepping in FixedUpdate is idle.
		playedDeathStatic = true;
		
		staticTimer = staticTimerBase;
		
		// Every countdown starts from its Base value; the effects reset to these same Base values
		// when they finish, so they can run again on the next death.
		timeToStayAtSlowDownMusicTarget = timeToStayAtSlowDownMusicTargetBase;
		
		thePlayerMovement = GetComponent <PlayerMovement>();
		theSinglePlayerWrap = GetComponent <SinglePlayerWrap>();
		
		// Respawning before any checkpoint restores the gravity direction the player started with.
		theGravityInvertedState = thePlayerMovement.gravityInverted;
		
		if(GameObject.Find("SPCamera1") != null) {
			theCamera = GameObject.Find("SPCamera1");
		}
		
		if(singlePlayerChar) {
			if(theSinglePlayerWrap != null) {
				// In split screen both split camera positions are recorded as respawn targets;
				// otherwise only the single camera position is.
				if(theSinglePlayerWrap.SPSplitScreen) {
					splitCam01RespawnLocation = theSinglePlayerWrap.theSplitCam01.transform.position;
					splitCam02RespawnLocation = theSinglePlayerWrap.theSplitCam02.transform.position;
				} else {
					camRespawnLocation = theCamera.transform.position;
				}
			}
		}
		
		if(theSinglePlayerWrap != null) {
			inForegroundStatus = theSinglePlayerWrap.inForeground;
		}
		
		// Records which split view the player starts in, so the first respawn selects the matching
		// primary camera.
		respawnInCam1 = theSinglePlayerWrap.inCam01;
		respawnInCam2 = theSinglePlayerWrap.inCam02;
		
		theCharSwapController = GetComponent <CharacterSwapController>();
		respawnAsChar02 = theCharSwapController.isChar02;
		
		deathRumbleTimer = deathRumbleTimerBase;
		deathTimeChangeTimer = deathTimeChangeTimerBase;
		respawnMoveCamTimer = respawnMoveCamTimerBase;
		
		// The sprite and its four wrap copies must exist as children with exactly these names;
		// they are hidden and shown together during the respawn delay.
		theCharacterSprite = transform.Find("CharacterSprite").gameObject;
		charCopyTop = transform.Find("CharacterCopyTop").gameObject;
		charCopyRight = transform.Find("CharacterCopyRight").gameObject;
		charCopyBottom = transform.Find("CharacterCopyBottom").gameObject;
		charCopyLeft = transform.Find("CharacterCopyLeft").gameObject;
		
		if(GameObject.Find("SPSplitCamera1") != null) {
			theSplitCam01 = GameObject.Find("SPSplitCamera1");
		}
		
		if(GameObject.Find("SPSplitCamera2") != null) {
			theSplitCam02 = GameObject.Find("SPSplitCamera2");
		}
		
		deathNoControlTimer = deathNoControlTimerBase;
		
		timeToStayAtDigitalGlitchTarget = timeToStayAtDigitalGlitchTargetBase;
		timeToStayAtVerticalJumpTarget = timeToStayAtVerticalJumpTargetBase;
		
		// The Watermark object carries NewGamePlusControl, which FixedUpdate uses to decide
		// whether the camera copies also need glitch effects.
		theWatermark = GameObject.Find("Watermark");
	}
	
	/// <summary>
	/// Physics-rate driver for all death effects. Each block below is a small state machine keyed
	/// by a Started flag that Respawn sets, and each block clears its own flag when its effect
	/// finishes.
	/// </summary>
	void FixedUpdate() {
		if(theWatermark != null) {
			// In New Game Plus the scene has cloned camera copies parented under the real cameras;
			// their glitch components are looked up lazily here, because the clones may not exist
			// yet when Start runs.
			if(theWatermark.GetComponent <NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent <NewGamePlusControl>().disableNewGamePlus) {
				// Lookups stop once theSPCamCopy is found, but in split screen it stays null, so
				// the split-copy lookups run on every tick.
				if(!theWatermark.GetComponent <NewGamePlusControl>().disableNewGamePlus && theSPCamCopy == null) {
					if(!theSinglePlayerWrap.SPSplitScreen) {
						if(GameObject.Find("SPCamera1") != null && !theWatermark.GetComponent <NewGamePlusControl>().markedAsSplitScreen && GameObject.Find("SPCamera1").transform.Find("SPCameraCopy(Clone)") != null) {
							theSPCamCopy = GameObject.Find("SPCamera1").transform.Find("SPCameraCopy(Clone)").gameObject;
						}
						
						if(theCamCopyDeathAnalogGlitch == null && !theWatermark.GetComponent <NewGamePlusControl>().markedAsSplitScreen && theCamera.transform.Find("SPCameraCopy(Clone)") != null) {
							theCamCopyDeathAnalogGlitch = theCamera.transform.Find("SPCameraCopy(Clone)").gameObject.GetComponent <NewGamePlusCameraControl>().theDeathAnalogGlitch;
						}
					} else {
						// A horizontal split uses the copies named 3 and 4 under the same two
						// split cameras, while a vertical split uses copies 1 and 2.
						if(!theSinglePlayerWrap.horizontalSplit) {
							if(GameObject.Find("SPSplitCamera1") != null) {
								theSplitCam01Copy = GameObject.Find("SPSplitCamera1").transform.Find("SPSplitCamera1Copy(Clone)").gameObject;
							}
							
							if(GameObject.Find("SPSplitCamera2") != null) {
								theSplitCam02Copy = GameObject.Find("SPSplitCamera2").transform.Find("SPSplitCamera2Copy(Clone)").gameObject;
							}
						} else {
							if(GameObject.Find("SPSplitCamera1") != null) {
								theSplitCam01Copy = GameObject.Find("SPSplitCamera1").transform.Find("SPSplitCamera3Copy(Clone)").gameObject;
							}
							
							if(GameObject.Find("SPSplitCamera2") != null) {
								theSplitCam02Copy = GameObject.Find("SPSplitCamera2").transform.Find("SPSplitCamera4Copy(Clone)").gameObject;
							}
						}
						
						if(theSplitCam01CopyDeathAnalogGlitch == null) {
							theSplitCam01CopyDeathAnalogGlitch = theSplitCam01Copy.GetComponent <NewGamePlusCameraControl>().theDeathAnalogGlitch;
						}
						
						if(theSplitCam02CopyDeathAnalogGlitch == null) {
							theSplitCam02CopyDeathAnalogGlitch = theSplitCam02Copy.GetComponent <NewGamePlusCameraControl>().theDeathAnalogGlitch;
						}
					}
				}
			} else if(SceneManager.GetActiveScene().name == "TrackPlayerZoomOut") {
				if(theSPCamCopy == null) {
					theSPCamCopy = GameObject.Find("SPCamera1").transform.Find("SPCameraCopy(Clone)").gameObject;
				}
				
				if(theCamCopyDeathAnalogGlitch == null) {
					theCamCopyDeathAnalogGlitch = theCamera.transform.Find("SPCameraCopy(Clone)").gameObject.GetComponent <NewGamePlusCameraControl>().theDeathAnalogGlitch;
				}
			}
		}
		
		if(thePlayerPhysics == null) {
			thePlayerPhysics = GetComponent <PlayerPhysics>();
		}
		
		// Follow scripts for the split cameras are fetched once the cameras are known, and are
		// needed when the respawn re-targets them.
		if(theCam01FollowObjectScript == null && theSplitCam01 != null) {
			theCam01FollowObjectScript = theSplitCam01.GetComponent <SPCameraFollowObject>();
		}
		
		if(theCam02FollowObjectScript == null && theSplitCam02 != null) {
			theCam02FollowObjectScript = theSplitCam02.GetComponent <SPCameraFollowObject>();
		}
		
		// Respawn sequence: the body stays hidden while respawnMoveCamTimer counts down, and then
		// a single tick performs the whole teleport and state restore.
		if(respawnMoveCamTimerStart) {
			// Without split screen, the tick on which the timer is at or below zero re-attaches
			// the camera to the player and snaps it to the player's x and y (keeping its z). This
			// happens before the else branch below moves the player to respawnLocation in that
			// same tick.
			if(!theSinglePlayerWrap.SPSplitScreen) {
				if(respawnMoveCamTimer <= 0) {
					theNormalCamFollowObjectScript.followObject = gameObject;
					theSinglePlayerWrap.theCamera.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, theSinglePlayerWrap.theCamera.transform.position.z);
				}
			}
			
			// While waiting, the sprite and all four copies are hidden, and deathNoControlTimer is
			// reset every tick. For example, with respawnMoveCamTimerBase 0.5,
			// deathNoControlTimerBase 0.3 and a fixed step of 0.02, the body is hidden for 25
			// ticks and input comes back about 15 ticks after the teleport.
			if(respawnMoveCamTimer > 0) {
				respawnMoveCamTimer -= Time.fixedDeltaTime;
				theCharacterSprite.GetComponent <Renderer>().enabled = false;
				charCopyTop.GetComponent <Renderer>().enabled = false;
				charCopyRight.GetComponent <Renderer>().enabled = false;
				charCopyBottom.GetComponent <Renderer>().enabled = false;
				charCopyLeft.GetComponent <Renderer>().enabled = false;
				thePlayerMovement.cameraFrozen = false;
				deathNoControlTimer = deathNoControlTimerBase;
				thePlayerMovement.cannotControl = true;
			} else {
				// Before the player reappears, the checkpoint restores its no-wrap zones and
				// collectibles.
				if(currentCheckpoint != null) {
					currentCheckpoint.GetComponent <Checkpoint>().ResetNoWrapZonesAndCollectibles();
				}
				
				theCharacterSprite.GetComponent <Renderer>().enabled = true;
				charCopyTop.GetComponent <Renderer>().enabled = true;
				charCopyRight.GetComponent <Renderer>().enabled = true;
				charCopyBottom.GetComponent <Renderer>().enabled = true;
				charCopyLeft.GetComponent <Renderer>().enabled = true;
				
				// Whenever split camera 1 exists, split camera 2 is expected to exist as well,
				// since both are dereferenced together.
				if(theSplitCam01 != null) {
					theSplitCam01.transform.position = splitCam01RespawnLocation;
					theSplitCam02.transform.position = splitCam02RespawnLocation;
				}
				
				if(theSplitCam01 != null) {
					theCam01FollowObjectScript.followObject = gameObject;
					theCam02FollowObjectScript.followObject = gameObject;
				}
				
				// Chooses which split camera follows and moves to the player, and snaps both to
				// their recorded positions; this same block runs again after the player is moved.
				if(theSplitCam01 != null) {
					if(respawnInCam1) {
						theSinglePlayerWrap.thePrimarySplitCam = theSplitCam01;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().cameraFollowing = true;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().camMovingToPlayer = true;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().cameraFollowing = false;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().camMovingToPlayer = false;
						theSinglePlayerWrap.theSplitCam01.transform.position = splitCam01RespawnLocation;
						theSinglePlayerWrap.theSplitCam02.transform.position = splitCam02RespawnLocation;
					} else if(respawnInCam2) {
						theSinglePlayerWrap.thePrimarySplitCam = theSplitCam02;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().cameraFollowing = false;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().camMovingToPlayer = false;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().cameraFollowing = true;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().camMovingToPlayer = true;
						theSinglePlayerWrap.theSplitCam01.transform.position = splitCam01RespawnLocation;
						theSinglePlayerWrap.theSplitCam02.transform.position = splitCam02RespawnLocation;
					}
				}
				
				// Gravity ends the respawn in the checkpoint's recorded or forced direction,
				// whatever the toggle in Respawn set it to, and SinglePlayerWrap applies it with
				// ForceGravityDown or ForceGravityUp.
				thePlayerMovement.gravityInverted = theGravityInvertedState;
				
				if(!thePlayerMovement.gravityInverted) {
					theSinglePlayerWrap.ForceGravityDown();
				} else {
					theSinglePlayerWrap.ForceGravityUp();
				}
				
				// Every MovingPlatform in the scene is reset, not only those near the checkpoint.
				var missingShaders = FindObjectsOfType(typeof(MovingPlatform)) as MovingPlatform[];
				foreach(MovingPlatform theMovingPlatform in missingShaders) {
					theMovingPlatform.ResetMovingPlatform();
				}
				
				// The collectible trail positions and targets are set to the new position too, so
				// the trails start at the respawn point rather than at the death spot.
				transform.position = respawnLocation;
				GetComponent <PlayerParticles>().collectibleTrail01Target = transform.position;
				GetComponent <PlayerParticles>().collectibleTrail01Pos = transform.position;
				GetComponent <PlayerParticles>().collectibleTrail02Target = transform.position;
				GetComponent <PlayerParticles>().collectibleTrail02Pos = transform.position;
				
				if(theSplitCam01 != null) {
					if(respawnInCam1) {
						theSinglePlayerWrap.thePrimarySplitCam = theSplitCam01;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().cameraFollowing = true;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().camMovingToPlayer = true;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().cameraFollowing = false;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().camMovingToPlayer = false;
						theSinglePlayerWrap.theSplitCam01.transform.position = splitCam01RespawnLocation;
						theSinglePlayerWrap.theSplitCam02.transform.position = splitCam02RespawnLocation;
					} else if(respawnInCam2) {
						theSinglePlayerWrap.thePrimarySplitCam = theSplitCam02;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().cameraFollowing = false;
						theSinglePlayerWrap.theSplitCam01.GetComponent <SPCameraFollowObject>().camMovingToPlayer = false;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().cameraFollowing = true;
						theSinglePlayerWrap.theSplitCam02.GetComponent <SPCameraFollowObject>().camMovingToPlayer = true;
						theSinglePlayerWrap.theSplitCam01.transform.position = splitCam01RespawnLocation;
						theSinglePlayerWrap.theSplitCam02.transform.position = splitCam02RespawnLocation;
					}
				}
				
				// DetermineGravFlipFGBGCharacter runs both before and after the respawn particles,
				// around the foreground and background restore.
				GetComponent <CharacterSwapController>().DetermineGravFlipFGBGCharacter();
				
				// In background/foreground wrap mode, the recorded side is restored, and the light
				// and character copies are then re-placed at the matching distances in the order
				// shown.
				if(theSinglePlayerWrap.backgroundForegroundWrap) {
					theSinglePlayerWrap.inForeground = inForegroundStatus;
					
					theSinglePlayerWrap.ChangeLightCopyDistances();
					theSinglePlayerWrap.CorrectFGBGLightAndCharacterCopyPositions();
					theSinglePlayerWrap.ChangeCharacterCopyDistances();
				}
				
				// Picks the respawn particle by character, restored gravity and silhouette mode;
				// for example, the second character with inverted gravity and silhouettes off gets
				// respawnParticle02UpsideDown.
				if(!theCharSwapController.isChar02) {
					if(!thePlayerMovement.gravityInverted) {
						if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
							Instantiate(respawnParticle01, transform.position, Quaternion.Euler(90, 180, 0));
						} else {
							Instantiate(respawnParticle01Silhouette, transform.position, Quaternion.Euler(90, 180, 0));
						}
					} else {
						if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
							Instantiate(respawnParticle01UpsideDown, transform.position, Quaternion.Euler(90, 180, 0));
						} else {
							Instantiate(respawnParticle01UpsideDownSilhouette, transform.position, Quaternion.Euler(90, 180, 0));
						}
					}
				} else {
					if(!thePlayerMovement.gravityInverted) {
						if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
							Instantiate(respawnParticle02, transform.position, Quaternion.Euler(90, 180, 0));
						} else {
							Instantiate(respawnParticle02Silhouette, transform.position, Quaternion.Euler(90, 180, 0));
						}
					} else {
						if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
							Instantiate(respawnParticle02UpsideDown, transform.position, Quaternion.Euler(90, 180, 0));
						} else {
							Instantiate(respawnParticle02UpsideDownSilhouette, transform.position, Quaternion.Euler(90, 180, 0));
						}
					}
				}
				
				GetComponent <CharacterSwapController>().DetermineGravFlipFGBGCharacter();
				
				// Re-runs the checkpoint record using the player's new position, so the stored
				// state matches the respawn point, provided the checkpoint's gravity condition
				// still accepts the player.
				if(currentCheckpoint != null) {
					TriggerCheckpoint(gameObject);
				}
				
				// Re-arms the timer for the next death and stops the sequence, so this restore
				// block runs exactly once per Respawn call.
				respawnMoveCamTimer = respawnMoveCamTimerBase;
				respawnMoveCamTimerStart = false;
			}
		}
		
		// Once the lock has run out, cannotControl is written false on every tick, not only once.
		if(deathNoControlTimer > 0) {
			deathNoControlTimer -= Time.fixedDeltaTime;
		} else {
			thePlayerMovement.cannotControl = false;
		}
		
		// Steps currentDeathStatic through deathStaticTextures, one index every staticTimerBase
		// seconds, and stops at the last index. For example, with 4 textures it goes 0 to 3, and i
		// is not reset here. The array must not be empty whenever playedDeathStatic is false.
		if(!playedDeathStatic) {
			if(i < deathStaticTextures.Length - 1) {
				if(staticTimer > 0) {
					staticTimer -= Time.fixedDeltaTime;
				} else {
					i++;
					staticTimer = staticTimerBase;
				}
			} else {
				playedDeathStatic = true;
			}
			
			currentDeathStatic = deathStaticTextures[i];
		}
		
		// Keeps doingDeathRumble true for deathRumbleTimerBase seconds after a death, then clears
		// it; other code can read the flag and the intensity fields.
		if(doingDeathRumble) {
			if(deathRumbleTimer > 0) {
				deathRumbleTimer -= Time.fixedDeltaTime;
			} else {
				deathRumbleTimer = deathRumbleTimerBase;
				doingDeathRumble = false;
			}
		}
		
		// Holds Time.timeScale at deathTimeScale for the timer, then restores 1.0. Because
		// FixedUpdate itself slows with timeScale, the timer counts game time: a base of 0.2 at
		// scale 0.5 lasts about 0.4 real seconds.
		if(changeTimeScale) {
			if(deathTimeChangeTimer > 0) {
				deathTimeChangeTimer -= Time.fixedDeltaTime;
				Time.timeScale = deathTimeScale;
			} else {
				deathTimeChangeTimer = deathTimeChangeTimerBase;
				Time.timeScale = 1.0f;
				changeTimeScale = false;
			}
		}
		
		// The glitch and music effects run only when at least one camera reference is set.
		if(theCamera != null || theSplitCam01 != null || theSplitCam02 != null) {
			if(slowDownMusicStarted) {
				// The current track is the first match in this list. FSF_Summer is taken whenever
				// it exists, while each later name is taken only if its AudioSource volume is not
				// zero; if none matches, the dip runs on the night track alone.
				if(theCurrentMusic == null) {
					if(GameObject.Find("FSF_Summer") != null) {
						theCurrentMusic = GameObject.Find("FSF_Summer");
					} else if(GameObject.Find("FSF_Fall_WIP") != null && GameObject.Find("FSF_Fall_WIP").GetComponent <AudioSource>().volume != 0) {
						theCurrentMusic = GameObject.Find("FSF_Fall_WIP");
					} else if(GameObject.Find("FSF_Winter_WIP") != null && GameObject.Find("FSF_Winter_WIP").GetComponent <AudioSource>().volume != 0) {
						theCurrentMusic = GameObject.Find("FSF_Winter_WIP");
					} else if(GameObject.Find("FSF_Spring") != null && GameObject.Find("FSF_Spring").GetComponent <AudioSource>().volume != 0) {
						theCurrentMusic = GameObject.Find("FSF_Spring");
					} else if(GameObject.Find("FSF_Spring_Delay01") != null && GameObject.Find("FSF_Spring_Delay01").GetComponent <AudioSource>().volume != 0) {
						theCurrentMusic = GameObject.Find("FSF_Spring_Delay01");
					} else if(GameObject.Find("FSF_Fall_Nu_Experiment_1") != null && GameObject.Find("FSF_Fall_Nu_Experiment_1").GetComponent <AudioSource>().volume != 0) {
						theCurrentMusic = GameObject.Find("FSF_Fall_Nu_Experiment_1");
					}
				}
				
				if(theSummerNightMusic == null) {
					if(GameObject.Find("FSF_Summer_Night") != null) {
						theSummerNightMusic = GameObject.Find("FSF_Summer_Night");
					} else if(GameObject.Find("FSF_Summer_Night_No_Volume") != null) {
						theSummerNightMusic = GameObject.Find("FSF_Summer_Night_No_Volume");
					}
				}
				
				// Pitch dip: pitch falls by slowDownMusicChangeSpeed per second to
				// slowDownMusicTarget, holds there, then rises back to 1.0. For example, with
				// speed 2, target 0.5 and a fixed step of 0.02, it falls 0.04 per tick and reaches
				// the clamp on about the 14th tick.
				if(!slowDownMusicGoUp) {
					if(theCurrentMusic != null) {
						if(theCurrentMusic.GetComponent <AudioSource>().pitch > slowDownMusicTarget) {
							theCurrentMusic.GetComponent <AudioSource>().pitch -= slowDownMusicChangeSpeed * Time.fixedDeltaTime;
						} else {
							theCurrentMusic.GetComponent <AudioSource>().pitch = slowDownMusicTarget;
							if(timeToStayAtSlowDownMusicTarget > 0) {
								timeToStayAtSlowDownMusicTarget -= Time.fixedDeltaTime;
							} else {
								slowDownMusicGoUp = true;
							}
						}
					}
					
					// The night track follows the same ramp, but it drives the hold timer and the
					// end of the dip only when no current track was found, so the current track
					// sets the timing when both exist.
					if(theSummerNightMusic != null) {
						if(theSummerNightMusic.GetComponent <AudioSource>().pitch > slowDownMusicTarget) {
							theSummerNightMusic.GetComponent <AudioSource>().pitch -= slowDownMusicChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSummerNightMusic.GetComponent <AudioSource>().pitch = slowDownMusicTarget;
							if(theCurrentMusic == null) {
								if(timeToStayAtSlowDownMusicTarget > 0) {
									timeToStayAtSlowDownMusicTarget -= Time.fixedDeltaTime;
								} else {
									slowDownMusicGoUp = true;
								}
							}
						}
					}
				} else {
					if(theCurrentMusic != null) {
						if(theCurrentMusic.GetComponent <AudioSource>().pitch < 1.0f) {
							theCurrentMusic.GetComponent <AudioSource>().pitch += slowDownMusicChangeSpeed * Time.fixedDeltaTime;
						} else {
							theCurrentMusic.GetComponent <AudioSource>().pitch = 1.0f;
							timeToStayAtSlowDownMusicTarget = timeToStayAtSlowDownMusicTargetBase;
							slowDownMusicGoUp = false;
							slowDownMusicStarted = false;
						}
					}
					
					if(theSummerNightMusic != null) {
						if(theSummerNightMusic.GetComponent <AudioSource>().pitch < 1.0f) {
							theSummerNightMusic.GetComponent <AudioSource>().pitch += slowDownMusicChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSummerNightMusic.GetComponent <AudioSource>().pitch = 1.0f;
							
							if(theCurrentMusic == null) {
								timeToStayAtSlowDownMusicTarget = timeToStayAtSlowDownMusicTargetBase;
								slowDownMusicGoUp = false;
								slowDownMusicStarted = false;
							}
						}
					}
				}
			}
			
			// Digital glitch: enables DigitalGlitch on the camera, raises its intensity to
			// digitalGlitchTarget, holds for timeToStayAtDigitalGlitchTarget, lowers it to 0, and
			// then clears digitalGlitchStarted.
			if(digitalGlitchStarted) {
				if(!theSinglePlayerWrap.SPSplitScreen) {
					theCamera.GetComponent <DigitalGlitch>().enabled = true;
					
					if(theWatermark != null) {
						// Because && binds tighter than ||, this reads as (New Game Plus and not
						// disabled) or the TrackPlayerZoomOut scene.
						if(theWatermark.GetComponent <NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent <NewGamePlusControl>().disableNewGamePlus || SceneManager.GetActiveScene().name == "TrackPlayerZoomOut") {
							if(!theWatermark.GetComponent <NewGamePlusControl>().markedAsSplitScreen) {
								// The copy's ramp direction is decided by the main camera's
								// intensity, not its own, so the copy moves in step with the main
								// camera and clamps when the main camera does.
								if(!digitalGlitchGoDown) {
									if(theCamera.GetComponent <DigitalGlitch>().intensity < digitalGlitchTarget) {
										theSPCamCopy.GetComponent <DigitalGlitch>().intensity += digitalGlitchChangeSpeed * Time.fixedDeltaTime;
									} else {
										theSPCamCopy.GetComponent <DigitalGlitch>().intensity = digitalGlitchTarget;
									}
								} else {
									if(theCamera.GetComponent <DigitalGlitch>().intensity > 0) {
										theSPCamCopy.GetComponent <DigitalGlitch>().intensity -= digitalGlitchChangeSpeed * Time.fixedDeltaTime;
									} else {
										theSPCamCopy.GetComponent <DigitalGlitch>().intensity = 0;
									}
								}
							}
						}
					}
					
					if(!digitalGlitchGoDown) {
						if(theCamera.GetComponent <DigitalGlitch>().intensity < digitalGlitchTarget) {
							theCamera.GetComponent <DigitalGlitch>().intensity += digitalGlitchChangeSpeed * Time.fixedDeltaTime;
						} else {
							theCamera.GetComponent <DigitalGlitch>().intensity = digitalGlitchTarget;
							if(timeToStayAtDigitalGlitchTarget > 0) {
								timeToStayAtDigitalGlitchTarget -= Time.fixedDeltaTime;
							} else {
								digitalGlitchGoDown = true;
							}
						}
					} else {
						// The hold timer is refilled as soon as the ramp turns down, ready for the
						// next death.
						timeToStayAtDigitalGlitchTarget = timeToStayAtDigitalGlitchTargetBase;
						if(theCamera.GetComponent <DigitalGlitch>().intensity > 0) {
							theCamera.GetComponent <DigitalGlitch>().intensity -= digitalGlitchChangeSpeed * Time.fixedDeltaTime;
						} else {
							theCamera.GetComponent <DigitalGlitch>().intensity = 0;
							digitalGlitchGoDown = false;
							digitalGlitchStarted = false;
						}
					}
				} else {
					// In split-screen New Game Plus, both copy cameras are enabled and ramped,
					// again keyed off their own split camera's intensity; unlike the single-camera
					// copy, they are disabled when they reach 0.
					if(theWatermark != null && theWatermark.GetComponent <NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent <NewGamePlusControl>().disableNewGamePlus) {
						theSplitCam01Copy.GetComponent <DigitalGlitch>().enabled = true;
						theSplitCam02Copy.GetComponent <DigitalGlitch>().enabled = true;
						
						if(!digitalGlitchGoDown) {
							if(theSplitCam01.GetComponent <DigitalGlitch>().intensity < digitalGlitchTarget) {
								theSplitCam01Copy.GetComponent <DigitalGlitch>().intensity += digitalGlitchChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam01Copy.GetComponent <DigitalGlitch>().intensity = digitalGlitchTarget;
							}
							
							if(theSplitCam02.GetComponent <DigitalGlitch>().intensity < digitalGlitchTarget) {
								theSplitCam02Copy.GetComponent <DigitalGlitch>().intensity += digitalGlitchChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam02Copy.GetComponent <DigitalGlitch>().intensity = digitalGlitchTarget;
							}
						} else {
							if(theSplitCam01.GetComponent <DigitalGlitch>().intensity > 0) {
								theSplitCam01Copy.GetComponent <DigitalGlitch>().intensity -= digitalGlitchChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam01Copy.GetComponent <DigitalGlitch>().intensity = 0;
								theSplitCam01Copy.GetComponent <DigitalGlitch>().enabled = false;
							}
							
							if(theSplitCam02.GetComponent <DigitalGlitch>().intensity > 0) {
								theSplitCam02Copy.GetComponent <DigitalGlitch>().intensity -= digitalGlitchChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam02Copy.GetComponent <DigitalGlitch>().intensity = 0;
								theSplitCam02Copy.GetComponent <DigitalGlitch>().enabled = false;
							}
						}
					}
					
					theSplitCam01.GetComponent <DigitalGlitch>().enabled = true;
					theSplitCam02.GetComponent <DigitalGlitch>().enabled = true;
					
					// Both split cameras ramp up, but only camera 1's branch can flip
					// digitalGlitchGoDown. Camera 2's branch decrements the same hold timer, so
					// with both at target the hold drains two steps per tick; a 0.2 hold at 0.02
					// per step ends after about 5 ticks.
					if(!digitalGlitchGoDown) {
						if(theSplitCam01.GetComponent <DigitalGlitch>().intensity < digitalGlitchTarget) {
							theSplitCam01.GetComponent <DigitalGlitch>().intensity += digitalGlitchChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam01.GetComponent <DigitalGlitch>().intensity = digitalGlitchTarget;
							if(timeToStayAtDigitalGlitchTarget > 0) {
								timeToStayAtDigitalGlitchTarget -= Time.fixedDeltaTime;
							} else {
								digitalGlitchGoDown = true;
							}
						}
						
						if(theSplitCam02.GetComponent <DigitalGlitch>().intensity < digitalGlitchTarget) {
							theSplitCam02.GetComponent <DigitalGlitch>().intensity += digitalGlitchChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam02.GetComponent <DigitalGlitch>().intensity = digitalGlitchTarget;
							if(timeToStayAtDigitalGlitchTarget > 0) {
								timeToStayAtDigitalGlitchTarget -= Time.fixedDeltaTime;
							}
						}
					} else {
						// Camera 1 reaching 0 ends the effect and disables both cameras' glitch;
						// camera 2 is clamped to 0 by its own branch.
						timeToStayAtDigitalGlitchTarget = timeToStayAtDigitalGlitchTargetBase;
						if(theSplitCam01.GetComponent <DigitalGlitch>().intensity > 0) {
							theSplitCam01.GetComponent <DigitalGlitch>().intensity -= digitalGlitchChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam01.GetComponent <DigitalGlitch>().intensity = 0;
							theSplitCam01.GetComponent <DigitalGlitch>().enabled = false;
							theSplitCam02.GetComponent <DigitalGlitch>().enabled = false;
							digitalGlitchGoDown = false;
							digitalGlitchStarted = false;
						}
						
						if(theSplitCam02.GetComponent <DigitalGlitch>().intensity > 0) {
							theSplitCam02.GetComponent <DigitalGlitch>().intensity -= digitalGlitchChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam02.GetComponent <DigitalGlitch>().intensity = 0;
						}
					}
				}
			} else {
				// With no glitch running, the single camera's DigitalGlitch is kept disabled every
				// tick.
				if(!theSinglePlayerWrap.SPSplitScreen) {
					theCamera.GetComponent <DigitalGlitch>().enabled = false;
				}
			}
			
			// Vertical jump: ramps colorDrift on the camera's death AnalogGlitch up to
			// verticalJumpTarget, holds, ramps it back to 0 and disables it. scanLineJitter is
			// forced to 0 each tick, so only colorDrift changes.
			if(verticalJumpStarted) {
				if(!theSinglePlayerWrap.SPSplitScreen) {
					theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = true;
					theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.scanLineJitter = 0f;
					
					if(theWatermark != null) {
						// As with the digital glitch, the copy's direction is keyed off the main
						// camera's colorDrift; the copy is disabled once the main camera reaches
						// 0.
						if(theWatermark.GetComponent <NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent <NewGamePlusControl>().disableNewGamePlus) {
							if(!theWatermark.GetComponent <NewGamePlusControl>().markedAsSplitScreen) {
								theCamCopyDeathAnalogGlitch.enabled = true;
								if(!verticalJumpGoDown) {
									if(theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift < verticalJumpTarget) {
										theCamCopyDeathAnalogGlitch.enabled = true;
										theCamCopyDeathAnalogGlitch.colorDrift += verticalJumpChangeSpeed * Time.fixedDeltaTime;
									} else {
										theCamCopyDeathAnalogGlitch.colorDrift = verticalJumpTarget;
									}
								} else {
									if(theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift > 0) {
										theCamCopyDeathAnalogGlitch.colorDrift -= verticalJumpChangeSpeed * Time.fixedDeltaTime;
									} else {
										theCamCopyDeathAnalogGlitch.colorDrift = 0;
										theCamCopyDeathAnalogGlitch.enabled = false;
									}
								}
							}
						} else if(SceneManager.GetActiveScene().name == "TrackPlayerZoomOut") {
							theCamCopyDeathAnalogGlitch.enabled = true;
							
							if(!verticalJumpGoDown) {
								if(theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift < verticalJumpTarget) {
									theCamCopyDeathAnalogGlitch.enabled = true;
									theCamCopyDeathAnalogGlitch.colorDrift += verticalJumpChangeSpeed * Time.fixedDeltaTime;
								} else {
									theCamCopyDeathAnalogGlitch.colorDrift = verticalJumpTarget;
								}
							} else {
								if(theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift > 0) {
									theCamCopyDeathAnalogGlitch.colorDrift -= verticalJumpChangeSpeed * Time.fixedDeltaTime;
								} else {
									theCamCopyDeathAnalogGlitch.colorDrift = 0;
									theCamCopyDeathAnalogGlitch.enabled = false;
								}
							}
						}
					}
					
					if(!verticalJumpGoDown) {
						if(theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift < verticalJumpTarget) {
							theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = true;
							theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift += verticalJumpChangeSpeed * Time.fixedDeltaTime;
						} else {
							theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = verticalJumpTarget;
							if(timeToStayAtVerticalJumpTarget > 0) {
								timeToStayAtVerticalJumpTarget -= Time.fixedDeltaTime;
							} else {
								verticalJumpGoDown = true;
							}
						}
					} else {
						// The hold timer is refilled at the start of the down ramp, and
						// verticalJumpStarted clears only when colorDrift reaches 0.
						timeToStayAtVerticalJumpTarget = timeToStayAtVerticalJumpTargetBase;
						if(theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift > 0) {
							theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift -= verticalJumpChangeSpeed * Time.fixedDeltaTime;
						} else {
							theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = 0;
							theCamera.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = false;
							verticalJumpGoDown = false;
							verticalJumpStarted = false;
						}
					}
				} else {
					// In split screen, camera 1's colorDrift drives the hold and the finish. When
					// it reaches 0, camera 2 is also zeroed and disabled, and since both were just
					// set to 0 the check that follows passes and ends the effect.
					if(!verticalJumpGoDown) {
						if(theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift < verticalJumpTarget) {
							theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = true;
							theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift += verticalJumpChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = verticalJumpTarget;
							if(timeToStayAtVerticalJumpTarget > 0) {
								timeToStayAtVerticalJumpTarget -= Time.fixedDeltaTime;
							} else {
								verticalJumpGoDown = true;
							}
						}
					} else {
						timeToStayAtVerticalJumpTarget = timeToStayAtVerticalJumpTargetBase;
						if(theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift > 0) {
							theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift -= verticalJumpChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = 0;
							theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = false;
							
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = 0;
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = false;

							if(theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift == 0 && theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift == 0) {
								verticalJumpGoDown = false;
								verticalJumpStarted = false;

								theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = 0;
								theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = false;
							}
						}
					}
					
					// Camera 2 ramps up only while the effect is active and not descending;
					// otherwise it decays on its own to 0 and is disabled.
					if(!verticalJumpGoDown && verticalJumpStarted) {
						if(theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift < verticalJumpTarget) {
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = true;
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift += verticalJumpChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = verticalJumpTarget;
						}
					} else 	{
						if(theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift > 0) {
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift -= verticalJumpChangeSpeed * Time.fixedDeltaTime;
						} else {
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift = 0;
							theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.enabled = false;
						}
					}
					
					// The split copy cameras follow their split camera's colorDrift direction. The
					// camera 2 copy's down ramp checks its own value, while the camera 1 copy
					// checks camera 1's value.
					if(theWatermark != null && theWatermark.GetComponent <NewGamePlusControl>().isNewGamePlus && !theWatermark.GetComponent <NewGamePlusControl>().disableNewGamePlus) {
						if(!verticalJumpGoDown) {
							if(theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift < verticalJumpTarget) {
								theSplitCam01CopyDeathAnalogGlitch.enabled = true;
								theSplitCam01CopyDeathAnalogGlitch.colorDrift += verticalJumpChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam01CopyDeathAnalogGlitch.colorDrift = verticalJumpTarget;
							}
						} else {
							if(theSplitCam01.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift > 0) {
								theSplitCam01CopyDeathAnalogGlitch.colorDrift -= verticalJumpChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam01CopyDeathAnalogGlitch.enabled = false;
								theSplitCam01CopyDeathAnalogGlitch.colorDrift = 0;
							}
						}
						
						if(!verticalJumpGoDown) {
							if(theSplitCam02.GetComponent <SPCameraFollowObject>().theDeathAnalogGlitch.colorDrift < verticalJumpTarget) {
								theSplitCam02CopyDeathAnalogGlitch.enabled = true;
								theSplitCam02CopyDeathAnalogGlitch.colorDrift += verticalJumpChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam02CopyDeathAnalogGlitch.colorDrift = verticalJumpTarget;
							}
						} else {
							if(theSplitCam02CopyDeathAnalogGlitch.colorDrift > 0) {
								theSplitCam02CopyDeathAnalogGlitch.colorDrift -= verticalJumpChangeSpeed * Time.fixedDeltaTime;
							} else {
								theSplitCam02CopyDeathAnalogGlitch.enabled = false;
								theSplitCam02CopyDeathAnalogGlitch.colorDrift = 0;
							}
						}
					}
				}
			} else {
				// When no vertical jump is running, the split copies' analog glitch is disabled
				// every tick; their AnalogGlitch references come from the New Game Plus lookup
				// above.
				if(theSplitCam01Copy != null) {
					theSplitCam01CopyDeathAnalogGlitch.enabled = false;
				}
				
				if(theSplitCam02Copy != null) {
					theSplitCam02CopyDeathAnalogGlitch.enabled = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Waits 0.1 s and then for the end of a frame, then copies the whole screen into a new texture
	/// and shows it on a prefab. The prefab is placed at z -101 in front of SPCamera1 and parented
	/// to it, so it moves with the camera. SPCamera1 must exist.
	/// </summary>
	public IEnumerator TakeSnapshot() {
		// WaitForEndOfFrame is needed so that ReadPixels reads the fully rendered frame; the 0.1 s
		// wait before it lets the death effects appear in the captured image.
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForEndOfFrame();
		// A Texture2D made with new is not released by garbage collection, so only the latest
		// snapshot is kept and the previous one is destroyed here.
		if(lastSnapshotTexture != null) {
			Destroy(lastSnapshotTexture);
		}
		// The RGB24 texture is the full screen size and is created with mipmaps (the last
		// argument).
		Texture2D texture = new Texture2D(UnityEngine.Screen.width, UnityEngine.Screen.height, TextureFormat.RGB24, true);
		texture.ReadPixels(new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), 0, 0);
		texture.Apply ();
		lastSnapshotTexture = texture;
		GameObject theCamera = GameObject.Find("SPCamera1");
		GameObject instanceOfPrefab = Instantiate(deathScreenshotFade, new Vector3(theCamera.transform.position.x, theCamera.transform.position.y, -101), Quaternion.Euler(90, 180, 0)) as GameObject;
		instanceOfPrefab.transform.parent = theCamera.transform;
		instanceOfPrefab.GetComponent <Renderer>().material.mainTexture = texture;
		instanceOfPrefab.GetComponent <Renderer>().material.shader = screenshotShader;
		instanceScreenshot = instanceOfPrefab;
	}
	
	private void OnDestroy() {
		// Frees the last snapshot texture when this component is destroyed, since nothing else
		// owns it.
		if(lastSnapshotTexture != null) {
			Destroy(lastSnapshotTexture);
		}
	}
	
	/// <summary>
	/// Handles a death immediately: plays feedback, arms every timed effect in FixedUpdate and
	/// freezes motion. The actual teleport and state restore happen later, when respawnMoveCamTimer
	/// runs out in FixedUpdate.
	/// </summary>
	public void Respawn() {
		Instantiate (theDeathSound, transform.position, Quaternion.identity);
		Instantiate (theDeathSound02, transform.position, Quaternion.identity);
		digitalGlitchStarted = true;
		verticalJumpStarted = true;
		slowDownMusicStarted = true;
		
		// Resets every TeleportCamera in the scene to its saved delay and un-teleported state, so
		// teleports triggered before the death can fire again.
		var playerParticles = FindObjectsOfType(typeof(TeleportCamera)) as TeleportCamera[];
	    foreach(TeleportCamera thePlayerParticle in playerParticles) {
	    	thePlayerParticle.delayStarted = false;
	    	thePlayerParticle.delay = thePlayerParticle.delaySaved;
	    	thePlayerParticle.teleported = false;
		}
		
		// Looks up the children here if Respawn is called before Start has cached them.
		if(theCharacterSprite == null) {
			theCharacterSprite = transform.Find("CharacterSprite").gameObject;
			charCopyTop = transform.Find("CharacterCopyTop").gameObject;
			charCopyRight = transform.Find("CharacterCopyRight").gameObject;
			charCopyBottom = transform.Find("CharacterCopyBottom").gameObject;
			charCopyLeft = transform.Find("CharacterCopyLeft").gameObject;
		}
		
		// Outside split screen, the camera stops following so it stays at the death spot until
		// FixedUpdate re-attaches it; in both modes the respawn countdown starts.
		if(!theSinglePlayerWrap.SPSplitScreen) {
			theNormalCamFollowObjectScript.followObject = null;
			respawnMoveCamTimerStart = true;
		} else {
			respawnMoveCamTimerStart = true;
		}
		
		doingDeathRumble = true;
		changeTimeScale = true;
		
		if(!theCharSwapController.isChar02) {
			if(!thePlayerMovement.gravityInverted) {
				if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
					Instantiate(deathParticle01, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				} else {
					Instantiate(deathParticle01Silhouette, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				}
			} else {
				if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
					Instantiate(deathParticle01UpsideDown, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				} else {
					Instantiate(deathParticle01UpsideDownSilhouette, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				}
			}
		} else {
			if(!thePlayerMovement.gravityInverted) {
				if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
					Instantiate(char02DeathParticle01, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				} else {
					Instantiate(char02DeathParticle01Silhouette, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				}
			} else {
				if(!GetComponent <PlayerParticles>().playSilhouetteParticles) {
					Instantiate(char02DeathParticle01UpsideDown, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				} else {
					Instantiate(char02DeathParticle01UpsideDownSilhouette, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
				}
			}
		}
		
		// In plain wrap mode (no gravity-flip wrap, no foreground/background wrap and no split
		// screen), the active character is swapped back to whichever one was active when the
		// checkpoint was recorded; a swap happens only if they differ.
		if(!GetComponent <SinglePlayerWrap>().wrapFlipsGravity && !GetComponent <SinglePlayerWrap>().backgroundForegroundWrap && !GetComponent <SinglePlayerWrap>().SPSplitScreen) {
			if(!GetComponent <CharacterSwapController>().isChar02) {
				if(normalWrapAtCheckpointIsChar02) {
					GetComponent <CharacterSwapController>().SwapCharacters();
				}
			} else {
				if(GetComponent <CharacterSwapController>().isChar02 && !normalWrapAtCheckpointIsChar02) {
					GetComponent <CharacterSwapController>().SwapCharacters();
				}
			}
		}
		
		if(theSinglePlayerWrap != null) {
			theSinglePlayerWrap.inForeground = inForegroundStatus;
		}
		
		// Zeroes movement and marks the player as stopped and touching the ceiling, so no momentum
		// carries over from the death.
		thePlayerPhysics.deltaX = 0f;
		thePlayerPhysics.deltaY = 0f;
		
		thePlayerPhysics.movementStopped = true;
		thePlayerPhysics.hitCeiling = true;
		
		// Restores which split view contains the player, on each split camera's follow script and
		// on SinglePlayerWrap, before the cameras are re-targeted.
		if(theSinglePlayerWrap.theSplitCam01 != null) {
			theCam01FollowObjectScript.inCam = respawnInCam1;
		}
		
		if(theSinglePlayerWrap.theSplitCam02 != null) {
			theCam02FollowObjectScript.inCam = respawnInCam2;
		}
		
		theSinglePlayerWrap.inCam01 = respawnInCam1;
		theSinglePlayerWrap.inCam02 = respawnInCam2;
		
		// The checkpoint resets its move triggers and moving objects at the moment of death, while
		// its zones and collectibles are reset later, at the respawn.
		if(currentCheckpoint != null) {
			currentCheckpoint.GetComponent <Checkpoint>().ResetMoveTriggersAndMovingObjects();
		}
		
		// Toggles gravity and swaps the gravity-linked particle emission. For example, inverted
		// true becomes false, group 1 gets emissionParticleToToggleWithGrav01 and group 2 gets 0.
		// Only group 1 is null-checked, so group 2 must be set whenever group 1 is; the final
		// direction is overwritten from theGravityInvertedState at the end of the respawn.
		if(GetComponent <PlayerMovement>().gravityInverted) {
			GetComponent <PlayerMovement>().gravityInverted = false;
			
			if(theSinglePlayerWrap.particleToToggleWithGrav01 != null) {
				// If group 1 has children, the rates are set on each child's ParticleSystem;
				// otherwise they are set on the two group objects themselves.
				if(theSinglePlayerWrap.particleToToggleWithGrav01.transform.childCount > 0) {
					foreach(Transform child in theSinglePlayerWrap.particleToToggleWithGrav01.transform) {
						child.GetComponent <ParticleSystem>().emissionRate = theSinglePlayerWrap.emissionParticleToToggleWithGrav01;
					}
					
					foreach(Transform child in theSinglePlayerWrap.particleToToggleWithGrav02.transform) {
						child.GetComponent <ParticleSystem>().emissionRate = 0;
					}
				} else {
					theSinglePlayerWrap.particleToToggleWithGrav01.GetComponent <ParticleSystem>().emissionRate = theSinglePlayerWrap.emissionParticleToToggleWithGrav01;
					theSinglePlayerWrap.particleToToggleWithGrav02.GetComponent <ParticleSystem>().emissionRate = 0;
				}
			}
		} else {
			GetComponent <PlayerMovement>().gravityInverted = true;
			
			if(theSinglePlayerWrap.particleToToggleWithGrav01 != null) {
				if(theSinglePlayerWrap.particleToToggleWithGrav01.transform.childCount > 0) {
					foreach(Transform child in theSinglePlayerWrap.particleToToggleWithGrav02.transform) {
						child.GetComponent <ParticleSystem>().emissionRate = theSinglePlayerWrap.emissionParticleToToggleWithGrav02;
					}
					
					foreach(Transform child in theSinglePlayerWrap.particleToToggleWithGrav01.transform) {
						child.GetComponent <ParticleSystem>().emissionRate = 0;
					}
				} else {
					theSinglePlayerWrap.particleToToggleWithGrav02.GetComponent <ParticleSystem>().emissionRate = theSinglePlayerWrap.emissionParticleToToggleWithGrav02;
					theSinglePlayerWrap.particleToToggleWithGrav01.GetComponent <ParticleSystem>().emissionRate = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Records the respawn state from theRespawnLocationObject, which is either the player itself
	/// or a checkpoint's RespawnPos child. currentCheckpoint and theCurrentCheckpointScript must
	/// already be set.
	/// </summary>
	void TriggerCheckpoint(GameObject theRespawnLocationObject) {
		// Accepts the checkpoint if it has no gravity restriction, or if gravToTriggerOn is 0 and
		// gravity is upright, or if it is 1 and gravity is inverted. For example, gravToTriggerOn
		// 1 with upright gravity records nothing.
		if(!currentCheckpoint.GetComponent <Checkpoint>().onlyTriggerOnCertainGrav || (currentCheckpoint.GetComponent <Checkpoint>().onlyTriggerOnCertainGrav && currentCheckpoint.GetComponent <Checkpoint>().gravToTriggerOn == 0 && !thePlayerMovement.gravityInverted ||  currentCheckpoint.GetComponent <Checkpoint>().onlyTriggerOnCertainGrav && currentCheckpoint.GetComponent <Checkpoint>().gravToTriggerOn == 1 && thePlayerMovement.gravityInverted)) {
			respawnLocation = theRespawnLocationObject.transform.position;
			
			// In plain wrap mode, the active character is remembered so that Respawn can swap back
			// to it.
			if(!GetComponent <SinglePlayerWrap>().wrapFlipsGravity && !GetComponent <SinglePlayerWrap>().backgroundForegroundWrap && !GetComponent <SinglePlayerWrap>().SPSplitScreen) {
				if(!GetComponent <CharacterSwapController>().isChar02) {
					normalWrapAtCheckpointIsChar02 = false;
				} else {
					normalWrapAtCheckpointIsChar02 = true;
				}
			}
			
			if(theSplitCam01 != null) {
				splitCam01RespawnLocation = theSplitCam01.transform.position;
				splitCam02RespawnLocation = theSplitCam02.transform.position;
			}
			
			inForegroundStatus = theSinglePlayerWrap.inForeground;
			
			// A checkpoint with forceGravity overrides the player's current gravity:
			// forceGravDirection 0 means upright, and any other value means inverted.
			if(!theCurrentCheckpointScript.forceGravity) {
				theGravityInvertedState = thePlayerMovement.gravityInverted;
			} else {
				if(theCurrentCheckpointScript.forceGravDirection == 0) {
					theGravityInvertedState = false;
				} else {
					theGravityInvertedState = true;
				}
			}
			
			// Split-view membership is recorded only when split camera 1 exists, so in other modes
			// the values from Start remain.
			if(theSplitCam01 != null) {
				respawnInCam1 = theSinglePlayerWrap.inCam01;
				respawnInCam2 = theSinglePlayerWrap.inCam02;
			}
			
			respawnAsChar02 = theCharSwapController.isChar02;
		}
	}
	
	/// <summary>
	/// Removes the SECTR_NeighborLoader and SECTR_Member components from the checkpoint if they are
	/// present; missing ones are skipped.
	/// </summary>
	void RemoveNeighborLoaderFromCheckpoint(GameObject theCheckpoint) {
		if(theCheckpoint.GetComponent <SECTR_NeighborLoader>() != null) {
			Destroy(theCheckpoint.GetComponent <SECTR_NeighborLoader>());
		}
		
		if(theCheckpoint.GetComponent <SECTR_Member>() != null) {
			Destroy(theCheckpoint.GetComponent <SECTR_Member>());
		}
	}
	
	/// <summary>
	/// Adds SECTR_Member (with ExtraBounds 100) and SECTR_NeighborLoader only if each is absent, so
	/// repeated calls do not create duplicates.
	/// </summary>
	void AddNeighborLoaderToCheckpoint(GameObject theCheckpoint) {
		if(theCheckpoint.GetComponent <SECTR_Member>() == null) {
			SECTR_Member addNeighborLoaderComponent = theCheckpoint.AddComponent <SECTR_Member>();
			addNeighborLoaderComponent.ExtraBounds = 100;
		}
		
		if(theCheckpoint.GetComponent <SECTR_NeighborLoader>() == null) {
			theCheckpoint.AddComponent <SECTR_NeighborLoader>();
		}
	}
	
	void OnTriggerEnter(Collider other) {
		// Death triggers cause a respawn only while this object is tagged "Player".
		if(other.gameObject.tag == "Death" && gameObject.tag == "Player") {
			Respawn();
		}
		
		if(other.gameObject.tag == "Checkpoint") {
			// A checkpoint marked onlyTriggerOnGround is ignored while the player is airborne.
			// Otherwise it becomes the current checkpoint, and its RespawnPos child is used as the
			// respawn point when useChildForRespawnPos is set, or else the player's own position.
			if(other.gameObject.GetComponent <Checkpoint>().onlyTriggerOnGround) {
				if(thePlayerPhysics.grounded) {
					currentCheckpoint = other.gameObject;
					theCurrentCheckpointScript = currentCheckpoint.GetComponent <Checkpoint>();
					if(theCurrentCheckpointScript.useChildForRespawnPos) {
						TriggerCheckpoint(other.gameObject.transform.Find("RespawnPos").gameObject);
					} else {
						TriggerCheckpoint(gameObject);
					}
				}
			} else {
				currentCheckpoint = other.gameObject;
				theCurrentCheckpointScript = currentCheckpoint.GetComponent <Checkpoint>();
				if(theCurrentCheckpointScript.useChildForRespawnPos) {
					TriggerCheckpoint(other.gameObject.transform.Find("RespawnPos").gameObject);
				} else {
					TriggerCheckpoint(gameObject);
				}
			} 
		}
	}
	
	/// <summary>
	/// In split screen, a checkpoint is also re-recorded on every physics step while the player
	/// stays inside it, so the recorded camera positions and split view keep matching the player's
	/// current state.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag == "Checkpoint" && theSinglePlayerWrap.SPSplitScreen) {
			if(other.gameObject.GetComponent <Checkpoint>().onlyTriggerOnGround) {
				if(thePlayerPhysics.grounded) {
					currentCheckpoint = other.gameObject;
					theCurrentCheckpointScript = currentCheckpoint.GetComponent <Checkpoint>();
					if(theCurrentCheckpointScript.useChildForRespawnPos) {
						TriggerCheckpoint(other.gameObject.transform.Find("RespawnPos").gameObject);
					} else {
						TriggerCheckpoint(gameObject);
					}
				}
			} else {
				currentCheckpoint = other.gameObject;
				theCurrentCheckpointScript = currentCheckpoint.GetComponent <Checkpoint>();
				if(theCurrentCheckpointScript.useChildForRespawnPos) {
					TriggerCheckpoint(other.gameObject.transform.Find("RespawnPos").gameObject);
				} else {
					TriggerCheckpoint(gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// AnalogGlitch components on the New Game Plus camera copies, found lazily in FixedUpdate and
	/// ramped in step with the real cameras.
	/// </summary>
	public AnalogGlitch theCamCopyDeathAnalogGlitch;
	public AnalogGlitch theSplitCam01CopyDeathAnalogGlitch;
	public AnalogGlitch theSplitCam02CopyDeathAnalogGlitch;
	
	/// <summary>
	/// Frames FixedUpdate steps through after a death; currentDeathStatic holds the current frame,
	/// and i is its index.
	/// </summary>
	public Texture2D[] deathStaticTextures;
	public Texture2D currentDeathStatic;
	public float staticTimerBase;
	public float staticTimer;
	public bool playedDeathStatic;
	public int i;
	
	/// <summary>
	/// The last checkpoint the player entered; its Checkpoint component resets level objects at
	/// death and at respawn.
	/// </summary>
	public GameObject currentCheckpoint;
	
	public bool respawnAsChar02;
	
	public GameObject theSPCamCopy;
	public GameObject theSplitCam01Copy;
	public GameObject theSplitCam02Copy;
	
	/// <summary>
	/// Prefab and shader used by TakeSnapshot; instanceScreenshot holds the latest spawned
	/// screenshot object.
	/// </summary>
	public GameObject deathScreenshotFade;
	public Shader screenshotShader;
	public GameObject instanceScreenshot;
	private Texture2D lastSnapshotTexture;
	
	public float deathRumbleIntensity01;
	public float deathRumbleIntensity02;
	public float deathRumbleTimerBase;
	public float deathRumbleTimer;
	public bool doingDeathRumble;
	/// <summary>
	/// Time.timeScale used while the death slow motion lasts; deathTimeChangeTimerBase sets its
	/// length in game seconds.
	/// </summary>
	public float deathTimeScale;
	public float deathTimeChangeTimerBase;
	public float deathTimeChangeTimer;
	public bool changeTimeScale;
	
	public GameObject theRespawnClouds;
	
	/// <summary>
	/// respawnMoveCamTimerStart arms the hidden-body delay; respawnMoveCamTimerBase is how long the
	/// player stays hidden before the teleport.
	/// </summary>
	public bool respawnMoveCamTimerStart;
	public float respawnMoveCamTimerBase;
	public float respawnMoveCamTimer;
	
	public bool theSplitCam01CameraFollowing;
	public bool theSplitCam01CamMovingToPlayer;
	public bool theSplitCam02CameraFollowing;
	public bool theSplitCam02CamMovingToPlayer;
	
	public GameObject theCharacterSprite;
	
	public GameObject charCopyTop;
	public GameObject charCopyRight;
	public GameObject charCopyBottom;
	public GameObject charCopyLeft;
	
	/// <summary>
	/// Single and split camera objects, found by name in Awake and Start; the effect code uses the
	/// split pair when SinglePlayerWrap.SPSplitScreen is set, and theCamera otherwise.
	/// </summary>
	public GameObject theCamera;
	public GameObject theSplitCam01;
	public GameObject theSplitCam02;
	
	/// <summary>
	/// Input stays locked until this counts down after the body reappears, because the respawn
	/// delay keeps refilling it.
	/// </summary>
	public float deathNoControlTimerBase;
	public float deathNoControlTimer;
	
	/// <summary>
	/// Digital glitch settings: ramp speed in intensity per second, peak intensity, and hold time
	/// at the peak.
	/// </summary>
	public bool digitalGlitchStarted;
	public float digitalGlitchTarget;
	public float timeToStayAtDigitalGlitchTargetBase;
	public float timeToStayAtDigitalGlitchTarget;
	public float digitalGlitchChangeSpeed;
	public bool digitalGlitchGoDown;
	
	/// <summary>
	/// Music dip settings: target pitch, pitch change per second, and hold time at the target; the
	/// tracks are found by name during the dip.
	/// </summary>
	public bool slowDownMusicStarted;
	public float slowDownMusicTarget;
	public float timeToStayAtSlowDownMusicTargetBase;
	public float timeToStayAtSlowDownMusicTarget;
	public float slowDownMusicChangeSpeed;
	public bool slowDownMusicGoUp;

	public GameObject theCurrentMusic;
	public GameObject theSummerNightMusic;
	
	/// <summary>
	/// Vertical jump settings for AnalogGlitch colorDrift: peak value, change per second and hold
	/// time.
	/// </summary>
	public bool verticalJumpStarted;
	public float verticalJumpTarget;
	public float timeToStayAtVerticalJumpTargetBase;
	public float timeToStayAtVerticalJumpTarget;
	public float verticalJumpChangeSpeed;
	public bool verticalJumpGoDown;
	
	public GameObject theWatermark;
	
	/// <summary>
	/// The character that was active at the last checkpoint recorded in plain wrap mode; Respawn
	/// swaps back to it if needed.
	/// </summary>
	public bool normalWrapAtCheckpointIsChar02;
}
