/*
 * When isLight is set, flips the attached Light on and off at random intervals. While it is off,
 * timeBeforeOn counts down; while it is on, timeToStayOn counts down. Each switch draws the next
 * phase's length from that phase's min–max range.
 */
using UnityEngine;

public class OnOffFlickerLightning : MonoBehaviour {

    public bool isLight;

    public float timeBeforeOnMin;
    public float timeBeforeOnMax;
    public float timeBeforeOn;

    public float timeToStayOnMin;
    public float timeToStayOnMax;
    public float timeToStayOn;
	// Use this for initialization
	void Start () {
        timeBeforeOn = Random.Range(timeBeforeOnMin, timeBeforeOnMax);
        timeToStayOn = Random.Range(timeToStayOnMin, timeToStayOnMax);
    }
	
	// Update is called once per frame
	void Update () {
		if(isLight == true) {
            if(gameObject.GetComponent<Light>().enabled == false) {
                if(timeBeforeOn > 0) {
                    timeBeforeOn -= Time.deltaTime;
                }
                else {
                    // The on-time is redrawn at the moment of switching on, so the value drawn in
                    // Start is replaced before it is ever used.
                    timeToStayOn = Random.Range(timeToStayOnMin, timeToStayOnMax);
                    gameObject.GetComponent<Light>().enabled = true;
                }
            }
            else {
                if(timeToStayOn > 0) {
                    timeToStayOn -= Time.deltaTime;
                }
                else {
                    timeBeforeOn = Random.Range(timeBeforeOnMin, timeBeforeOnMax);
                    gameObject.GetComponent<Light>().enabled = false;
                }
            }
        }
	}
}
