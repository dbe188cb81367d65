/*
 * Moves the player, a main-menu cloud, or only the camera to a target position when a tagged
 * collider enters this trigger, either at once or after a countdown. OnTriggerEnter re-arms the
 * teleported flag for cameras, clouds and multi-use player entries, then either starts the
 * countdown or calls DoTeleport directly. FixedUpdate counts delay down, then calls DoTeleport on
 * every later fixed step, but DoTeleport does nothing while teleported is true. DoTeleport works
 * out the target, moves the objects, and then applies optional side effects to gravity, the split
 * cameras, the foreground layer, sprites and landing sounds.
 */
using UnityEngine;

public class TeleportPlayer : MonoBehaviour {
	public float xToMoveTo;
	public bool sameX;
	public float yToMoveTo;
	public bool sameY;
	public bool relativeY;
	public float zToMoveTo;
	public bool sameZ;
	public float delay;
	public bool delayStarted;
	public bool dontAllowNextLandingSound;
	public bool teleported;
	public bool multiUse;
	public GameObject thePlayer;
	public GameObject theCamera;
	public bool dontTeleportCamera;
	public bool destroyAfterTrigger;
	public bool useChildForTeleportLocation;
	public bool teleportJustCamera;
	public bool reverseGravity;
	public bool forceNormalGrav;
	public bool setToFG;
	public bool setToBG;
	public bool swapCamPlayerIsIn;
	public bool resetCharSpritesOnTeleport;
	public GameObject theDog;

	public bool forTeleportingClouds;
	public GameObject theCloud;


	// Use this for initialization
	void Start () {
		// The player is looked up by name only when no player was assigned in the inspector.
		if (thePlayer == null) {
			thePlayer = GameObject.Find ("SPPlayer1");
		}
		// In camera-only mode the inspector camera is kept; otherwise it is replaced by the object
		// found by name.
		if (!teleportJustCamera) {
			theCamera = GameObject.Find ("SPCamera1");
		}
	}

	void FixedUpdate () {
		// delayStarted is never cleared and delay is never restored, so after the first run the
		// countdown no longer holds anything back. For example, delay 0.1 with a step of 0.02 ends
		// at about zero after five steps, and from then on any re-arm is followed by a teleport on
		// the next step.
		if ( delayStarted == true ) {
			if ( delay > 0 ) {
				delay -= Time.fixedDeltaTime;
			} else {
				DoTeleport();
			}
		}
	}
	
	void OnTriggerEnter ( Collider other )  {
		if ( other.gameObject.tag == "Player" || other.gameObject.tag == "Camera" || other.gameObject.tag == "MainMenuCloud" )
		{
			// A camera entry always re-arms the trigger, but a player entry re-arms it only when
			// multiUse is set, so by default the player is teleported once.
			if ( other.gameObject.tag == "Camera" ) {
				teleported = false;
			}
			if ( other.gameObject.tag == "Player" && multiUse ) {
				teleported = false;
			}

			// The cloud that enters becomes the object that DoTeleport moves when
			// forTeleportingClouds is set.
			if ( other.gameObject.tag == "MainMenuCloud" ) {
				theCloud = other.gameObject;
				teleported = false;
			}

			// A delay of zero still runs through FixedUpdate, so the teleport happens on the next
			// fixed step. Only a negative delay teleports inside this callback.
			if ( delay >= 0 ) {
				delayStarted = true;
			} else {
				DoTeleport();
			}

		}
	}


