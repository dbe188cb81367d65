/*
 * Sets up a ground tile's edge decorations once, when it starts. It picks one of three cap sets
 * (default, fall or winter) from the fall and winter flags and destroys the holders of the sets it
 * does not use. It then unparents the chosen caps, places and sizes them around the tile, shows
 * only the edges flagged top, bottom, left and right, and destroys the hidden ones. Afterwards it
 * re-parents caps to tiles that move or sit under a parent, assigns foreground or background
 * layers, and adjusts the fall-only pieces. In the editor, gizmo cubes mark the enabled edges.
 */
using UnityEngine;

public class GroundEdgeControl : MonoBehaviour {

	/// <summary>
	/// When set, Start moves the GroundVisuals child and the caps to layer 18; backgroundTile uses
	/// 19 and runs second, so it wins if both are set.
	/// </summary>
	public bool foregroundTile;
	public bool backgroundTile;
	public Shader foregroundTileShader;
	public Shader foregroundEdgesShader;
	public Shader backgroundTileShader;
	public Shader backgroundEdgesShader;
	/// <summary>
	/// Each cap is paired with a holder. Start unparents and positions the holder, then unparents
	/// the cap, and destroys every holder before it ends, so only the cap objects remain.
	/// </summary>
	public GameObject topCap;
	public GameObject topCapHolder;
	public GameObject bottomCap;
	public GameObject bottomCapHolder;
	public GameObject leftCap;
	public GameObject leftCapHolder;
	public GameObject rightCap;
	public GameObject rightCapHolder;
	public GameObject topCapEndRight;
	public GameObject topCapEndRightHolder;
	public GameObject topCapEndLeft;
	public GameObject topCapEndLeftHolder;
	/// <summary>
	/// Goes onto the GroundVisuals child's renderer; Start replaces it with the fall or winter
	/// material first when those flags are set.
	/// </summary>
	public Material groundVisuals;

	/// <summary>
	/// Start copies these into the default cap fields when fall is set, so later code handles one
	/// set of names; otherwise their holders are destroyed.
	/// </summary>
	public GameObject fallTopCap;
	public GameObject fallTopCapHolder;
	public GameObject fallBottomCap;
	public GameObject fallBottomCapHolder;
	public GameObject fallLeftCap;
	public GameObject fallLeftCapHolder;
	public GameObject fallRightCap;
	public GameObject fallRightCapHolder;
	public GameObject fallTopCapEndRight;
	public GameObject fallTopCapEndRightHolder;
	public GameObject fallTopCapEndLeft;
	public GameObject fallTopCapEndLeftHolder;
	/// <summary>
	/// Used only when both fall and bottom are set. A z scale of -0.5 flips the fall top cap so it
	/// lines the bottom edge.
	/// </summary>
	public GameObject fallTopCapReverse;
	public GameObject fallTopCapReverseHolder;
	public GameObject fallTopCapEndRightReverse;
	public GameObject fallTopCapEndRightReverseHolder;
	public GameObject fallTopCapEndReverseLeft;
	public GameObject fallTopCapEndLeftReverseHolder;
	public Material fallGroundVisuals;

	public GameObject fallTopCapUG;
	public GameObject fallTopCapUGHolder;
	public GameObject fallBottomCapUG;
	public GameObject fallBottomCapUGHolder;
	public GameObject fallLeftCapUG;
	public GameObject fallLeftCapUGHolder;
	public GameObject fallRightCapUG;
	public GameObject fallRightCapUGHolder;

	/// <summary>
	/// Start copies these into the default fields when winter is set; otherwise their holders are
	/// destroyed.
	/// </summary>
	public GameObject winterTopCap;
	public GameObject winterTopCapHolder;
	public GameObject winterBottomCap;
	public GameObject winterBottomCapHolder;
	public GameObject winterLeftCap;
	public GameObject winterLeftCapHolder;
	public GameObject winterRightCap;
	public GameObject winterRightCapHolder;
	public GameObject winterTopCapEndRight;
	public GameObject winterTopCapEndRightHolder;
	public GameObject winterTopCapEndLeft;
	public GameObject winterTopCapEndLeftHolder;
	public Material winterGroundVisuals;

