using UnityEngine;

/// <summary>
/// Keeps the dog beside the player every physics step. xCurrentDistanceFromPlayer is player x minus
/// dog x, and the dog is placed at player x minus that value, so while the value is left unchanged
/// the dog moves rigidly with the player.
/// </summary>
public class DogBehavior : MonoBehaviour {
	
	public GameObject thePlayer;
	public float xDistanceFromPlayerMax;
	public float xCurrentDistanceFromPlayer;
	public float yDistanceFromPlayerMax;
	public float yCurrentDistanceFromPlayer;
	public float distanceFromGround;
	public float currentDistanceFromGround;
	public int playerDirection;
	public float xMoveSpeed;
	public float yMoveSpeed;
	public bool isMovingX;
	public bool isGrounded;
	public bool upsideDown;
	
	private bool canToggleRenderer;
	private PlayerPhysics thePlayerPhysics;
	private Vector3 theScale;
	
	
	
	private void Start () {
		// Needs an object named "SPPlayer1" that carries PlayerPhysics; if it is absent, the next
		// line throws.
		thePlayer = GameObject.Find("SPPlayer1");
		thePlayerPhysics = thePlayer.GetComponent<PlayerPhysics>();
		// Example: player at x 10 and dog at x 7 gives 3, and the dog is later placed at 10 - 3 =
		// 7.
		xCurrentDistanceFromPlayer = thePlayer.transform.position.x - this.transform.position.x;
		// Captured once. Every facing change is rebuilt from this scale, so any later edit to
		// localScale gets overwritten.
		theScale = this.transform.localScale;
		canToggleRenderer = true;
	}
	
	private void FixedUpdate () {
		
		// The M1 renderer toggle works only while dev tools are not disabled on the Watermark.
		if(thePlayer.GetComponent<PlayerMovement>().theWatermark.GetComponent<Watermark>().disableDevTools == false) {
		if(Input.GetAxis("KeyboardM1") != 0) {
				// Holding the key toggles the renderer once; it rearms only after the axis reads
				// zero again.
				if(canToggleRenderer == true) {
					if(this.GetComponent<Renderer>().enabled == true) {
						this.GetComponent<Renderer>().enabled = false;
					} else {
						this.GetComponent<Renderer>().enabled = true;
					}
					canToggleRenderer = false;
				}
			} else {
				canToggleRenderer = true;
			}
		}
		isGrounded = thePlayerPhysics.grounded;
		
		// Determines the X Positioning:
		// if close enough to the player, do a bit of a deadzone and look directly at them.
		if(thePlayerPhysics.grounded) {
			// if moving to the right, ahead of the player, turn the dog to face right.
			if(xCurrentDistanceFromPlayer > xDistanceFromPlayerMax && thePlayerPhysics.deltaX > 0) {
				// The offset is not re-measured here, so the dog is dragged along while it leads
				// in the player's direction of travel.
				isMovingX = true;
				if (!upsideDown) { //regular Y
					this.transform.localScale = theScale;
				} else { //flipped Y
					// Upside down, the dog is flipped by negating z scale, and the sign of x still
					// gives left or right.
					this.transform.localScale = new Vector3(theScale.x, theScale.y, -1 * theScale.z);
				}
			} else if(xCurrentDistanceFromPlayer < -xDistanceFromPlayerMax && thePlayerPhysics.deltaX < 0){ // if moving to the left, behind the player, turn the dog to face left.
				isMovingX = true;
				if (!upsideDown) { //regular Y
					this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, theScale.z);
				} else { //flipped Y
					this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, -1 * theScale.z);
				}
			} else {
				// Re-measuring from the current positions leaves the dog's x exactly where it is.
				xCurrentDistanceFromPlayer = thePlayer.transform.position.x - this.transform.position.x;
				isMovingX = false;
			}
			
			// Determines Y Positioning:
			currentDistanceFromGround = this.transform.position.y - thePlayer.transform.position.y;
			
