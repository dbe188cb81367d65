/*
 * Cycles this object's Image through three sprites, 0 then 1 then 2 and back, whenever
 * activeParent is active, holding each for staticAnimTimerBase seconds of scaled game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaticAnimation : MonoBehaviour {

	public GameObject activeParent;
	public Sprite[] Images;

	public float staticAnimTimerBase;
	public float staticAnimTimer;
	public int staticAnimFrame;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (activeParent.activeSelf == true) {
			DoStaticAnimation ();
		}
	}
	
	void DoStaticAnimation() {
		if (staticAnimTimer > 0) {
			staticAnimTimer -= Time.deltaTime;
		} else {
			// Images needs at least three entries; a staticAnimFrame outside 0 to 2 changes no
			// sprite but still restarts the timer.
			if (staticAnimFrame == 2) {
				gameObject.GetComponent<Image> ().sprite = Images [0];
				staticAnimFrame = 0;
			} else if (staticAnimFrame == 0) {
				gameObject.GetComponent<Image> ().sprite = Images [1];
				staticAnimFrame = 1;
			} else if (staticAnimFrame == 1) {
				gameObject.GetComponent<Image> ().sprite = Images [2];
				staticAnimFrame = 2;
			}

			staticAnimTimer = staticAnimTimerBase;
		}
	} 
}