	public Material groundToggleOnWrap01;
	public Material groundToggleOnWrap02;
	public Material clearToggleOnWrap01;
	public Material clearToggleOnWrap02;

	/// <summary>
	/// These decide which caps stay enabled and survive Start; a corner end piece needs top plus
	/// its side.
	/// </summary>
	public bool top;
	public bool bottom;
	public bool left;
	public bool right;
	public bool fall;
	public bool winter;
	public bool growFlowers;

	public bool none;

	public bool topFallUG;
	public bool bottomFallUG;
	public bool leftFallUG;
	public bool rightFallUG;

	public bool autoEdgeControl;
	public bool dontFade;
	public bool invisGround;

	public LayerMask collisionMask; // Deprecated

	public bool dayLayer;
	public LayerMask theDayLayer;
	public bool nightLayer;
	public LayerMask theNightLayer;

	Ray rayTop;
	Ray rayRight;
	Ray rayBottom;
	Ray rayLeft;

	public SplitScreenEnvironmentSeparator theSeparatorScript;

	public Color helperColor;

	/// <summary>
	/// Stores fallTopCap's parent while that cap is unparented for rescaling, so the parent can be
	/// restored afterwards.
	/// </summary>
	GameObject theParent;

	public bool turnsOffCollisionWhenOffScreen;
	public Collider theSolidCollider;
	public Collider theTriggerCollider;
	public int numOnCamDetectorsCurrentlyColliding;
	public bool uniqueID01Colliding;
	public bool uniqueID02Colliding;

	/// <summary>
	/// Added to the y scale of the NoUnlockCamZone child while it is unparented at start.
	/// </summary>
	public float noUnlockZoneExpandAmount;

