/*
 * Simulates a screen-wrapping hazard by keeping copies of a trigger box one screen away; the box
 * is this object's position ± localScale/2. Start looks up the player and camera by name, and for
 * light hazards PlaceObjects spawns four copies of theObjectToSpawn, each offset by a full view
 * width or height. Each Update first refreshes the edge points and flags in DetectIfInCam. It then
 * switches the edge lights with the player's cameraFrozen flag and slides the main sound to the
 * box point nearest the player. For audio hazards it also moves the edge sound objects to the
 * opposite screen edge. inCam changes only in the trigger callbacks, against an object named
 * OnCamDetector.
 */
using UnityEngine;

public class FakeScreenWrapObject : MonoBehaviour 
{
	// assign object to spawn
	public GameObject theObjectToSpawn;
	/// <summary>
	/// Selects which behaviour runs: isLight spawns edge copies in Start and drives their Light
	/// components, while isAudio drives the AudioSource components on the main sound and on the
	/// edge objects.
	/// </summary>
	public bool isLight;
	public bool isObject;
	public bool isAudio;
	
	/// <summary>
	/// Optional light whose local y is set to +0.5 or -0.5 in its parent's space during Start; if
	/// both placement flags are set, the bottom placement wins because it is applied last.
	/// </summary>
	public GameObject theDeathTriggerLight;
	public bool placeLightAtTop;
	public bool placeLightAtBottom;
	
	/// <summary>
	/// Replaced in Start by the objects named SPPlayer1 and SPCamera1 when they exist, otherwise
	/// the inspector values stay; Update reads components from both every frame, so they must be
	/// set by then.
	/// </summary>
	public GameObject thePlayer;
	public GameObject theCamera;
	
	// Is the object in the cam
	public bool inCam;
	
	// Test camera wrap
	public bool testInLeft;
	public bool testInRight;
	public bool testInTop;
	public bool testInBottom;
	
	// Is the object at the edge of the cam
	public bool inCamEdge;
	/// <summary>
	/// True while the box straddles the matching camera edge; in Update each flag drives the edge
	/// object on the opposite side.
	/// </summary>
	public bool inLeftCamEdge;
	public bool inRightCamEdge;
	public bool inTopCamEdge;
	public bool inBottomCamEdge;
	
	// camera edge points
	public Vector3 leftEdge;
	/// <summary>
	/// Absolute x distance from the camera to the left view edge at this object's depth; doubling
	/// it gives the offset used for the left copy.
	/// </summary>
	public float leftEdgeDifference;

	public Vector3 rightEdge;
	public float rightEdgeDifference;
	
	public Vector3 topEdge;
	public float topEdgeDifference;
	
	public Vector3 bottomEdge;
	public float bottomEdgeDifference;
	
	// camera trigger world points
	public Vector3 camLeftEdge;
	/// <summary>
	/// World points of the screen edges on this object's plane, refreshed by DetectIfInCam; the
	/// audio edge objects are snapped onto their x or y.
	/// </summary>
	public Vector3 camRightEdge;
	public Vector3 camTopEdge;
	public Vector3 camBottomEdge;

	/// <summary>
	/// Sound object for the box itself: Start mutes it, the trigger callbacks enable it only while
	/// inCam, and Update keeps it at the box point nearest the player.
	/// </summary>
	public GameObject theMainDeathTriggerSound;
	
	/// <summary>
	/// Edge copies, created by PlaceObjects for lights and otherwise expected from the inspector;
	/// Update uses all four when isLight, and when isAudio checks only the left one for null.
	/// </summary>
	public GameObject theLeftEdgeObject;
	public GameObject theRightEdgeObject;
	public GameObject theTopEdgeObject;
	public GameObject theBottomEdgeObject;
	
