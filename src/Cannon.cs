using UnityEngine;

public class Cannon : MonoBehaviour {
	/// <summary>
	/// Any value other than 0, 1 or 3 spawns nothing but still resets the timer.
	/// </summary>
	public int shootDirection; //Which direction we're firing our enemy in.  3 is left, 1 is right, 0 is up.
	public GameObject objectToShootOut; //The object that we shoot out of the cannon.
	public float objectMoveSpeed; //The speed that our item moves when it's out of the cannon.
	public float fireRateBase; //The amount of time between shots.
	public float fireTimer; //Another timer to track shots.
	public float delayBeforeFirstShot; //Waits a bit before firing the first shot so placement is a bit more interesting.
	public AudioSource shootSound; //Plays the sound on the end of the instance that's moving out.
	
	// Use this for initialization
	void Start () {
		// The first shot comes after delayBeforeFirstShot plus one full fireRateBase.
		fireTimer = fireRateBase; //Sets the timer to be the base by default.
	}
	
	void FixedUpdate () {
		//Handle time between our shots.
		if(delayBeforeFirstShot > 0){
			//Wait to shoot until this hits 0.  This only happens once at the start, so we don't need to take it off a ready state.
			delayBeforeFirstShot -= Time.fixedDeltaTime;
		}
		else{
			//Deplete our timer.
			fireTimer -= Time.fixedDeltaTime;
		}
		
		//Check to see if our timer is done.
		if(fireTimer <= 0){
			//Shoot it out.
			ShootOutObject();
		}
	}
	
	public void ShootOutObject(){
		if(shootDirection == 3)
		{//Shoot out our way to the left.
			// Spawns 4 units out from the cannon so the projectile does not start inside it.
			GameObject theBullet = Instantiate(objectToShootOut, new Vector3(transform.position.x-4, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
			
			//Since we're shooting to the left, we want to change the direction of the moving item accordingly.
			theBullet.GetComponent<DeathTriggerMove>().moveSpeed.x = -objectMoveSpeed;
			
			//This should not bounce.
			theBullet.GetComponent<DeathTriggerMove>().bounces = false;
		}
		else if(shootDirection == 1)
		{//Shoot out to the right.
			GameObject theBullet = Instantiate(objectToShootOut, new Vector3(transform.position.x+4, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
			
			//Since we're shooting to the right, we want to change the direction of the moving item accordingly.
			theBullet.GetComponent<DeathTriggerMove>().moveSpeed.x = objectMoveSpeed;
			
			//This should not bounce.
			theBullet.GetComponent<DeathTriggerMove>().bounces = false;
		}
		else if(shootDirection == 0)
		{//Shoot out up.
			GameObject theBullet = Instantiate(objectToShootOut, new Vector3(transform.position.x, transform.position.y+4, transform.position.z), Quaternion.identity) as GameObject;
			
			//Since we're shooting up, we want to change the direction of the moving item accordingly.
			theBullet.GetComponent<DeathTriggerMove>().moveSpeed.x = 0; //Move our item up.
			theBullet.GetComponent<DeathTriggerMove>().moveSpeed.y = objectMoveSpeed; //Move our item up.
			
			//This should not bounce.
			theBullet.GetComponent<DeathTriggerMove>().bounces = false;
		}
		
		//Reset our timer.
		fireTimer = fireRateBase;
	}
}
