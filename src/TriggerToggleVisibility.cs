/*
 * When the player enters, optionally after a delay, the listed objects and several camera effects
 * on SPCamera1 are toggled. The entry or the delay countdown calls DoTheTriggerProcess, which sets
 * triggered and appends this object to GameControl's list. The next FixedUpdate then performs the
 * toggles once and clears triggered. A full-screen black texture drawn in OnGUI can also be
 * switched on, and afterwards the object or this component can be destroyed, or later triggers
 * blocked with onlyTriggerOnce.
 */
using UnityEngine;

public class TriggerToggleVisibility : MonoBehaviour {

	public GameObject[] objectsToTrigger;
	
	public bool triggered;
	
	public bool toggleSunShafts;
	
	public bool toggleFogScript;
	
	public bool toggleScreenTextures;
	
	public bool toggleGUIBlack;
	public Texture2D	blackGUI;
	public bool blackGUIOn;
	
	public bool toggleBloom;
	
	public bool destroyAfterTrigger;
	public bool destroyThisScriptAfterTrigger;

	public float delay;
	public bool delayStarted;
	
	public bool onlyTriggerOnce;
	public bool dontTriggerAgain;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		
		if(delayStarted == true){
			if(delay>0){
				delay -= Time.fixedDeltaTime;
			}else{
				DoTheTriggerProcess();
				delayStarted = false;
			}
		}
		
		// Each effect is flipped rather than set, so a second trigger undoes the first, while the
		// black overlay is only ever switched on.
		if(dontTriggerAgain == false){
		if(triggered == true){
			if(objectsToTrigger.Length > 0){
				for(int i=0;i<objectsToTrigger.Length;i++){
					objectsToTrigger[i].GetComponent<ToggleVisibility>().ToggleVis();
				}
			}
			
			if(toggleSunShafts==true){
				if(GameObject.Find ("SPCamera1").GetComponent<SunShafts>().enabled==true){
					GameObject.Find ("SPCamera1").GetComponent<SunShafts>().enabled=false;
				}else{
					GameObject.Find ("SPCamera1").GetComponent<SunShafts>().enabled=true;
				}
			}
			
			if(toggleBloom==true){
				if(GameObject.Find ("SPCamera1").GetComponent<Bloom>().enabled==true){
					GameObject.Find ("SPCamera1").GetComponent<Bloom>().enabled=false;
				}else{
					GameObject.Find ("SPCamera1").GetComponent<Bloom>().enabled=true;
				}
			}
			
			if(toggleFogScript==true){
				if(GameObject.Find ("SPCamera1").GetComponent<GlobalFog>().enabled==true){
					GameObject.Find ("SPCamera1").GetComponent<GlobalFog>().enabled=false;
				}else{
					GameObject.Find ("SPCamera1").GetComponent<GlobalFog>().enabled=true;
				}
			}
			
			if(toggleScreenTextures==true){
				if(GameObject.Find ("SPCamera1").GetComponent<ScreenOverlay>().enabled==true){
					GameObject.Find ("SPCamera1").GetComponent<ScreenOverlay>().enabled=false;
				}else{
					GameObject.Find ("SPCamera1").GetComponent<ScreenOverlay>().enabled=true;
				}
			}
			
			if(toggleGUIBlack){
				if(blackGUIOn == false){
					blackGUIOn = true;
				}
			}
			
			// Clearing triggered here means the toggles run exactly once for each call to
			// DoTheTriggerProcess.
			triggered = false;
			
			if(destroyAfterTrigger==true){
				Destroy(gameObject);
			}
			
			if(destroyThisScriptAfterTrigger==true){
				Destroy(this);
			}
			
			if(onlyTriggerOnce==true){
				dontTriggerAgain = true;
			}
		}
		}
	}
	
	public void DoTheTriggerProcess(){
		triggered = true;
		
		if(GameControl.control!=null){
			// The array grows by one through a copy. With a count of 3 and three stored entries, a
			// new array of 4 is made, the old entries are copied in, and this object is stored at
			// index 3.
			GameObject[] tempToggleVisArray = new GameObject[(GameControl.control.toggleVisTriggersCount)+1];
			GameControl.control.toggleVisTriggers.CopyTo(tempToggleVisArray,0);
			GameControl.control.toggleVisTriggers = tempToggleVisArray;
			GameControl.control.toggleVisTriggers[GameControl.control.toggleVisTriggers.Length-1] = gameObject;
			GameControl.control.toggleVisTriggersCount++;
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			// With no delay, the trigger process runs immediately; otherwise FixedUpdate counts
			// the delay down and runs it then.
			if(delay<=0){
				DoTheTriggerProcess();
			}else{
				delayStarted = true;
			}
		}
	}
	
	void OnGUI(){
		if(blackGUIOn == true){
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), blackGUI);
		}
	}
	
}
