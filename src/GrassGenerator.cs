/*
 * Builds a horizontal strip of grass from inspector prefabs. grassNumber (1 to 10) picks a prefab
 * set, and grassDirection (-1, 0, 1) picks its left end, middle or right end. Each Spawn method
 * sets the direction, picks the piece, advances the running offset nextLeftPos (downward) or
 * nextRightPos (upward), and instantiates the piece at this transform's x plus that offset,
 * rotated (90, 180, 0). Every piece is parented under an object named theObjectGroupName, which is
 * created at this transform's position the first time it is needed. Set grassNumber before
 * spawning, and call ResetLeftAndRightValues to start a new strip.
 */
using UnityEngine;

public class GrassGenerator : MonoBehaviour {

	/// <summary>
	/// The holder is found with GameObject.Find on every spawn, so any existing scene object with
	/// this name becomes the parent.
	/// </summary>
	public string theObjectGroupName;
	
	// select which grass piece
	public int grassNumber;
	/// <summary>
	/// -1 selects EndLeft, 0 Normal and 1 EndRight; each Spawn method overwrites this before
	/// picking.
	/// </summary>
	public int grassDirection;
	
	
	
	/// <summary>
	/// Running x offset for the left side. Each left spawn subtracts from it before placing, so it
	/// holds the offset of the last left piece.
	/// </summary>
	public float nextLeftPos;
	
	/// <summary>
	/// Running x offset for the right side. Each right spawn adds to it before placing.
	/// </summary>
	public float nextRightPos;
	
	
	// normal
	public GameObject grass1Normal;
	/// <summary>
	/// Each set has three prefabs (middle, left end, right end), and set N is used when grassNumber
	/// equals N.
	/// </summary>
	public GameObject grass1EndLeft;
	public GameObject grass1EndRight;
	public GameObject grass2Normal;
	public GameObject grass2EndLeft;
	public GameObject grass2EndRight;
	public GameObject grass3Normal;
	public GameObject grass3EndLeft;
	public GameObject grass3EndRight;
	public GameObject grass4Normal;
	public GameObject grass4EndLeft;
	public GameObject grass4EndRight;
	public GameObject grass5Normal;
	public GameObject grass5EndLeft;
	public GameObject grass5EndRight;
	public GameObject grass6Normal;
	public GameObject grass6EndLeft;
	public GameObject grass6EndRight;
	public GameObject grass7Normal;
	public GameObject grass7EndLeft;
	public GameObject grass7EndRight;
	public GameObject grass8Normal;
	public GameObject grass8EndLeft;
	public GameObject grass8EndRight;
	public GameObject grass9Normal;
	public GameObject grass9EndLeft;
	public GameObject grass9EndRight;
	public GameObject grass10Normal;
	public GameObject grass10EndLeft;
	public GameObject grass10EndRight;
	
	// which to use
	public GameObject theGrassPieceToUse;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Looks up the prefab by direction, then by number. If grassNumber is outside 1 to 10, nothing
	/// is assigned and theGrassPieceToUse keeps the previous choice.
	/// </summary>
	public void PickWhichGrassPieceToUse () {
		if(grassDirection == -1) {
			if(grassNumber == 1) {
				theGrassPieceToUse = grass1EndLeft;
			}
			else if(grassNumber == 2) {
				theGrassPieceToUse = grass2EndLeft;
			}
			else if(grassNumber == 3) {
				theGrassPieceToUse = grass3EndLeft;
			}
			else if(grassNumber == 4) {
				theGrassPieceToUse = grass4EndLeft;
			}
			else if(grassNumber == 5) {
				theGrassPieceToUse = grass5EndLeft;
			}
			else if(grassNumber == 6) {
				theGrassPieceToUse = grass6EndLeft;
			}
			else if(grassNumber == 7) {
				theGrassPieceToUse = grass7EndLeft;
			}
			else if(grassNumber == 8) {
				theGrassPieceToUse = grass8EndLeft;
			}
			else if(grassNumber == 9) {
				theGrassPieceToUse = grass9EndLeft;
			}
			else if(grassNumber == 10) {
				theGrassPieceToUse = grass10EndLeft;
			}
		}
		else if(grassDirection == 0) {
			if(grassNumber == 1) {
				theGrassPieceToUse = grass1Normal;
			}
			else if(grassNumber == 2) {
				theGrassPieceToUse = grass2Normal;
			}
			else if(grassNumber == 3) {
				theGrassPieceToUse = grass3Normal;
			}
			else if(grassNumber == 4) {
				theGrassPieceToUse = grass4Normal;
			}
			else if(grassNumber == 5) {
				theGrassPieceToUse = grass5Normal;
			}
			else if(grassNumber == 6) {
				theGrassPieceToUse = grass6Normal;
			}
			else if(grassNumber == 7) {
				theGrassPieceToUse = grass7Normal;
			}
			else if(grassNumber == 8) {
				theGrassPieceToUse = grass8Normal;
			}
			else if(grassNumber == 9) {
				theGrassPieceToUse = grass9Normal;
			}
			else if(grassNumber == 10) {
				theGrassPieceToUse = grass10Normal;
			}
		}
		else if(grassDirection == 1) {
			if(grassNumber == 1) {
				theGrassPieceToUse = grass1EndRight;
			}
			else if(grassNumber == 2) {
				theGrassPieceToUse = grass2EndRight;
			}
			else if(grassNumber == 3) {
				theGrassPieceToUse = grass3EndRight;
			}
			else if(grassNumber == 4) {
				theGrassPieceToUse = grass4EndRight;
			}
			else if(grassNumber == 5) {
				theGrassPieceToUse = grass5EndRight;
			}
			else if(grassNumber == 6) {
				theGrassPieceToUse = grass6EndRight;
			}
			else if(grassNumber == 7) {
				theGrassPieceToUse = grass7EndRight;
			}
			else if(grassNumber == 8) {
				theGrassPieceToUse = grass8EndRight;
			}
			else if(grassNumber == 9) {
				theGrassPieceToUse = grass9EndRight;
			}
			else if(grassNumber == 10) {
				theGrassPieceToUse = grass10EndRight;
			}
		}
	}
	
