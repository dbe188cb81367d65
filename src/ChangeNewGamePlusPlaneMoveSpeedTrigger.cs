/*
 * In New Game Plus only, sets the texture scroll speed of WrapTrackPlane(Clone) when the player
 * enters this trigger, either at once or after delay seconds counted down in physics steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//Changes infinite plane movespeed in new Game Plus
public class ChangeNewGamePlusPlaneMoveSpeedTrigger : MonoBehaviour {

	public float moveSpeedXToChangeTo;
	public float delay;
	public bool delayStarted;
	public GameObject thePlayer;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if (delayStarted) {
			if (delay > 0) {
				delay -= Time.fixedDeltaTime;
			} else if(GameObject.Find("Watermark") != null && GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus){
				GameObject.Find ("WrapTrackPlane(Clone)").GetComponent<MoveTextureWithPlayer> ().moveSpeedX = moveSpeedXToChangeTo;
				// The Y speed is always 0.5625 times the X value, so an X of 10 gives a Y of
				// 5.625.
				GameObject.Find ("WrapTrackPlane(Clone)").GetComponent<MoveTextureWithPlayer>().moveSpeedY = moveSpeedXToChangeTo * .5625f;
				// Removing only this component ends the countdown so the speed is set once; the
				// GameObject stays.
				Destroy(this);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			thePlayer = other.gameObject;
			if(GameObject.Find("Watermark") != null && GameObject.Find("Watermark").GetComponent<NewGamePlusControl>().isNewGamePlus){
				// A positive delay hands the work to FixedUpdate; otherwise the speeds change in
				// this same call.
				if(delay > 0){
					delayStarted = true;
				} else {
					GameObject.Find ("WrapTrackPlane(Clone)").GetComponent<MoveTextureWithPlayer> ().moveSpeedX = moveSpeedXToChangeTo;
					GameObject.Find ("WrapTrackPlane(Clone)").GetComponent<MoveTextureWithPlayer>().moveSpeedY = moveSpeedXToChangeTo * .5625f;
				}
			}
		}
	}
}
