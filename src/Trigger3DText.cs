/*
 * Shows a credit text object once the player first enters this trigger, then fades it in, holds it
 * and fades it out. Start picks up the camera by scene name, Update resolves the text as a named
 * child of that camera, and OnTriggerEnter starts the sequence through TriggerThe3DText. The steps
 * run in strict order: wait out delay, raise alpha at fadeInSpeed per second, count down
 * displayTime, lower alpha at fadeOutSpeed, then stop.
 */
using UnityEngine;

public class Trigger3DText : MonoBehaviour {
	public bool triggered;
	public GameObject theCamera;
	public GameObject the3DText;

	/// <summary>
	/// These flags choose which camera child becomes the3DText; if several are set, the first one
	/// checked in Update's chain wins.
	/// </summary>
	public bool designAndCode;
	public bool logan;
	public bool art;
	public bool amalachi;
	public bool david;
	public bool ian;
	public bool jason;
	public bool jesse;
	public bool mj;
	public bool royce;
	public bool sound;
	public bool uiAndGraphicDesign;

	public float delay;
	public bool displayingThe3DText;
	public float displayTime;
	public float fadeInSpeed;
	public bool fadedIn;
	public float fadeOutSpeed;
	public bool fadedOut;

	// Use this for initialization
	void Start () {
		// When no object of that name exists, theCamera keeps whatever was assigned in the
		// inspector.
		if(GameObject.Find("SPCamera1") != null) {
			theCamera = GameObject.Find("SPCamera1");
		}
	}

	// Update is called once per frame
	void Update () {
		// Runs every frame until the3DText is assigned; a set flag needs the matching named child
		// directly under theCamera.
		if(the3DText == null){
			if(designAndCode){
				the3DText = theCamera.transform.Find("DesignAndCode").gameObject;
			} else if(logan){
				the3DText = theCamera.transform.Find("CreditPersonA").gameObject;
			} else if(art){
				the3DText = theCamera.transform.Find("Art").gameObject;
			} else if(amalachi){
				the3DText = theCamera.transform.Find("CreditPersonB").gameObject;
			} else if(david){
				the3DText = theCamera.transform.Find("CreditPersonC").gameObject;
			} else if(ian){
				the3DText = theCamera.transform.Find("CreditPersonD").gameObject;
			} else if(jason){
				the3DText = theCamera.transform.Find("CreditPersonE").gameObject;
			} else if(jesse){
				the3DText = theCamera.transform.Find("CreditPersonF").gameObject;
			} else if(mj){
				the3DText = theCamera.transform.Find("CreditPersonG").gameObject;
			} else if(royce){
				the3DText = theCamera.transform.Find("CreditPersonH").gameObject;
			} else if(sound){
				the3DText = theCamera.transform.Find("Sound").gameObject;
			} else if(uiAndGraphicDesign){
				the3DText = theCamera.transform.Find("UIAndGraphicDesign").gameObject;
			}
		}
		if(displayingThe3DText) {
			if(delay > 0f){
				delay -= Time.deltaTime;
			} else {
				the3DText.GetComponent<Renderer>().enabled = true;
				if(!fadedIn) {
					// Alpha rises by fadeInSpeed times the frame time; at fadeInSpeed 2 and 60
					// frames per second it gains about 0.033 per frame and reaches 1 after roughly
					// half a second.
					the3DText.GetComponent<Renderer>().material.color = new Color(the3DText.GetComponent<Renderer>().material.color.r, the3DText.GetComponent<Renderer>().material.color.g, the3DText.GetComponent<Renderer>().material.color.b, the3DText.GetComponent<Renderer>().material.color.a + (fadeInSpeed * Time.deltaTime));
					if(the3DText.GetComponent<Renderer>().material.color.a >= 1f){
						fadedIn = true;
					}
				} else if(displayTime > 0f){
					displayTime -= Time.deltaTime;
				} else if(!fadedOut) {
					the3DText.GetComponent<Renderer>().material.color = new Color(the3DText.GetComponent<Renderer>().material.color.r, the3DText.GetComponent<Renderer>().material.color.g, the3DText.GetComponent<Renderer>().material.color.b, the3DText.GetComponent<Renderer>().material.color.a - (fadeOutSpeed * Time.deltaTime));
					if(the3DText.GetComponent<Renderer>().material.color.a <= 0f){
						fadedOut = true;
					}
				} else {
					// Ending the sequence leaves the renderer enabled with alpha at or below zero.
					displayingThe3DText = false;
				}
			}
		}
	}

	void TriggerThe3DText(){
		// Alpha is zeroed before the sequence starts so the fade-in begins from transparent.
		Color theColor = the3DText.GetComponent<Renderer>().material.color;
		theColor.a = 0f;
		the3DText.GetComponent<Renderer>().material.color = theColor;
		displayingThe3DText = true;
	}

	void OnTriggerEnter(Collider other){
		if(!triggered) {
			if(other.gameObject.tag == "Player"){
				TriggerThe3DText();
				triggered = true;
			}
		}
	}
}