			if (!upsideDown) { //regular Y

			// Above the target height the dog sinks at yMoveSpeed per second; from below, it snaps
			// straight to the target.
			if(currentDistanceFromGround > distanceFromGround) { // if higher than the distance from the ground, lower the dog.
				currentDistanceFromGround -= yMoveSpeed * Time.fixedDeltaTime;
			} else { // otherwise snap to the distance from the ground.
				currentDistanceFromGround = distanceFromGround;
			}
			} else { //flipped Y
			// After FlipDogY the target is negative, so the easing is mirrored: below the target
			// the dog rises, otherwise it snaps.
			if(currentDistanceFromGround < distanceFromGround) { // if below the distance from the ground, raise the dog.
				currentDistanceFromGround += yMoveSpeed * Time.fixedDeltaTime;
			} else { // otherwise snap to the distance from the ground.
				currentDistanceFromGround = distanceFromGround;
			}
			}
			// Move The Dog:
			this.transform.position = new Vector3(thePlayer.transform.position.x - xCurrentDistanceFromPlayer, thePlayer.transform.position.y + currentDistanceFromGround, thePlayer.transform.position.z);
		} else {
			// In the air, facing follows the player's x direction with no deadzone.
			isMovingX = false;
			
			//determines the scale of the dog
			if(thePlayerPhysics.deltaX > 0) { //moving to the right
				
				if (!upsideDown) { //regular Y
					this.transform.localScale = theScale;
				} else { //flipped Y
					this.transform.localScale = new Vector3(theScale.x, theScale.y, -1 * theScale.z);
				}
				
			} else if(thePlayerPhysics.deltaX < 0) { //moving to the left
				
				if (!upsideDown) { //regular Y
					this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, theScale.z);
				} else { //flipped Y
					this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, -1 * theScale.z);
				}
				
			}
			
			//Determines the X position of the dog:
			if (!upsideDown) { //regular Y

			// While falling, the offset moves toward zero by xMoveSpeed per second and stops
			// within one step of zero. With xMoveSpeed 5 and a 0.02 step, each step is 0.1, so an
			// offset of 0.05 stays as it is.
			if(thePlayerPhysics.deltaY < 0) { // if in the air moving down, get closer to the player
				if(xCurrentDistanceFromPlayer > 0 + xMoveSpeed * Time.fixedDeltaTime) {
					xCurrentDistanceFromPlayer -= xMoveSpeed * Time.fixedDeltaTime;
				} else if(xCurrentDistanceFromPlayer < 0 - xMoveSpeed * Time.fixedDeltaTime) {
					xCurrentDistanceFromPlayer += xMoveSpeed * Time.fixedDeltaTime;
				}
			} else {
				// if moving to the right, ahead of the player, turn the dog to face right.
				if(xCurrentDistanceFromPlayer > xDistanceFromPlayerMax && thePlayerPhysics.deltaX > 0) {
					isMovingX = true;
					if (!upsideDown) { //regular Y
						this.transform.localScale = theScale;
					} else { //flipped Y
						this.transform.localScale = new Vector3(theScale.x, theScale.y, -1 * theScale.z);
					}
					} else if(xCurrentDistanceFromPlayer < -xDistanceFromPlayerMax && thePlayerPhysics.deltaX < 0){ // if moving to the left, behind the player, turn the dog to face left.
					isMovingX = true;
					if (!upsideDown) { //regular Y
						this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, theScale.z);
					} else { //flipped Y
						this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, -1 * theScale.z);
					}
					} else {
					xCurrentDistanceFromPlayer = thePlayer.transform.position.x - this.transform.position.x;
					isMovingX = false;
					}
				// Move The Dog:
					this.transform.position = new Vector3(thePlayer.transform.position.x - xCurrentDistanceFromPlayer, thePlayer.transform.position.y + distanceFromGround, thePlayer.transform.position.z);
				}
			} else {

 			// Upside down, positive deltaY takes the place that negative deltaY has in the branch
 			// above.
 			if(thePlayerPhysics.deltaY > 0) { // if in the air moving down, get closer to the player
				if(xCurrentDistanceFromPlayer > 0 + xMoveSpeed * Time.fixedDeltaTime) {
					xCurrentDistanceFromPlayer -= xMoveSpeed * Time.fixedDeltaTime;
				} else if(xCurrentDistanceFromPlayer < 0 - xMoveSpeed * Time.fixedDeltaTime) {
					xCurrentDistanceFromPlayer += xMoveSpeed * Time.fixedDeltaTime;
				}
			} else {
				// if moving to the right, ahead of the player, turn the dog to face right.
				if(xCurrentDistanceFromPlayer > xDistanceFromPlayerMax && thePlayerPhysics.deltaX > 0) {
					isMovingX = true;
					if (!upsideDown) { //regular Y
						this.transform.localScale = theScale;
					} else { //flipped Y
						this.transform.localScale = new Vector3(theScale.x, theScale.y, -1 * theScale.z);
					}
					} else if(xCurrentDistanceFromPlayer < -xDistanceFromPlayerMax && thePlayerPhysics.deltaX < 0){ // if moving to the left, behind the player, turn the dog to face left.
					isMovingX = true;
					if (!upsideDown) { //regular Y
						this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, theScale.z);
					} else { //flipped Y
						this.transform.localScale = new Vector3(theScale.x * -1, theScale.y, -1 * theScale.z);
					}
					} else {
					xCurrentDistanceFromPlayer = thePlayer.transform.position.x - this.transform.position.x;
					isMovingX = false;
					}
				// Move The Dog:
					this.transform.position = new Vector3(thePlayer.transform.position.x - xCurrentDistanceFromPlayer, thePlayer.transform.position.y + distanceFromGround, thePlayer.transform.position.z);
				}
			
			}
		
			// Determines the Y Position of the dog:
			if (!upsideDown) { //regular Y
			// The y offset can be held only while the player is more than 1.5 times
			// yDistanceFromPlayerMax below the dog. Otherwise it is re-measured, and the dog keeps
			// its current height.
			if(thePlayer.transform.position.y < (this.transform.position.y - yDistanceFromPlayerMax * 1.5f)) {
				if(yCurrentDistanceFromPlayer > yDistanceFromPlayerMax && thePlayerPhysics.deltaY > 0) {
					//do nothing
				} else if(yCurrentDistanceFromPlayer < -yDistanceFromPlayerMax * 1.5f && thePlayerPhysics.deltaY < 0) {
					//do nothing
				} else {
					yCurrentDistanceFromPlayer = thePlayer.transform.position.y - this.transform.position.y;
				}
		} else {
				yCurrentDistanceFromPlayer = thePlayer.transform.position.y - this.transform.position.y;
		}
		} else { //flipped Y
			if(thePlayer.transform.position.y > (this.transform.position.y + yDistanceFromPlayerMax * 1.5f)) {
				if(yCurrentDistanceFromPlayer > yDistanceFromPlayerMax * 1.5f && thePlayerPhysics.deltaY > 0) {
					//do nothing
				} else if(yCurrentDistanceFromPlayer < yDistanceFromPlayerMax && thePlayerPhysics.deltaY < 0) {
					//do nothing
				} else {
					yCurrentDistanceFromPlayer = thePlayer.transform.position.y - this.transform.position.y;
				}
			} else {
				yCurrentDistanceFromPlayer = thePlayer.transform.position.y - this.transform.position.y;
			}
		}
			// This write replaces any position set in the branches above, so in the air y always
			// comes from yCurrentDistanceFromPlayer.
			this.transform.position = new Vector3(thePlayer.transform.position.x - xCurrentDistanceFromPlayer, thePlayer.transform.position.y - yCurrentDistanceFromPlayer, thePlayer.transform.position.z);
		}
	}

	/// <summary>
	/// Puts the dog on the player's exact position, ignoring the offsets, and makes it face right.
	/// </summary>
	public void TeleportToPlayer() {
		this.transform.position = thePlayer.transform.position;
		if (!upsideDown) { //regular Y
			this.transform.localScale = theScale;
		} else { //flipped Y
			this.transform.localScale = new Vector3(theScale.x, theScale.y, -1 * theScale.z);
		}
	}
	
	/// <summary>
	/// Negating distanceFromGround moves the target height to the other side of the player; calling
	/// this twice restores both values.
	/// </summary>
	public void FlipDogY() {
		upsideDown = !upsideDown;
		distanceFromGround = distanceFromGround * -1;
	}
}
