using UnityEngine;

/// <summary>
/// Keeps a tutorial icon in step with how the player is controlling the game, checked every frame.
/// With swappingObjects off, it swaps the material on this object's own renderer between keyboard
/// and controller images. With it on, it shows one of several icon objects by enabling their
/// renderers, and swaps their materials to pressed images while the matching input is held.
/// Single-player reads PlayerMovement on "SPPlayer1", and multiplayer reads the player picked by
/// playerNumber. Start must find the players before Update runs.
/// </summary>
public class TutImageControl : MonoBehaviour {

	public GameObject thePlayer;

	public GameObject thePlayer1;

	public GameObject thePlayer2;
	
	public Material usingKeyboardImage;

	public Material usingKeyboardImagePressed;

	public Material usingKeyboardImageControlScheme02;

	public Material usingKeyboardImageControlScheme02Pressed;

	public Material usingControllerImage;

	public Material usingControllerImagePressed;


	public bool swappingObjects;

	public GameObject keyboardObject;

	public GameObject keyboardScheme02Object;

	public GameObject controllerObject;

	public GameObject keyboardMacObject;


	public bool multiplayer;
	/// <summary>
	/// Only 1 and 2 select a player, so any other value leaves the icons untouched in multiplayer.
	/// </summary>
	public int playerNumber;




	public bool movementIcons;  // These two icons control whether or not this
	public bool screenWrapIcons;  // icon object is the icon for movement (left, right) or screen wrapping (middle mouse or two-finger touchpad depending on OS)



	public GameObject theOSTracker;