	void Start () 
	{		
		// The lookup only overrides the inspector reference when a same-named object exists in the
		// scene.
		if (GameObject.Find("SPPlayer1") != null)
		{
			thePlayer = GameObject.Find("SPPlayer1");
		}
		
		if (GameObject.Find("SPCamera1") != null)
		{
			theCamera = GameObject.Find("SPCamera1");
		}
		
		// Edge copies are spawned only for lights; audio edge objects are not created here.
		if (isLight) 
		{
			PlaceObjects();
		}
		
		// place death light at top of trigger
		if (placeLightAtTop && theDeathTriggerLight != null)
		{
			theDeathTriggerLight.transform.localPosition = new Vector3(theDeathTriggerLight.transform.localPosition.x, .5f, theDeathTriggerLight.transform.localPosition.z);
		}
		
		// place death light at bottom of trigger
		if (placeLightAtBottom && theDeathTriggerLight != null)
		{
			// Runs after the top placement, so setting both flags leaves the light at -0.5.
			theDeathTriggerLight.transform.localPosition = new Vector3(theDeathTriggerLight.transform.localPosition.x, -.5f, theDeathTriggerLight.transform.localPosition.z);
		}
		
		// Muted until OnTriggerEnter sees the camera detector.
		if (isAudio && theMainDeathTriggerSound != null)
		{
			theMainDeathTriggerSound.GetComponent<AudioSource>().enabled = false;
		}
	}
	