	/// <summary>
	/// Puts the next left or right piece relative to this transform again; SpawnGrassMiddle does
	/// not use these offsets.
	/// </summary>
	public void ResetLeftAndRightValues () {
		nextLeftPos = 0;
		nextRightPos = 0;
	}
	
	/// <summary>
	/// Places the middle piece exactly at this transform's position without changing either offset,
	/// so it anchors the runs to its left and right.
	/// </summary>
	public void SpawnGrassMiddle () {
		grassDirection = 0;
		
		PickWhichGrassPieceToUse();
		
		// The holder is created only when no object with the group name exists; the empty branch
		// is the found case.
		if(GameObject.Find(theObjectGroupName) != null) {
		}
		else {
			GameObject emptyGrassPieceHolder = new GameObject();
			emptyGrassPieceHolder.name = theObjectGroupName;
			
			emptyGrassPieceHolder.transform.position = transform.position;
		}
		
		// top end instantiate
		GameObject grassTopEnd = Instantiate(theGrassPieceToUse, transform.position,
			Quaternion.Euler(90, 180, 0)) as GameObject;
		
		/// spawn object.
		if(GameObject.Find(theObjectGroupName) != null) {
			// Find runs again, so the piece is parented to whatever object now has the name, and
			// setting parent keeps the piece's world position.
			grassTopEnd.transform.parent = GameObject.Find(theObjectGroupName).transform;
		}
	}
	
	public void SpawnGrassNormalLeft () {
		grassDirection = 0;
		
		PickWhichGrassPieceToUse();
		
		// Each call moves 40 units further left before placing, so after a reset three calls place
		// pieces at x - 40, x - 80 and x - 120.
		nextLeftPos = nextLeftPos - 40f;
		
		if(GameObject.Find(theObjectGroupName) != null) {
		}
		else {
			GameObject emptyGrassPieceHolder = new GameObject();
			emptyGrassPieceHolder.name = theObjectGroupName;
			
			emptyGrassPieceHolder.transform.position = transform.position;
		}
		
		// top end instantiate
		GameObject grassTopEnd = Instantiate(theGrassPieceToUse,
			new Vector3(transform.position.x + nextLeftPos,
			            transform.position.y, transform.position.z),
			Quaternion.Euler(90, 180, 0)) as GameObject;
		
		/// spawn object.
		if(GameObject.Find(theObjectGroupName) != null) {
			grassTopEnd.transform.parent = GameObject.Find(theObjectGroupName).transform;
		}
	}
	