	// Use this for initialization
	void Start () {
		// Only the player references for the current mode are looked up, so Update reads thePlayer
		// in single-player and thePlayer1 or thePlayer2 in multiplayer.
		if(multiplayer == false){
			thePlayer = GameObject.Find ("SPPlayer1");
		} else {
			thePlayer1 = GameObject.Find ("MPPlayer1");
			thePlayer2 = GameObject.Find ("MPPlayer2");
		}

		// theOSTracker stays null when no "OSTracker" object exists. That sends Update to the
		// keyboardControlScheme branch instead of the Windows and Mac branch.
		if(GameObject.Find("OSTracker") != null){
			theOSTracker = GameObject.Find("OSTracker");
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Swapping between controllers and keyboard. Two types of keyboard for Windows, and the third object for Mac.
		if(swappingObjects == false){

			if(multiplayer == false){
				if(thePlayer.GetComponent<PlayerMovement>().controllingWithKeyboard == true){

					if(movementIcons == true){
						// For movement icons, usingWASD picks the alternate keyboard image. For
						// screen-wrap icons, usingMouseClick picks it.
						if(thePlayer.GetComponent<PlayerMovement>().usingWASD == false){
							GetComponent<Renderer>().material = usingKeyboardImage;
						} else {
							GetComponent<Renderer>().material = usingKeyboardImageControlScheme02;
						}
					} else if(screenWrapIcons == true){
						if(thePlayer.GetComponent<PlayerMovement>().usingMouseClick == false){
							GetComponent<Renderer>().material = usingKeyboardImage;
						} else {
							GetComponent<Renderer>().material = usingKeyboardImageControlScheme02;
						}
					}
				} else {
					// Controller input shows the controller image whichever kind of icon this is.
					GetComponent<Renderer>().material = usingControllerImage;
				}
			} else {
				// Multiplayer icons use only the plain keyboard and controller images, and the
				// alternate scheme is never chosen here.
				if(playerNumber == 1){
					if(thePlayer1.GetComponent<PlayerMovement>().controllingWithKeyboard == true){
						GetComponent<Renderer>().material = usingKeyboardImage;
					} else if(thePlayer1.GetComponent<PlayerMovement>().controllingWithKeyboard == false){
						GetComponent<Renderer>().material = usingControllerImage;
					}
				} else if(playerNumber == 2){
					if(thePlayer2.GetComponent<PlayerMovement>().controllingWithKeyboard == true){
						GetComponent<Renderer>().material = usingKeyboardImage;
					} else if(thePlayer2.GetComponent<PlayerMovement>().controllingWithKeyboard == false){
						GetComponent<Renderer>().material = usingControllerImage;
					}
				}
			}

		} else {
			if(multiplayer == false){
				if(thePlayer.GetComponent<PlayerMovement>().controllingWithKeyboard == true){

					if(theOSTracker != null){
						//setting things for windows vs mac
						if(theOSTracker.GetComponent<OSTracker>().runningWindows == true){
							// On Windows, the mouse-click setting picks between the two keyboard
							// icons, and the controller icon is hidden either way.
							if(thePlayer.GetComponent<PlayerMovement>().usingMouseClick == false){
								keyboardObject.GetComponent<Renderer>().enabled = true;

								if(keyboardScheme02Object != null){
									keyboardScheme02Object.GetComponent<Renderer>().enabled = false;
								}

								controllerObject.GetComponent<Renderer>().enabled = false;
							} else {
								keyboardObject.GetComponent<Renderer>().enabled = false;

								if(keyboardScheme02Object != null){
									keyboardScheme02Object.GetComponent<Renderer>().enabled = true;
								}

								controllerObject.GetComponent<Renderer>().enabled = false;
							}
						} else if(theOSTracker.GetComponent<OSTracker>().runningMac == true){
							// On Mac only the Mac keyboard icon is shown. keyboardMacObject and
							// keyboardScheme02Object are null-checked, while keyboardObject and
							// controllerObject must be assigned.
							if(keyboardMacObject != null){
								keyboardMacObject.GetComponent<Renderer>().enabled = true;
							}

							keyboardObject.GetComponent<Renderer>().enabled = false;
							if(keyboardScheme02Object != null){
								keyboardScheme02Object.GetComponent<Renderer>().enabled = false;
							}

							controllerObject.GetComponent<Renderer>().enabled = false;
						}
					} else {
						if(thePlayer.GetComponent<PlayerMovement>().controllingWithKeyboard == true){
							// Without an OS tracker, keyboardControlScheme 0 shows the first
							// keyboard icon and 1 shows the second. Any other value leaves both as
							// they were.
							if(thePlayer.GetComponent<PlayerMovement>().keyboardControlScheme == 0){
								keyboardObject.GetComponent<Renderer>().enabled = true;

								if(keyboardScheme02Object != null){
									keyboardScheme02Object.GetComponent<Renderer>().enabled = false;
								}

							} else if(thePlayer.GetComponent<PlayerMovement>().keyboardControlScheme == 1){
								keyboardObject.GetComponent<Renderer>().enabled = false;

								if(keyboardScheme02Object != null){
									keyboardScheme02Object.GetComponent<Renderer>().enabled = true;
								}
							}

							if(keyboardMacObject != null){
								keyboardMacObject.GetComponent<Renderer>().enabled = false;
							}

							controllerObject.GetComponent<Renderer>().enabled = false;
						}
					}

					//Setting button images for keyboard inputs
					if(Input.GetAxis ("KeyboardLeftCtrl1") != 0.0f || Input.GetAxis ("KeyboardRightCtrl1") != 0.0f){
						// A non-zero value on either the KeyboardLeftCtrl1 or the
						// KeyboardRightCtrl1 axis puts the pressed image on the first keyboard
						// icon.
						keyboardObject.GetComponent<Renderer>().material = usingKeyboardImagePressed;
					} else{
						keyboardObject.GetComponent<Renderer>().material = usingKeyboardImage;
					}
					
					// Holding either mouse button puts the pressed image on the second-scheme
					// icon, which is touched only if it exists.
					if(Input.GetMouseButton(0) || Input.GetMouseButton(1)){
						if(keyboardScheme02Object != null){
							keyboardScheme02Object.GetComponent<Renderer>().material = usingKeyboardImageControlScheme02Pressed;
						}	
					} else {
						if(keyboardScheme02Object != null){
							keyboardScheme02Object.GetComponent<Renderer>().material = usingKeyboardImageControlScheme02;
						}
					}

					//If the player switches from keyboard to controller and begins using the controller
				} else {
					// When the player switches to a controller, both keyboard icons are hidden and
					// the controller icon is shown.
					keyboardObject.GetComponent<Renderer>().enabled = false;
					if(keyboardScheme02Object != null){
						keyboardScheme02Object.GetComponent<Renderer>().enabled = false;
					}
					controllerObject.GetComponent<Renderer>().enabled = true;

					// The Triggers1 axis counts as pressed only beyond 0.5 in either direction,
					// such as 0.6 or -0.7. Values nearer zero keep the normal image.
					if(Input.GetAxis ("Triggers1") > 0.5f || Input.GetAxis ("Triggers1") < -0.5f){
						controllerObject.GetComponent<Renderer>().material = usingControllerImagePressed;
					} else {
						controllerObject.GetComponent<Renderer>().material = usingControllerImage;
					}
				}
			} else {

				// Multiplayer swapping only toggles the keyboard and controller icons for the
				// chosen player, with no pressed images or OS checks.
				if(playerNumber == 1){
					if(thePlayer1.GetComponent<PlayerMovement>().controllingWithKeyboard == true){
						keyboardObject.GetComponent<Renderer>().enabled = true;
						controllerObject.GetComponent<Renderer>().enabled = false;
					} else if(thePlayer1.GetComponent<PlayerMovement>().controllingWithKeyboard == false){
						keyboardObject.GetComponent<Renderer>().enabled = false;
						controllerObject.GetComponent<Renderer>().enabled = true;
					}
				} else if(playerNumber == 2){
					if(thePlayer2.GetComponent<PlayerMovement>().controllingWithKeyboard == true){
						keyboardObject.GetComponent<Renderer>().enabled = true;
						controllerObject.GetComponent<Renderer>().enabled = false;
					} else if(thePlayer2.GetComponent<PlayerMovement>().controllingWithKeyboard == false){
						keyboardObject.GetComponent<Renderer>().enabled = false;
						controllerObject.GetComponent<Renderer>().enabled = true;
					}
				}

			}
		}
	}
}