	void Update () 
	{
		// Make sure its detecting if its in the cam
		DetectIfInCam();
		
		// Edge lights show only while the box is in view and the player's cameraFrozen is true;
		// out of view they are forced off.
		if (isLight)
		{
			if (inCam == true)
			{
				theLeftEdgeObject.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
				theRightEdgeObject.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
				theTopEdgeObject.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
				theBottomEdgeObject.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
			}
			else
			{
				theLeftEdgeObject.GetComponent<Light>().enabled = false;
				theRightEdgeObject.GetComponent<Light>().enabled = false;
				theTopEdgeObject.GetComponent<Light>().enabled = false;
				theBottomEdgeObject.GetComponent<Light>().enabled = false;
			}
		}
		
		// Clamps the sound's x and y independently to the box extent and keeps its z. Example: a
		// box at x=0 with scale.x=4 spans -2..2, so a player at x=5 puts the sound at x=2, and a
		// player at x=1 puts it at x=1.
		if (inCam == true && theMainDeathTriggerSound != null)
		{				
			if (thePlayer.transform.position.x > this.transform.position.x + this.transform.localScale.x / 2)
			{
				theMainDeathTriggerSound.transform.position = new Vector3(this.transform.position.x + this.transform.localScale.x / 2, theMainDeathTriggerSound.transform.position.y, theMainDeathTriggerSound.transform.position.z);
			}
			else if (thePlayer.transform.position.x < this.transform.position.x - this.transform.localScale.x / 2)
			{
				theMainDeathTriggerSound.transform.position = new Vector3(this.transform.position.x - this.transform.localScale.x / 2, theMainDeathTriggerSound.transform.position.y, theMainDeathTriggerSound.transform.position.z);
			}
			else
			{
				theMainDeathTriggerSound.transform.position = new Vector3(thePlayer.transform.position.x, theMainDeathTriggerSound.transform.position.y, theMainDeathTriggerSound.transform.position.z);
			}
			
			if (thePlayer.transform.position.y > this.transform.position.y + this.transform.localScale.y / 2)
			{
				theMainDeathTriggerSound.transform.position = new Vector3(theMainDeathTriggerSound.transform.position.x, this.transform.position.y + this.transform.localScale.y / 2, theMainDeathTriggerSound.transform.position.z);
			}
			else if (thePlayer.transform.position.y < this.transform.position.y - this.transform.localScale.y / 2)
			{
				theMainDeathTriggerSound.transform.position = new Vector3(theMainDeathTriggerSound.transform.position.x, this.transform.position.y - this.transform.localScale.y / 2, theMainDeathTriggerSound.transform.position.z);
			}
			else
			{
				theMainDeathTriggerSound.transform.position = new Vector3(theMainDeathTriggerSound.transform.position.x, thePlayer.transform.position.y, theMainDeathTriggerSound.transform.position.z);
			}
		}
				
		// Edge sounds play only while the camera is frozen and neither split screen nor
		// background/foreground wrap is on; any other state mutes all four.
		if (isAudio && theLeftEdgeObject != null)
		{
			if (thePlayer.GetComponent<PlayerMovement>().cameraFrozen == true)
			{			
				if (thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen == false && thePlayer.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap == false)
				{				
					// A box on the right screen edge sounds from the left edge object, which is
					// placed at camLeftEdge.x with its y clamped to the box against the player,
					// like a wrapped copy.
					if (inRightCamEdge == true)
					{
						if (thePlayer.transform.position.y > this.transform.position.y + this.transform.localScale.y / 2)
						{
							theLeftEdgeObject.transform.position = new Vector3(camLeftEdge.x, this.transform.position.y + this.transform.localScale.y / 2, theLeftEdgeObject.transform.position.z);
						}
						else if (thePlayer.transform.position.y < this.transform.position.y - this.transform.localScale.y / 2)
						{
							theLeftEdgeObject.transform.position = new Vector3(camLeftEdge.x, this.transform.position.y - this.transform.localScale.y / 2, theLeftEdgeObject.transform.position.z);
						}
						else
						{	
							theLeftEdgeObject.transform.position = new Vector3(camLeftEdge.x, thePlayer.transform.position.y, theLeftEdgeObject.transform.position.z);
						}
						
						theLeftEdgeObject.GetComponent<AudioSource>().enabled = true;
					}
					else
					{
						theLeftEdgeObject.GetComponent<AudioSource>().enabled = false;
					}
					
					if (inLeftCamEdge == true)
					{
						if (thePlayer.transform.position.y > this.transform.position.y + this.transform.localScale.y / 2)
						{
							theRightEdgeObject.transform.position = new Vector3(camRightEdge.x, this.transform.position.y + this.transform.localScale.y / 2, theRightEdgeObject.transform.position.z);
						}
						else if (thePlayer.transform.position.y < this.transform.position.y - this.transform.localScale.y / 2)
						{
							theRightEdgeObject.transform.position = new Vector3(camRightEdge.x, this.transform.position.y - this.transform.localScale.y / 2, theRightEdgeObject.transform.position.z);
						}
						else
						{
							theRightEdgeObject.transform.position = new Vector3(camRightEdge.x, thePlayer.transform.position.y, theRightEdgeObject.transform.position.z);
						}
						
						theRightEdgeObject.GetComponent<AudioSource>().enabled = true;
					}
					else
					{
						theRightEdgeObject.GetComponent<AudioSource>().enabled = false;
					}
					
					// Vertical counterpart: x is clamped to the box as for the main sound, and y
					// comes from the edge point; theTopEdgeObject is tied to inBottomCamEdge and
					// camBottomEdge.
					if (inBottomCamEdge == true)
					{
						if (thePlayer.transform.position.x > this.transform.position.x + this.transform.localScale.x / 2)
						{
							theTopEdgeObject.transform.position = new Vector3(this.transform.position.x + this.transform.localScale.x / 2, camBottomEdge.y, theTopEdgeObject.transform.position.z);
						}
						else if (thePlayer.transform.position.x < this.transform.position.x - this.transform.localScale.x / 2)
						{
							theTopEdgeObject.transform.position = new Vector3(this.transform.position.x - this.transform.localScale.x / 2, camBottomEdge.y, theTopEdgeObject.transform.position.z);
						}
						else
						{
							theTopEdgeObject.transform.position = new Vector3(thePlayer.transform.position.x, camBottomEdge.y, theTopEdgeObject.transform.position.z);
						}
						
						theTopEdgeObject.GetComponent<AudioSource>().enabled = true;
					}
					else
					{
						theTopEdgeObject.GetComponent<AudioSource>().enabled = false;
					}
					
					if (inTopCamEdge == true)
					{
						if (thePlayer.transform.position.x > this.transform.position.x + this.transform.localScale.x / 2)
						{
							theBottomEdgeObject.transform.position = new Vector3(this.transform.position.x + this.transform.localScale.x / 2, camTopEdge.y, theBottomEdgeObject.transform.position.z);
						}
						else if (thePlayer.transform.position.x < this.transform.position.x - this.transform.localScale.x / 2)
						{
							theBottomEdgeObject.transform.position = new Vector3(this.transform.position.x - this.transform.localScale.x / 2, camTopEdge.y, theBottomEdgeObject.transform.position.z);
						}
						else
						{
							theBottomEdgeObject.transform.position = new Vector3(thePlayer.transform.position.x, camTopEdge.y, theBottomEdgeObject.transform.position.z);
						}
						
						theBottomEdgeObject.GetComponent<AudioSource>().enabled = true;
					}
					else
					{
						theBottomEdgeObject.GetComponent<AudioSource>().enabled = false;
					}
				}
				else
				{
					theLeftEdgeObject.GetComponent<AudioSource>().enabled = false;
					theRightEdgeObject.GetComponent<AudioSource>().enabled = false;
					theTopEdgeObject.GetComponent<AudioSource>().enabled = false;
					theBottomEdgeObject.GetComponent<AudioSource>().enabled = false;
				}
			}
			else
			{
				theLeftEdgeObject.GetComponent<AudioSource>().enabled = false;
				theRightEdgeObject.GetComponent<AudioSource>().enabled = false;
				theTopEdgeObject.GetComponent<AudioSource>().enabled = false;
				theBottomEdgeObject.GetComponent<AudioSource>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Converts screen edges at this object's depth to world space to measure the half-view
	/// distance in each direction, then instantiates one copy per side offset by twice that.
	/// Example: camera at x=10 and left edge mapping to x=2 give a difference of 8, so the left
	/// copy sits 16 units left of the box. The camera position is read only once, here.
	/// </summary>
	void PlaceObjects()
	{
		// left edge object
		leftEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, theCamera.transform.position.y, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
		leftEdgeDifference = Mathf.Abs(theCamera.transform.position.x - leftEdge.x);
		theLeftEdgeObject = Instantiate(theObjectToSpawn, new Vector3(this.transform.position.x - leftEdgeDifference * 2, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;

		if (isLight == true)
		{
			// Light copies are moved 5 units toward negative z.
			theLeftEdgeObject.transform.position = new Vector3(theLeftEdgeObject.transform.position.x, theLeftEdgeObject.transform.position.y, theLeftEdgeObject.transform.position.z - 5);
		}
		
		// right edge object
		rightEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, theCamera.transform.position.y, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
		rightEdgeDifference = Mathf.Abs(theCamera.transform.position.x - rightEdge.x);					
		theRightEdgeObject = Instantiate(theObjectToSpawn, new Vector3(this.transform.position.x + rightEdgeDifference * 2, this.transform.position.y, this.transform.position.z), Quaternion.identity) as GameObject;
		
		if (isLight == true)
		{
			theRightEdgeObject.transform.position = new Vector3(theRightEdgeObject.transform.position.x, theRightEdgeObject.transform.position.y, theRightEdgeObject.transform.position.z - 5);
		}
		
		// Top edge object
		topEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.transform.position.x, 0, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
		// The distance is absolute, so both vertical offsets come out positive whichever screen
		// row maps higher in world space; the sign is applied in the spawn position.
		topEdgeDifference = Mathf.Abs(theCamera.transform.position.y - topEdge.y);					
		theTopEdgeObject = Instantiate(theObjectToSpawn, new Vector3(this.transform.position.x, this.transform.position.y + topEdgeDifference * 2, this.transform.position.z), Quaternion.identity) as GameObject;
		
		if (isLight == true)
		{
			theTopEdgeObject.transform.position = new Vector3(theTopEdgeObject.transform.position.x, theTopEdgeObject.transform.position.y, theTopEdgeObject.transform.position.z - 5);
		}
		
		// Bottom edge object
		bottomEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(theCamera.transform.position.x, Screen.height, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
		bottomEdgeDifference = Mathf.Abs(theCamera.transform.position.y - bottomEdge.y);					
		theBottomEdgeObject = Instantiate(theObjectToSpawn, new Vector3(this.transform.position.x, this.transform.position.y - bottomEdgeDifference * 2, this.transform.position.z), Quaternion.identity) as GameObject;
		
		if (isLight == true)
		{
			theBottomEdgeObject.transform.position = new Vector3(theBottomEdgeObject.transform.position.x, theBottomEdgeObject.transform.position.y, theBottomEdgeObject.transform.position.z - 5);
		}
	}
	
	void MovePlacedObjects()
	{
		
	}
	
	/// <summary>
	/// Refreshes the edge points and flags only outside split screen; in split screen the previous
	/// values stay. The screen-point z is the camera-to-object distance, so the points lie on this
	/// object's plane.
	/// </summary>
	void DetectIfInCam() 
	{
		if (thePlayer.GetComponent<SinglePlayerWrap>().SPSplitScreen == false)
		{
			camLeftEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, this.gameObject.transform.position.y, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
			camRightEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, this.gameObject.transform.position.y, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
			
			camTopEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(this.gameObject.transform.position.z, 0, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
			camBottomEdge = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(this.gameObject.transform.position.z, Screen.height, Mathf.Abs(theCamera.transform.position.z - this.gameObject.transform.position.z)));
			
			// A flag is true when the box centre is strictly within half the box size of the edge.
			// Example: camLeftEdge.x=-8 and scale.x=2 give true for -9 < x < -7.
			if (this.transform.position.x > camLeftEdge.x - this.transform.localScale.x / 2 && this.transform.position.x < camLeftEdge.x + this.transform.localScale.x / 2)
			{
				inLeftCamEdge = true;
			}
			else
			{
				inLeftCamEdge = false;
			}
			
			if (this.transform.position.x > camRightEdge.x - this.transform.localScale.x / 2 && this.transform.position.x < camRightEdge.x + this.transform.localScale.x / 2)
			{
				inRightCamEdge = true;
			}
			else
			{
				inRightCamEdge = false;
			}
			
			// inTopCamEdge is tested against camBottomEdge, and inBottomCamEdge against
			// camTopEdge.
			if (this.transform.position.y > camBottomEdge.y - this.transform.localScale.y / 2 && this.transform.position.y < camBottomEdge.y + this.transform.localScale.y / 2)
			{
				inTopCamEdge = true;
			}
			else
			{
				inTopCamEdge = false;
			}
			
			if (this.transform.position.y > camTopEdge.y - this.transform.localScale.y / 2 && this.transform.position.y < camTopEdge.y + this.transform.localScale.y / 2)
			{
				inBottomCamEdge = true;
			}
			else
			{
				inBottomCamEdge = false;
			}
		}	
	}
	
	/// <summary>
	/// Matches the other collider by its exact GameObject name; only OnCamDetector toggles inCam
	/// and the main sound.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "OnCamDetector")
		{
			inCam = true;
			
			if (isAudio && theMainDeathTriggerSound != null)
			{
				theMainDeathTriggerSound.GetComponent<AudioSource>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Mirror of OnTriggerEnter: leaving the detector clears inCam and mutes the main sound, which
	/// also stops Update moving it.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "OnCamDetector")
		{
			inCam = false;
			
			if (isAudio && theMainDeathTriggerSound != null)
			{
				theMainDeathTriggerSound.GetComponent<AudioSource>().enabled = false;
			}
		}
	}
}
