/*
 * Moves an object in world space between startPos01 and stopPos01 over travelTime01 seconds,
 * advancing each frame with Time.deltaTime. While reverseMoving01 is set, the same elapsed time
 * counts down, so the object heads back toward the start.
 */
using UnityEngine;

public class LerpMoveBackAndForth : MonoBehaviour {
	
	public Vector3 startPos01;
	public Vector3 stopPos01;
	public float travelTime01;
	private float timePassed01;
	public float timeRatio01;
	public bool startMoving01 = false;
	public bool reverseMoving01 = false;
	[HideInInspector]
	public float speed;
	
	public Vector3 startPos02;
	public Vector3 stopPos02;
	public float travelTime02;
	private float timePassed02;
	public float timeRatio02;
	public bool startMoving02 = false;
	[HideInInspector]
	public float speed02;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(startMoving01 == true){
			timeRatio01 = timePassed01/travelTime01;
			transform.position = new Vector3( Mathf.Lerp(startPos01.x, stopPos01.x, timeRatio01), Mathf.Lerp(startPos01.y, stopPos01.y, timeRatio01), Mathf.Lerp(startPos01.z, stopPos01.z, timeRatio01) );
			
			// Flipping this mid-leg reverses from the current point, because a single timePassed01
			// is both added to and subtracted from.
			if(reverseMoving01 == true){
				if(timeRatio01 > 0){
					timePassed01 -= Time.deltaTime;
				}
			}else{
				if(timeRatio01 < 1){
					timePassed01 += Time.deltaTime;
				}
			}
		}
		
	}
}