	// Use this for initialization
	void Start () {

		// For each shown edge whose default cap has a TextureAutoOffset, Start points that
		// component on the winter or default cap at GroundVisuals; fall caps are left alone. The
		// component check is made on the default cap even in winter.
		if (leftCap.GetComponent<TextureAutoOffset>() != null && left) {

			if(winter){
				winterLeftCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}else if(!fall){
				leftCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}
		}

		if (rightCap.GetComponent<TextureAutoOffset>() != null && right) {

			if(winter){
				winterRightCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}else if(!fall){
				rightCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}
		}

		if (topCap.GetComponent<TextureAutoOffset>() != null && top) {
			
			if(winter){
				winterTopCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}else if(!fall){
				topCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}
		}

		// The bottom cap is the only cap that may be unassigned, so each use of it in this method
		// checks for null.
		if (bottomCap != null && bottomCap.GetComponent<TextureAutoOffset>() != null && bottom) {

			if(winter){
				winterBottomCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}else if(!fall){
				bottomCap.GetComponent<TextureAutoOffset>().theGroundTileVisuals = transform.Find("GroundVisuals").gameObject;
			}
		}

		// Destroy the default holders first, then repoint the default fields at the fall objects.
		if (fall) {
			Destroy(topCapHolder);
			Destroy(bottomCapHolder);
			Destroy(leftCapHolder);
			Destroy(rightCapHolder);
			Destroy(topCapEndLeftHolder);
			Destroy(topCapEndRightHolder);

			topCap = fallTopCap;
			topCapHolder = fallTopCapHolder;
			bottomCap = fallBottomCap;
			bottomCapHolder = fallBottomCapHolder;
			leftCap = fallLeftCap;
			leftCapHolder = fallLeftCapHolder;
			rightCap = fallRightCap;
			rightCapHolder = fallRightCapHolder;
			topCapEndRight = fallTopCapEndRight;
			topCapEndRightHolder = fallTopCapEndRightHolder;
			topCapEndLeft = fallTopCapEndLeft;
			topCapEndLeftHolder = fallTopCapEndLeftHolder;
			groundVisuals = fallGroundVisuals;
		} else {
			Destroy(fallTopCapHolder);
			Destroy(fallBottomCapHolder);
			Destroy(fallLeftCapHolder);
			Destroy(fallRightCapHolder);
			Destroy(fallTopCapEndLeftHolder);
			Destroy(fallTopCapEndRightHolder);
		}

		if (winter) {
			Destroy(topCapHolder);
			Destroy(bottomCapHolder);
			Destroy(leftCapHolder);
			Destroy(rightCapHolder);
			Destroy(topCapEndLeftHolder);
			Destroy(topCapEndRightHolder);
			
			topCap = winterTopCap;
			topCapHolder = winterTopCapHolder;
			bottomCap = winterBottomCap;
			bottomCapHolder = winterBottomCapHolder;
			leftCap = winterLeftCap;
			leftCapHolder = winterLeftCapHolder;
			rightCap = winterRightCap;
			rightCapHolder = winterRightCapHolder;
			topCapEndRight = winterTopCapEndRight;
			topCapEndRightHolder = winterTopCapEndRightHolder;
			topCapEndLeft = winterTopCapEndLeft;
			topCapEndLeftHolder = winterTopCapEndLeftHolder;
			groundVisuals = winterGroundVisuals;
		} else {
			Destroy(winterTopCapHolder);
			Destroy(winterBottomCapHolder);
			Destroy(winterLeftCapHolder);
			Destroy(winterRightCapHolder);
			Destroy(winterTopCapEndLeftHolder);
			Destroy(winterTopCapEndRightHolder);
		}

		// Runs after the swaps, so the fall or winter material is the one applied.
		gameObject.transform.Find("GroundVisuals").GetComponent<Renderer>().material = groundVisuals;

		topCapHolder.transform.parent = null;
		if (bottomCapHolder != null) {
			bottomCapHolder.transform.parent = null;
		}
		leftCapHolder.transform.parent = null;
		rightCapHolder.transform.parent = null;
		topCapEndRightHolder.transform.parent = null;
		topCapEndLeftHolder.transform.parent = null;

		if (!fall && !winter) {
			if(bottomCapHolder != null){
				// Offsets of ±5*(scale/10) come to half the tile's scale, which puts a holder on
				// the edge of a tile whose pivot is its centre. For example, localScale.y 4 puts
				// the bottom holder 2 units below centre. The z value is the holder's own. Fall
				// and winter caps skip this block and keep their authored spots.
				bottomCapHolder.transform.position = new Vector3(transform.position.x, transform.position.y+(-5*(transform.localScale.y/10)), bottomCapHolder.transform.position.z);
			}

			leftCapHolder.transform.position = new Vector3(transform.position.x+(-5*(transform.localScale.x/10)), transform.position.y, leftCapHolder.transform.position.z);
			rightCapHolder.transform.position = new Vector3(transform.position.x+(5*(transform.localScale.x/10)), transform.position.y, rightCapHolder.transform.position.z);
		}

		// The top cap and both top corners are placed for every set.
		topCapHolder.transform.position = new Vector3(transform.position.x, transform.position.y+(5*(transform.localScale.y/10)), topCapHolder.transform.position.z);
		topCapEndRightHolder.transform.position = new Vector3(transform.position.x+(5*(transform.localScale.x/10)), transform.position.y+(5*(transform.localScale.y/10)), topCapEndRightHolder.transform.position.z);
		topCapEndLeftHolder.transform.position = new Vector3(transform.position.x+(-5*(transform.localScale.x/10)), transform.position.y+(5*(transform.localScale.y/10)), topCapEndLeftHolder.transform.position.z);


		// With no parent, localScale is the world scale, so the fixed sizes below (for example
		// 0.25) are absolute rather than multiplied by the tile's scale.
		topCap.transform.parent = null;
		if (bottomCap != null) {
			bottomCap.transform.parent = null;
		}
		leftCap.transform.parent = null;
		rightCap.transform.parent = null;
		topCapEndRight.transform.parent = null;
		topCapEndLeft.transform.parent = null;


		// Fall caps get depth 0.5 and the other sets 0.25. A negative value, such as the right or
		// left cap's -0.25, mirrors that cap.
		if (fall) {
			topCap.transform.localScale = new Vector3(topCap.transform.localScale.x, topCap.transform.localScale.y, 0.5f);
		} else if (winter) {
			topCap.transform.localScale = new Vector3(topCap.transform.localScale.x, topCap.transform.localScale.y, 0.25f);
		} else {
			topCap.transform.localScale = new Vector3(topCap.transform.localScale.x, topCap.transform.localScale.y, 0.25f);
		}
		if (fall) {
			topCapEndRight.transform.localScale = new Vector3(0.26f, 1f, 0.5f);
			topCapEndLeft.transform.localScale = new Vector3(-0.26f, 1f, 0.5f);
		}

		if (fall) {
			leftCap.transform.localScale = new Vector3(leftCap.transform.localScale.x, leftCap.transform.localScale.y, -0.1875f);
			rightCap.transform.localScale = new Vector3(rightCap.transform.localScale.x, rightCap.transform.localScale.y, 0.1875f);
		} else if (winter) {
			if(bottomCap != null){
				bottomCap.transform.localScale = new Vector3(bottomCap.transform.localScale.x, bottomCap.transform.localScale.y, 0.25f);
			}
			leftCap.transform.localScale = new Vector3(leftCap.transform.localScale.x, leftCap.transform.localScale.y, 0.25f);
			rightCap.transform.localScale = new Vector3(rightCap.transform.localScale.x, rightCap.transform.localScale.y, -0.25f);
			topCapEndRight.transform.localScale = new Vector3(0.25f, 1f, 0.25f);
			topCapEndLeft.transform.localScale = new Vector3(-0.25f, 1f, 0.25f);
		} else {
			if(bottomCap != null){
				bottomCap.transform.localScale = new Vector3(bottomCap.transform.localScale.x, bottomCap.transform.localScale.y, 0.25f);
			}
			leftCap.transform.localScale = new Vector3(leftCap.transform.localScale.x, leftCap.transform.localScale.y, 0.25f);
			rightCap.transform.localScale = new Vector3(rightCap.transform.localScale.x, rightCap.transform.localScale.y, -0.25f);
			topCapEndRight.transform.localScale = new Vector3(0.25f, 1f, 0.25f);
			topCapEndLeft.transform.localScale = new Vector3(-0.25f, 1f, 0.25f);
		}
		// A corner piece renders only when top and its side are both set; for example, top with
		// left only enables topCapEndLeft.
		topCap.GetComponent<Renderer>().enabled = top;
		if (bottomCap != null) {
			bottomCap.GetComponent<Renderer>().enabled = bottom;
		}
		leftCap.GetComponent<Renderer>().enabled = left;
		rightCap.GetComponent<Renderer>().enabled = right;
		if (top && right) {
			topCapEndRight.GetComponent<Renderer>().enabled = true;
		} else {
			topCapEndRight.GetComponent<Renderer>().enabled = false;
		}
		if (top && left) {
			topCapEndLeft.GetComponent<Renderer>().enabled = true;
		} else {
			topCapEndLeft.GetComponent<Renderer>().enabled = false;
		}
		// The fall reverse pieces are unparented and mirrored in z only when they are shown; the
		// side flags choose which reverse corners appear.
		if (fall && bottom) {
			fallTopCapReverse.GetComponent<Renderer>().enabled = true;
			fallTopCapReverse.transform.parent = null;
			fallTopCapReverse.transform.localScale = new Vector3(fallTopCapReverse.transform.localScale.x, fallTopCapReverse.transform.localScale.y, -0.5f);
			if (left) {
				fallTopCapEndReverseLeft.GetComponent<Renderer>().enabled = true;
				fallTopCapEndReverseLeft.transform.parent = null;
				fallTopCapEndReverseLeft.transform.localScale = new Vector3(-0.25f, 1f, -0.5f);
			} else {
				fallTopCapEndReverseLeft.GetComponent<Renderer>().enabled = false;
			}
			if (right) {
				fallTopCapEndRightReverse.GetComponent<Renderer>().enabled = true;
				fallTopCapEndRightReverse.transform.parent = null;
				fallTopCapEndRightReverse.transform.localScale = new Vector3(0.25f, 1f, -0.5f);
			} else {
				fallTopCapEndRightReverse.GetComponent<Renderer>().enabled = false;
			}
		} else {
			fallTopCapReverse.GetComponent<Renderer>().enabled = false;
		}

		// Disabled caps are destroyed with their holders. Unity's Destroy takes effect after the
		// current frame, so later lines of this Start still reach these objects.
		if(topCap.GetComponent<Renderer>().enabled == false){
			Destroy(topCap);
			Destroy(topCapHolder);
		}
		if(bottomCap != null){
			if(bottomCap.GetComponent<Renderer>().enabled == false){
				Destroy(bottomCap);
				Destroy(bottomCapHolder);
			}
		}
		if(leftCap.GetComponent<Renderer>().enabled == false){
			Destroy(leftCap);
			Destroy(leftCapHolder);
		}
		if(rightCap.GetComponent<Renderer>().enabled == false){
			Destroy(rightCap);
			Destroy(rightCapHolder);
		}
		if(topCapEndLeft.GetComponent<Renderer>().enabled == false){
			Destroy(topCapEndLeft);
			Destroy(topCapEndLeftHolder);
		}
		if(topCapEndRight.GetComponent<Renderer>().enabled == false){
			Destroy(topCapEndRight);
			Destroy(topCapEndRightHolder);
		}

		// A tile with LerpMove gets its visible caps parented back to it, so they move along with
		// it.
		if (GetComponent<LerpMove> () != null) {
			if(top && topCap != null){
				topCap.transform.parent = gameObject.transform;
			}
			if(bottom && bottomCap != null){
				bottomCap.transform.parent = gameObject.transform;
			}
			if(left && leftCap != null){
				leftCap.transform.parent = gameObject.transform;
			}
			if(right && rightCap != null){
				rightCap.transform.parent = gameObject.transform;
			}
			if(top && left && topCapEndLeft != null){
				topCapEndLeft.transform.parent = gameObject.transform;
			}
			if(top && right && topCapEndRight != null){
				topCapEndRight.transform.parent = gameObject.transform;
			}
			if(fall){
				if(bottom && fallTopCapReverse != null){
					fallTopCapReverse.transform.parent = gameObject.transform;
				}
				if(bottom && right && fallTopCapEndRightReverse != null){
					fallTopCapEndRightReverse.transform.parent = gameObject.transform;
				}
				if(bottom && left && fallTopCapEndReverseLeft != null){
					fallTopCapEndReverseLeft.transform.parent = gameObject.transform;
				}
			}
		}

		// A tile that has a parent also takes its caps back as children. For fall tiles the bottom
		// cap is skipped here.
		if (transform.parent != null) {
			topCap.transform.parent = transform;
			if(!fall){
				if(bottomCap != null){
					bottomCap.transform.parent = transform;
				}
			}
			leftCap.transform.parent = transform;
			rightCap.transform.parent = transform;
			topCapEndLeft.transform.parent = transform;
			topCapEndRight.transform.parent = transform;
		}
		
		// Holders are no longer needed once the caps have been placed and re-parented.
		Destroy(topCapHolder);
		Destroy(bottomCapHolder);
		Destroy(leftCapHolder);
		Destroy(rightCapHolder);
		Destroy(topCapEndLeftHolder);
		Destroy(topCapEndRightHolder);

		if (invisGround) {
			transform.Find("GroundVisuals").GetComponent<Renderer>().enabled = false;
		}

		// The GroundVisuals child and every cap move to the foreground layer.
		if (foregroundTile) {
			transform.Find("GroundVisuals").gameObject.layer = 18;
			topCap.gameObject.layer = 18;
			leftCap.gameObject.layer = 18;
			rightCap.gameObject.layer = 18;
			if(bottomCap != null){
				bottomCap.gameObject.layer = 18;
			}
			fallBottomCap.gameObject.layer = 18;
			topCapEndLeft.gameObject.layer = 18;
			topCapEndRight.gameObject.layer = 18;
		}

		if (backgroundTile) {
			transform.Find("GroundVisuals").gameObject.layer = 19;
			topCap.gameObject.layer = 19;
			leftCap.gameObject.layer = 19;
			rightCap.gameObject.layer = 19;
			if(bottomCap != null){
				bottomCap.gameObject.layer = 19;
			}
			fallBottomCap.gameObject.layer = 19;
			topCapEndLeft.gameObject.layer = 19;
			topCapEndRight.gameObject.layer = 19;
		}

		// Non-fall tiles drop the fall reverse holders. Fall tiles line up each side cap's x with
		// the corner piece it meets. The bottom checks run after the top checks, so when top,
		// bottom and a side are all set, the bottom corner's x is the one kept.
		if (!fall) {
			Destroy(fallTopCapReverseHolder);
			Destroy(fallTopCapEndLeftReverseHolder);
			Destroy(fallTopCapEndRightReverseHolder);
		}else{
			if(top && left){
				fallLeftCap.transform.position = new Vector3(fallTopCapEndLeft.transform.position.x, fallLeftCap.transform.position.y, fallLeftCap.transform.position.z);
			}
			if(top && right){
				fallRightCap.transform.position = new Vector3(fallTopCapEndRight.transform.position.x, fallRightCap.transform.position.y, fallRightCap.transform.position.z);
			}
			if(bottom && left){
				fallLeftCap.transform.position = new Vector3(fallTopCapEndReverseLeft.transform.position.x, fallLeftCap.transform.position.y, fallLeftCap.transform.position.z);
			}
			if(bottom && right){
				fallRightCap.transform.position = new Vector3(fallTopCapEndRightReverse.transform.position.x, fallRightCap.transform.position.y, fallRightCap.transform.position.z);
			}
			if(!bottom){
				Destroy(fallTopCapReverseHolder);
				Destroy(fallTopCapEndLeftReverseHolder);
				Destroy(fallTopCapEndRightReverseHolder);
			}
		}

		// A fall topper on a tile with a side edge is widened by 0.01. It is unparented first so
		// the change applies to its world scale, then returned to its stored parent.
		if (fallTopCap.GetComponent<TextureAutoTile> () != null) {
			if(fallTopCap.GetComponent<TextureAutoTile>().fallGroundTopper && top){
				if (fallTopCap.transform.parent != null) {
					theParent = fallTopCap.transform.parent.gameObject;
					fallTopCap.transform.parent = null;
				}
				if(left || right){
					fallTopCap.transform.localScale = new Vector3(fallTopCap.transform.localScale.x+0.01f, fallTopCap.transform.localScale.y, fallTopCap.transform.localScale.z);
				}
				if(theParent != null){
					fallTopCap.transform.parent = theParent.transform;
				}
			}
		}

		// The zone is unparented so the added amount applies to its world scale. Reparenting keeps
		// that world scale and converts it back to a local one. For example, on an unrotated tile
		// with y scale 4 and a local zone y of 1, the zone becomes 4, then 4+2=6, then 1.5 local.
		GameObject tempNoUnlockExpand = transform.Find ("NoUnlockCamZone").gameObject;
		tempNoUnlockExpand.transform.parent = null;
		tempNoUnlockExpand.transform.localScale = new Vector3 (tempNoUnlockExpand.transform.localScale.x, tempNoUnlockExpand.transform.localScale.y + noUnlockZoneExpandAmount, tempNoUnlockExpand.transform.localScale.z);
		tempNoUnlockExpand.transform.parent = gameObject.transform;
	}

