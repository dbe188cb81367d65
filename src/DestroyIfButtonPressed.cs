/*
 * Each frame, watches the input of the player object named SPPlayer1 and removes this prompt once
 * the matching input arrives. leftOrRight watches horizontal input and jump watches jump input.
 * PlayerMovement.controllingWithKeyboard picks keyboard or joystick axes, and for horizontal keys
 * keyboardControlScheme 0 or 1 picks the axis pair. With beforeLerpStarts, removal waits until the
 * attached LerpMove's timeRatio is at or below zero.
 */
using UnityEngine;

public class DestroyIfButtonPressed : MonoBehaviour {

	public bool leftOrRight;
	public bool jump;
	public bool screenLock;
	
	public bool beforeLerpStarts;
	
	public bool beforeSeen;

	public bool removeMoveTrigger;
	public bool makeInvis;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(leftOrRight){
			// A scene object named SPPlayer1 with PlayerMovement must exist while leftOrRight or
			// jump is set, because Find returns null otherwise.
			if(GameObject.Find("SPPlayer1").GetComponent<PlayerMovement>().controllingWithKeyboard){
				if(GameObject.Find("SPPlayer1").GetComponent<PlayerMovement>().keyboardControlScheme == 0){
					if(Input.GetAxis("KeyboardLeft1") > 0 || Input.GetAxis("KeyboardRight1") > 0){
						// Horizontal input removes the object only when beforeLerpStarts is set.
						// Otherwise left or right presses do nothing here.
						if(beforeLerpStarts){
							if(GetComponent<LerpMove>() != null){
								if(GetComponent<LerpMove>().timeRatio <= 0){
									Destroy(this.gameObject);	
								}
							}
						}
					}
				} else if(GameObject.Find("SPPlayer1").GetComponent<PlayerMovement>().keyboardControlScheme == 1){
					if(Input.GetAxis("KeyboardA1") > 0 || Input.GetAxis("KeyboardD1") > 0){
						if(beforeLerpStarts){
							if(GetComponent<LerpMove>() != null){
								if(GetComponent<LerpMove>().timeRatio <= 0){
									Destroy(this.gameObject);	
								}
							}
						}
					}
				}
			} else{
				// The stick must be pushed at least halfway either way: 0.4 is ignored and -0.6
				// counts.
				if(Input.GetAxis("HorizontalLeftJoy1") >= 0.5f || Input.GetAxis("HorizontalLeftJoy1") <= -0.5f){
					if(beforeLerpStarts){
						if(GetComponent<LerpMove>() != null){
							if(GetComponent<LerpMove>().timeRatio <= 0){
								Destroy(this.gameObject);	
							}
						}
					}
				}
			}
		}
		if(jump){
			if(GameObject.Find("SPPlayer1").GetComponent<PlayerMovement>().controllingWithKeyboard){
				// Any nonzero value on either axis counts as a jump press.
				if(Input.GetAxis("KeyboardSpace1") != 0 || Input.GetAxis("KeyboardUp1") != 0){
					if(beforeLerpStarts){
						if(GetComponent<LerpMove>() != null){
							if(GetComponent<LerpMove>().timeRatio <= 0){
								if(makeInvis){
									// With makeInvis, each frame with input hides one child
									// renderer, A first and then Space, and the object itself
									// stays.
									if(transform.Find("A").GetComponent<Renderer>().enabled){
										transform.Find("A").GetComponent<Renderer>().enabled = false;
									} else if(transform.Find("Space").GetComponent<Renderer>().enabled){
										transform.Find("Space").GetComponent<Renderer>().enabled = false;
									}
								} else{
									Destroy(this.gameObject);	
								}
							}
						}
					} else if(removeMoveTrigger){
						// Only the MoveTrigger component is removed. The object stays and goes on
						// reacting to jump input.
						Destroy(GetComponent<MoveTrigger>());
					} else{
						Destroy(this.gameObject);	
					}
				}
			} else{
				// On a gamepad, only the AButton1 axis counts as jump.
				if(Input.GetAxis("AButton1") != 0){
					if(beforeLerpStarts){
						if(GetComponent<LerpMove>() != null){
							if(GetComponent<LerpMove>().timeRatio <= 0){
								if(makeInvis){
									if(transform.Find("A").GetComponent<Renderer>().enabled){
										transform.Find("A").GetComponent<Renderer>().enabled = false;
									} else if(transform.Find("Space").GetComponent<Renderer>().enabled){
										transform.Find("Space").GetComponent<Renderer>().enabled = false;
									}
								} else{
									Destroy(this.gameObject);	
								}
							}
						}
					} else if(removeMoveTrigger){
						Destroy(GetComponent<MoveTrigger>());
					} else{
						Destroy(this.gameObject);	
					}
				}
			}
		}
	}
}