	public void SpawnGrassEndLeft () {
		grassDirection = -1;
		
		PickWhichGrassPieceToUse();
		
		// difference between the below is the width of the different pieces
		if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 1) {
			nextLeftPos = nextLeftPos - 25f;
		}
		else if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 1.5f) {
			nextLeftPos = nextLeftPos - 27.5f;
		}
		else if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 2f) {
			nextLeftPos = nextLeftPos - 30f;
		}
		else if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 2.5f) {
			nextLeftPos = nextLeftPos - 32.5f;
		}
		else {
			print("need to customize for this one");
		}
		
		
		if(GameObject.Find(theObjectGroupName) != null) {
		}
		else {
			GameObject emptyGrassPieceHolder = new GameObject();
			emptyGrassPieceHolder.name = theObjectGroupName;
			
			emptyGrassPieceHolder.transform.position = transform.position;
		}
		
		// top end instantiate
		
		GameObject grassTopEnd;
		
		// Prefabs with z scale 0.5 are lowered by a quarter of this generator's own y scale (y
		// scale 4 lowers them 1 unit). These four named end pieces are also shifted right by an
		// eighth of the generator's x scale.
		if(theGrassPieceToUse.transform.localScale.z == 0.5f) {
			
			if(theGrassPieceToUse.name == "SummerGrassPiece01EndL" || theGrassPieceToUse.name ==
				"SummerGrassPiece06EndL" || theGrassPieceToUse.name == "SummerGrassPiece09EndL" ||
				theGrassPieceToUse.name == "SummerGrassPiece10EndL") {
				
				/// make right size offset here.
				grassTopEnd = Instantiate(theGrassPieceToUse,
				                          new Vector3(transform.position.x + nextLeftPos + transform.localScale.x / 8f,
				transform.position.y - transform.localScale.y / 4f, transform.position.z),
				Quaternion.Euler(90, 180, 0)) as GameObject;
			}
			else {
				grassTopEnd = Instantiate(theGrassPieceToUse,
				                          new Vector3(transform.position.x + nextLeftPos,
				transform.position.y - transform.localScale.y / 4f, transform.position.z),
				Quaternion.Euler(90, 180, 0)) as GameObject;
			}
		}
		else {
			// Among full-height left ends, only this named prefab gets the x / 8 shift.
			if(theGrassPieceToUse.name == "SummerGrassPiece07EndL") {
				grassTopEnd = Instantiate(theGrassPieceToUse,
				                          new Vector3(transform.position.x + nextLeftPos + transform.localScale.x / 8f,
				transform.position.y, transform.position.z),
				Quaternion.Euler(90, 180, 0)) as GameObject;
			}
			else {
				grassTopEnd = Instantiate(theGrassPieceToUse,
				                          new Vector3(transform.position.x + nextLeftPos,
				transform.position.y, transform.position.z),
				Quaternion.Euler(90, 180, 0)) as GameObject;
			}
		}
		
		/// spawn object.
		if(GameObject.Find(theObjectGroupName) != null) {
			grassTopEnd.transform.parent = GameObject.Find(theObjectGroupName).transform;
		}
	}
	
	
	public void SpawnGrassNormalRight () {
		grassDirection = 0;
		
		PickWhichGrassPieceToUse();
		
		// Mirrors SpawnGrassNormalLeft, moving 40 units further right on each call.
		nextRightPos = nextRightPos + 40f;
		
		if(GameObject.Find(theObjectGroupName) != null) {
		}
		else {
			GameObject emptyGrassPieceHolder = new GameObject();
			emptyGrassPieceHolder.name = theObjectGroupName;
			
			emptyGrassPieceHolder.transform.position = transform.position;
		}
		
		// top end instantiate
		GameObject grassTopEnd = Instantiate(theGrassPieceToUse,
		                                     new Vector3(transform.position.x + nextRightPos,
			transform.position.y, transform.position.z),
			Quaternion.Euler(90, 180, 0)) as GameObject;
		
		/// spawn object.
		if(GameObject.Find(theObjectGroupName) != null) {
			grassTopEnd.transform.parent = GameObject.Find(theObjectGroupName).transform;
		}
	}
	
	public void SpawnGrassEndRight () {
		grassDirection = 1;
		
		PickWhichGrassPieceToUse();
		
		// difference between the below is the width of the different pieces
		if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 1) {
			nextRightPos = nextRightPos + 25f;
		}
		else if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 1.5f) {
			nextRightPos = nextRightPos + 27.5f;
		}
		else if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 2f) {
			nextRightPos = nextRightPos + 30f;
		}
		else if(Mathf.Abs(theGrassPieceToUse.transform.localScale.x) == 2.5f) {
			nextRightPos = nextRightPos + 32.5f;
		}
		else {
			print("need to customize for this one");
		}
		
		
		if(GameObject.Find(theObjectGroupName) != null) {
		}
		else {
			GameObject emptyGrassPieceHolder = new GameObject();
			emptyGrassPieceHolder.name = theObjectGroupName;
			
			emptyGrassPieceHolder.transform.position = transform.position;
		}
		
		// top end instantiate
		
		GameObject grassTopEnd;
		
		// The 0.5 z-scale drop applies here too, but no prefab on this side gets the x / 8 shift.
		if(theGrassPieceToUse.transform.localScale.z == 0.5f) {
			grassTopEnd = Instantiate(theGrassPieceToUse,
			                          new Vector3(transform.position.x + nextRightPos,
				transform.position.y - transform.localScale.y / 4f, transform.position.z),
				Quaternion.Euler(90, 180, 0)) as GameObject;
		}
		else {
			grassTopEnd = Instantiate(theGrassPieceToUse,
			                          new Vector3(transform.position.x + nextRightPos,
				transform.position.y, transform.position.z),
				Quaternion.Euler(90, 180, 0)) as GameObject;
		}
		
		/// spawn object.
		if(GameObject.Find(theObjectGroupName) != null) {
			grassTopEnd.transform.parent = GameObject.Find(theObjectGroupName).transform;
		}
	}


}
