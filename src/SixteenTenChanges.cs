using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Applies one of two layouts once at Start, the ST layout or the SN layout, chosen by the
/// Watermark's flags.
/// </summary>
public class SixteenTenChanges : MonoBehaviour {
	public GameObject theWatermark;
	
	public bool dontChangePosition; //If this is true, the position of the SN object will be the position of the ST object.  Used for logos.
	public bool isLocalPosition; //If this is true, the position is the local position, not the global position.
	public Vector3 snPosition; //The position of this thing on the SN screen.
	public Vector3 stPosition; //The position of this thing on the ST screen.
	
	public bool turnOnRendererOnST; //Turns on the renderer with the ST version.  Used for the watermark.
	
	public bool animationSwap; //Changes the animation to the St animation.
	public Animation normalAnim; //The normal animation for this sprite.
	public Animation stAnim; //Changes the animation to the St animation.
	
	public bool changeCameraRect; //Changes the camera's rect slightly on ST.
	public float changeCameraRectY; //How we're changing the camera's rect.
	
	public bool changeScale; //Shrinks the logo for Screen Tester.
	public Vector3 stScale; //Rescales our image.
	
	public bool changeRectScale; //Shrinks the image for Screen Tester.
	public Vector3 stRectScale; //Rescales our image.
	
	public bool changeRectPos; //Moves the bar a bit so it works for LIST Checks.  The WR HUD will stay the same.
	public Vector3 stRectPos; //Where the bar is moved to.
	
	// Use this for initialization
	void Start () {
        // A missing Watermark throws on the next line, so every scene using this needs one.
        theWatermark = GameObject.Find("Watermark"); //Find our Watermark, which tells us if this should be ST and not SN.
		
		if(theWatermark.GetComponent<Watermark>().supportingSixteenTen){ //Certain games don't care about this.
			if(theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor){ //Only if our Screen Tester Switch is on or it's a non-16:9 monitor.
				if(!dontChangePosition){ //Only edit the position if this is true.
					if(!isLocalPosition){ //Set this by global position.
						transform.position = stPosition;
					}
					else{ //Local position.
						transform.localPosition = stPosition;
					}
				} //Don't edit the positions for things in certain scenarios, like the logo.
			
				if(turnOnRendererOnST){ //Turns on the renderer.  Mainly used with the watermark.
					GetComponent<Renderer>().enabled = true; //Turn our Renderer on.
				}
				
				if(changeScale){ //For things with a sprite renderer.
					transform.localScale = stScale;
				}
				
				if(changeRectScale){ //For things with a Rect Transform component.
					// Aspect preservation is turned off so a non-uniform stRectScale is not
					// corrected back.
					GetComponent<Image>().preserveAspect = false;
					GetComponent<RectTransform>().localScale = stRectScale;
				}
				
				if(changeRectPos){ //For things with a Rect Transform component.
					GetComponent<RectTransform>().anchoredPosition = stRectPos;
				}
				// Return here so the SN position below never overwrites the ST values.
				return; //Stops this script from progressing.
			}
		}
		
		//If we're still here, we're on the SN version.  Set the positions to those instead.
		//Only edit the position if this is true.
		if(!dontChangePosition){ //If the logo is moving, this should be false.
			if(!isLocalPosition){ //Set this by global position.
				transform.position = snPosition;
			}
			else{ //Local position.
				transform.localPosition = snPosition;
			}
		}
	}
	
	void Update () {
	
	}
}
