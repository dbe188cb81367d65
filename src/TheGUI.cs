using UnityEngine;

using UnityEngine.UI;

public class TheGUI : MonoBehaviour {

	//texture variables
	public Texture2D textureToDisplay;
	public float textureTimer;
	public float opacity;
	public float fadeInSpeed;
	public bool fadedIn;
	public float fadeOutSpeed;
	public bool fadedOut;

	//text variables
	public string textToDisplay;
	public GUIStyle theStyle;
	public Font theFont;
	public float textTimer;
	public float textOpacity;
	public float textFadeInSpeed;
	public bool textFadedIn;
	public float textFadeOutSpeed;
	public bool textFadedOut;

	// Use this for initialization
	void Start () {}
	
	/// <summary>
	/// The image fades in until opacity reaches 1, holds for textureTimer seconds, and then fades
	/// out until opacity reaches 0. Opacity can overshoot 1 or 0 by up to one step.
	/// </summary>
	void FixedUpdate () {
		if (!fadedIn){
			if (opacity < 1){
				opacity += fadeInSpeed * Time.fixedDeltaTime;
			} else {
				fadedIn = true;
			}
		} else {
			if (textureTimer > 0){
				textureTimer -= Time.fixedDeltaTime;
			} else {
				if (!fadedOut){
					if (opacity > 0){
						opacity -= fadeOutSpeed * Time.fixedDeltaTime;
					} else {
						fadedOut = true;
					}
				}
			}
		}
	}

	void OnGUI () { //on the gui, perform the following calls
		if (textureToDisplay != null) {//if the image can be drawn
			GUI.color = new Color(1,1,1,opacity);	//set the opacity

			// The texture is drawn while time remains or while it is still partly visible. Once
			// both are spent, drawing stops.
			if (textureTimer > 0 || opacity > 0){//if the texture still needs to be shown, or is still faded in
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureToDisplay, ScaleMode.StretchToFill, true, 10.0F);	//draw the texture at the top left of the screen and stretch it to the size of the screen
			}

		}
	}
}