	void DoTeleport () {
		if (!teleported) {
			// The same-axis flags read the current coordinate from the player, or from the cloud
			// in cloud mode. The value is written back into the target field and stays there for
			// later runs.
			if (!useChildForTeleportLocation) {
				if (sameX) {
					if (!forTeleportingClouds) {
						xToMoveTo = thePlayer.transform.position.x;
					} else {
						xToMoveTo = theCloud.transform.position.x;
					}
				}
				if (sameY) {
					if (!forTeleportingClouds) {
						yToMoveTo = thePlayer.transform.position.y;
					} else {
						yToMoveTo = theCloud.transform.position.y;
					}
				}
				if (sameZ) {
					if (!forTeleportingClouds) {
						zToMoveTo = thePlayer.transform.position.z;
					} else {
						zToMoveTo = theCloud.transform.position.z;
					}
				}
			} else {
				// A child named TeleportPos replaces all three target fields and ignores the
				// same-axis flags.
				xToMoveTo = transform.Find ("TeleportPos").transform.position.x;
				yToMoveTo = transform.Find ("TeleportPos").transform.position.y;
				zToMoveTo = transform.Find ("TeleportPos").transform.position.z;
			}

			if (!teleportJustCamera) {

				if (!forTeleportingClouds) {
					// With relativeY, yToMoveTo is an offset: a player at y 3 with yToMoveTo 2
					// ends at y 5. Clouds always go to the absolute target.
					if (!relativeY) {
						thePlayer.gameObject.transform.position = new Vector3 (xToMoveTo, yToMoveTo, zToMoveTo);
					} else {
						thePlayer.gameObject.transform.position = new Vector3 (xToMoveTo, thePlayer.transform.position.y + yToMoveTo, zToMoveTo);
					}
				} else {
					theCloud.gameObject.transform.position = new Vector3 (xToMoveTo, yToMoveTo, zToMoveTo);
				}

			}
			// The camera keeps its own z. With relativeY, the offset is added to the camera's own
			// y, not to the player's.
			if (!dontTeleportCamera && theCamera != null) {
				if (!relativeY) {
					theCamera.gameObject.transform.position = new Vector3 (xToMoveTo, yToMoveTo, theCamera.transform.position.z);
				} else {
					theCamera.gameObject.transform.position = new Vector3 (xToMoveTo, theCamera.transform.position.y + yToMoveTo, theCamera.transform.position.z);
				}
			}

			if (GameObject.Find ("Dog(Clone)") != null) {
				GameObject.Find ("Dog(Clone)").GetComponent<DogBehavior> ().TeleportToPlayer ();
			}

			// Swaps the following split camera. The current camera stops following, the other one
			// starts following and moving to the player, and the player's camera reference
			// switches to the other camera. Only the current in-camera flag is cleared here.
			if (swapCamPlayerIsIn) {
				if (thePlayer.GetComponent<SinglePlayerWrap> ().inCam01) {
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam01.GetComponent<SPCameraFollowObject> ().cameraFollowing = false;
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam01.GetComponent<SPCameraFollowObject> ().camMovingToPlayer = false;
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam02.GetComponent<SPCameraFollowObject> ().cameraFollowing = true;
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam02.GetComponent<SPCameraFollowObject> ().camMovingToPlayer = true;
					thePlayer.GetComponent<SinglePlayerWrap> ().theCamera = GameObject.Find ("SPSplitCamera2");
					thePlayer.GetComponent<SinglePlayerWrap> ().inCam01 = false;
				} else if (thePlayer.GetComponent<SinglePlayerWrap> ().inCam02) {
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam01.GetComponent<SPCameraFollowObject> ().cameraFollowing = true;
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam01.GetComponent<SPCameraFollowObject> ().camMovingToPlayer = true;
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam02.GetComponent<SPCameraFollowObject> ().cameraFollowing = false;
					thePlayer.GetComponent<SinglePlayerWrap> ().theSplitCam02.GetComponent<SPCameraFollowObject> ().camMovingToPlayer = false;
					thePlayer.GetComponent<SinglePlayerWrap> ().theCamera = GameObject.Find ("SPSplitCamera1");
					thePlayer.GetComponent<SinglePlayerWrap> ().inCam02 = false;
				}
			}

			// Negates gravity's y and sets x and z to zero, then toggles the player's inverted
			// flag to match.
			if (reverseGravity) {
				Physics.gravity = new Vector3 (0, Physics.gravity.y * -1, 0);
				if ( thePlayer.GetComponent<PlayerMovement> ().gravityInverted ) {
					thePlayer.GetComponent<PlayerMovement> ().gravityInverted = false;
				} else {
					thePlayer.GetComponent<PlayerMovement> ().gravityInverted = true;
				}

			}

			// This runs after reverseGravity, so when both are set the end state is gravity
			// pointing down with the flag cleared.
			if (forceNormalGrav) {
				// Gravity y is negated only while it is above zero; the player's inverted flag is
				// cleared either way.
				if (Physics.gravity.y > 0) {
					Physics.gravity = new Vector3 (0, Physics.gravity.y * -1, 0);
				}

				if (thePlayer.GetComponent<PlayerMovement> ().gravityInverted) {
					thePlayer.GetComponent<PlayerMovement> ().gravityInverted = false;
				}

			}

			if (setToBG) {
				thePlayer.GetComponent<SinglePlayerWrap> ().inForeground = false;
			}
			// setToFG is checked last, so it wins when both layer flags are set.
			if (setToFG) {
				thePlayer.GetComponent<SinglePlayerWrap> ().inForeground = true;
			}

			if (thePlayer != null) {
				if (thePlayer.GetComponent<PlayerInventory> () != null) {
					// While the player carries collectibles, the trail's target and position are
					// moved to the target fields, so the trail jumps along with the teleport.
					if (thePlayer.GetComponent<PlayerInventory> ().collectibleCount > 0 ) {
						thePlayer.GetComponent<PlayerParticles> ().collectibleTrail01Target = new Vector3 (xToMoveTo, yToMoveTo, zToMoveTo);
						thePlayer.GetComponent<PlayerParticles> ().collectibleTrail01Pos = new Vector3 (xToMoveTo, yToMoveTo, zToMoveTo);
					}
				}
			}



			// Starts opposite fades at the same speed: the foreground sprite fades in while the
			// background sprite fades out.
			if (resetCharSpritesOnTeleport) {
				GameObject CharacterSprite = thePlayer.transform.Find ("CharacterSprite").gameObject;
				CharacterSprite.GetComponent<FadeInOut> ().fadeIn = true;
				CharacterSprite.GetComponent<FadeInOut> ().fadeSpeed = 1000f;
				CharacterSprite.GetComponent<FadeInOut> ().startFade = true;
				GameObject CharacterSpriteBG = thePlayer.transform.Find ("CharacterSpriteBG").gameObject;
				CharacterSpriteBG.GetComponent<FadeInOut> ().fadeIn = false;
				CharacterSpriteBG.GetComponent<FadeInOut> ().fadeSpeed = 1000f;
				CharacterSpriteBG.GetComponent<FadeInOut> ().startFade = true;
			}

			if (dontAllowNextLandingSound) {
				thePlayer.GetComponent<PlayerSounds> ().delayAllowLandSound = 5;
			}
			// teleported is set before Destroy. Unity removes the object at the end of the frame,
			// so a destroy-after-trigger instance cannot fire again.
			teleported = true;
			if (destroyAfterTrigger) {
				Destroy (this.gameObject);
			}

		}
	}
}