	/// <summary>
	/// Draws only in edit mode. Each enabled edge gets a cube half a unit thick, moved 0.25 from
	/// its cap toward the tile and spanning the tile's scale along that edge.
	/// </summary>
	void OnDrawGizmos(){
		if (!Application.isPlaying) {
			Gizmos.color = helperColor;
			if(top){
				Gizmos.DrawCube(new Vector3(topCap.transform.position.x, topCap.transform.position.y-0.25f, topCap.transform.position.z), new Vector3(transform.localScale.x, 0.5f, 0.5f));
			}
			if(bottom){
				Gizmos.DrawCube(new Vector3(bottomCap.transform.position.x, bottomCap.transform.position.y+0.25f, bottomCap.transform.position.z), new Vector3(transform.localScale.x, 0.5f, 0.5f));
			}
			if(left){
				Gizmos.DrawCube(new Vector3(leftCap.transform.position.x+0.25f, leftCap.transform.position.y, leftCap.transform.position.z), new Vector3(0.5f, transform.localScale.y, 0.5f));
			}
			if(right){
				Gizmos.DrawCube(new Vector3(rightCap.transform.position.x-0.25f, rightCap.transform.position.y, rightCap.transform.position.z), new Vector3(0.5f, transform.localScale.y, 0.5f));
			}
		}
	}

}
