/*
 * Draws up to two full-screen textures through OnGUI, tinted by opacity and opacity02, plus a
 * centred image while part01Timer runs. After its delay, FixedUpdate moves each opacity toward 1
 * (fade in) or 0 once that fade's start flag is set, and can grow the SunShafts blur and
 * intensity. The second fade runs only when usingFade02. On the named cameras, Start can load
 * opacities from GameControl and swap the first texture.
 */
using UnityEngine;

public class FadeInOutGUI : MonoBehaviour {

	public bool fadeIn;
	public Texture2D textureToFade;
	public float fadeSpeed;
	public bool startFade;
	public float opacity;
	public float delay;
	
	public bool crankUpSunShafts;
	public float sunShaftsSpeed;
	
	public bool usingFade02;
	public bool fadeIn02;
	public Texture2D textureToFade02;
	public float fadeSpeed02;
	public bool startFade02;
	public float opacity02;
	public float delay02;
	
	public bool crankUpSunShafts02;
	public float sunShaftsSpeed02;

	public bool displayPart01;
	public Texture part01;
	public float part01Timer;

	public bool ludoLandLateSplash;
	public Texture2D fadeFromWhiteToUseInsteadOfLateSplash;

	// Use this for initialization
	void Start () {
		// Only these camera names read GameControl.control. Other objects keep their inspector
		// values.
		if(gameObject.name == "SPCamera1" || gameObject.name == "SPSplitCamera1" || gameObject.name == "SPSplitCamera2"){
			if(GameControl.control != null){
				if(GameControl.control.startingFromCheckpoint){
					// The opacities resume from the values stored in GameControl instead of the
					// inspector values.
					opacity = GameControl.control.transitionOpacity;
					opacity02 = GameControl.control.transitionOpacity02;
				}
				if(ludoLandLateSplash){
					if(!GameControl.control.hasBeenToFirstLevel){
						// The first texture is replaced only until the first level has been
						// visited.
						textureToFade = fadeFromWhiteToUseInsteadOfLateSplash;
					}
				}
			}
		}
	}
	
	void FixedUpdate () {
		
		// This counts down even when displayPart01 is off. OnGUI stops drawing part01 once it
		// reaches zero.
		if(part01Timer > 0){
			part01Timer -= Time.fixedDeltaTime;	
		}
		
		if(fadeIn){
			if(startFade){
			if(delay > 0){
				delay -= Time.fixedDeltaTime;
				if(crankUpSunShafts){
					// The shafts also grow during the delay: delay 1 with sunShaftsSpeed 2 adds 2
					// to both radius and intensity before the fade starts. A SunShafts component
					// must be present.
					gameObject.GetComponent<SunShafts>().sunShaftBlurRadius += sunShaftsSpeed * Time.fixedDeltaTime;
					gameObject.GetComponent<SunShafts>().sunShaftIntensity += sunShaftsSpeed * Time.fixedDeltaTime;
				}
			} else{
				// During the fade itself the shafts also grow only when crankUpSunShafts is set.
				if(opacity < 1){
					// opacity can overshoot 1 by one step: with fadeSpeed 1 and a 0.02 s step,
					// 0.99 becomes 1.01 and the fade stops.
					opacity += fadeSpeed * Time.fixedDeltaTime;
					if(crankUpSunShafts){
						gameObject.GetComponent<SunShafts>().sunShaftBlurRadius += sunShaftsSpeed * Time.fixedDeltaTime;
						gameObject.GetComponent<SunShafts>().sunShaftIntensity += sunShaftsSpeed * Time.fixedDeltaTime;
					}
				}
			}
			}
		} else{
			if(startFade){
				if(delay > 0){
					delay -= Time.fixedDeltaTime;	
				} else{
					if(opacity > 0){
						// The fade out can end slightly below zero, for the same one-step reason.
						opacity -= fadeSpeed * Time.fixedDeltaTime;
					}
				}
			}
		}
		
		if(usingFade02){
			if(fadeIn02){
			if(startFade02){
			if(delay02 > 0){
				delay02 -= Time.fixedDeltaTime;
				if(crankUpSunShafts02){
					gameObject.GetComponent<SunShafts>().sunShaftBlurRadius += sunShaftsSpeed02 * Time.fixedDeltaTime;
					gameObject.GetComponent<SunShafts>().sunShaftIntensity += sunShaftsSpeed02 * Time.fixedDeltaTime;
				}
			} else{
				if(opacity02 < 1){
					opacity02 += fadeSpeed02 * Time.fixedDeltaTime;
					if(crankUpSunShafts02){
						gameObject.GetComponent<SunShafts>().sunShaftBlurRadius += sunShaftsSpeed02 * Time.fixedDeltaTime;
						gameObject.GetComponent<SunShafts>().sunShaftIntensity += sunShaftsSpeed02 * Time.fixedDeltaTime;
					}
				}
			}
			}
			} else{
				if(startFade02){
					if(delay02 > 0){
						delay02 -= Time.fixedDeltaTime;	
					} else{
						if(opacity02 > 0){
							opacity02 -= fadeSpeed02 * Time.fixedDeltaTime;
						}
					}
				}
			}
		}
	}
	
	void OnGUI(){
		// GUI.color tints the DrawTexture calls that follow, so the second texture is drawn over
		// the first with its own alpha.
		GUI.color = new Color(1, 1, 1, opacity);
		
		if(textureToFade != null){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureToFade, ScaleMode.StretchToFill, true, 10);
		}
		
		GUI.color = new Color(1, 1, 1, opacity02);
		
		if(textureToFade02 != null){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureToFade02, ScaleMode.StretchToFill, true, 10);
		}
		
		if(displayPart01){
			if(part01Timer > 0){
			GUI.color = new Color(1, 1, 1, 1);
			// The 428 by 428 image is offset by half its size from the screen centre: on 1920 by
			// 1080 it sits at (746, 326), fully opaque.
			GUI.DrawTexture(new Rect((Screen.width/2) - 214, (Screen.height/2) - 214, 428, 428), part01, ScaleMode.StretchToFill, true, 10);
			}
		}
	}
}
