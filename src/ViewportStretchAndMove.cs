using UnityEngine;

//This script is used in the preload scene only for the small viewport at the left side of the screen.

public class ViewportStretchAndMove : MonoBehaviour {

	/// <summary>
	/// Viewport rects use screen fractions from 0 to 1, so 0.5 is the middle of the screen.
	/// </summary>
	public float startPositionX;
	public float startPositionY;

	//moveDir is to decide whether or not it should be moving left or right on the x axis of the screen.
	public int moveDir;

	//moveSpeed is the actual speed that the viewport moves.
	public float moveSpeedMin;
	/// <summary>
	/// Random.Range on floats returns a value between min and max. It is picked once in Start.
	/// </summary>
	public float moveSpeedMax;
	/// <summary>
	/// The speed is added every frame without Time.deltaTime, so it is per frame. For example, 0.01
	/// at 60 fps crosses the whole width in about 1.7 s.
	/// </summary>
	public float moveSpeed;

	//stretchDir is to decide whether or not it should stretch or shrink.
	public int stretchDir;

	//stretchSpeed is the actual speed that the viewport stretches/shrinks.
	public float stretchSpeedMin;
	public float stretchSpeedMax;
	/// <summary>
	/// The stretch is also per frame. The width bounces between 0 and 0.5, and the height is always
	/// the full screen.
	/// </summary>
	public float stretchSpeed;

	// Use this for initialization
	void Start () {
		GetComponent<Camera>().rect = new Rect(startPositionX,startPositionY,0.25f,1);

		//Set the random speeds. Different for each level completion.
		moveSpeed = Random.Range(moveSpeedMin, moveSpeedMax);
		stretchSpeed = Random.Range(stretchSpeedMin, stretchSpeedMax);
	}
	
	// Update is called once per frame
	void Update () {
		
		//The viewport is being moved and stretched
		GetComponent<Camera>().rect = new Rect(
			(GetComponent<Camera>().pixelRect.x / Screen.width) + (moveSpeed * moveDir),
			(GetComponent<Camera>().pixelRect.y / Screen.height),
			(GetComponent<Camera>().pixelRect.width / Screen.width) + stretchSpeed * stretchDir,
			1);

		//When the viewport gets to the right side of the screen, make it stop moving there and start moving toward the left.
		if(GetComponent<Camera>().rect.x > 1){
			//Set viewport to the far right side of the screen.
			GetComponent<Camera>().rect = new Rect(1,
			                                             (GetComponent<Camera>().pixelRect.y / Screen.height),
			                                             (GetComponent<Camera>().pixelRect.width / Screen.width),
			                                             1);
			//Viewport should now start moving toward the left.
			moveDir = -1;
		}

		//When the viewport gets to the left side of the screen, make it stop moving there and start moving toward the right.
		if(GetComponent<Camera>().rect.x < 0){
			//Set viewport to the far left side of the screen.
			GetComponent<Camera>().rect = new Rect(0,
			                                             (GetComponent<Camera>().pixelRect.y / Screen.height),
			                                             (GetComponent<Camera>().pixelRect.width / Screen.width),
			                                             1);
			//Viewport should now start moving toward the right.
			moveDir = 1;
		}

		//When the viewport gets to a certain width, stop stretching it and begin shrinking it.
		if(GetComponent<Camera>().rect.width > 0.5f){
			//Sets the viewport to the correct width that is to be stopped at before shrinking.
			GetComponent<Camera>().rect = new Rect((GetComponent<Camera>().pixelRect.x / Screen.width),
			                                             (GetComponent<Camera>().pixelRect.y / Screen.height),
			                                             0.5f,
			                                             1);
			// Position and width are read back from pixelRect divided by the screen size each
			// frame, not from stored fractions.
			stretchDir = -1;
		}

		//When the viewport gets to a certain width, stop shrinking it and begin stretching it.
		if(GetComponent<Camera>().rect.width < 0){
			//Sets the viewport to the correct width that is to be stopped at before stretching.
			GetComponent<Camera>().rect = new Rect((GetComponent<Camera>().pixelRect.x / Screen.width),
			                                             (GetComponent<Camera>().pixelRect.y / Screen.height),
			                                             0,
			                                             1);
			// At zero width the viewport stops shrinking and grows again from that size.
			stretchDir = 1;
		}
	}
}
