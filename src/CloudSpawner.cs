using UnityEngine;

/// <summary>
/// Fills the screen with startCloudCount clouds at Start, then keeps spawning one after each random
/// interval.
/// </summary>
public class CloudSpawner : MonoBehaviour {
	public GameObject[] clouds; //The clouds that can spawn from this.
	public int cloudChoice; //Which cloud we'll spawn in.
	
	public float xMin; //How far from the object's center our cloud can spawn.
	public float xMax;
	public float xPos;
	public float yMin; //How far from the object's center our cloud can spawn.
	public float yMax;
	public float yPos;
	public float zMin; //How far from the object's center our cloud can spawn.
	public float zMax;
	public float zPos;
	
	public float spawnTimerMin; //The shortest time for the clouds to show up.
	public float spawnTimerMax; //The longest time for the clouds to show up.
	
	public float speedMin; //The lowest speed multiplier for the clouds.
	public float speedMax; //The highest speed multiplier for the clouds.
	
	public float spawnTimer; //How long until we spawn in the next cloud.
	
	public int startCloudCount; //Clouds that start on screen.
	public float startSpawnXMin; //The range of the start spawn, to prevent all clouds spawning near the center.
	public float startSpawnXMax; //The range of the start spawn, to prevent all clouds spawning near the center.
	public float startSpawnXPos; //The range of the start spawn, to prevent all clouds spawning near the center.
	
	public float minScaleMultiplier;
	public float maxScaleMultiplier;
	public float scaleMultiplier;
	
	public Vector3 cloudSpeed; //How fast the clouds spawned from this move.
	
	public bool notClouds; //Allows us to spawn something other than clouds.  Used for leaves in Plains.
	
	public bool chooseRotation; //Lets us choose our own rotation.
	public Vector3 theRotation; //The rotation of the clouds.
	
	// Use this for initialization
	void Start () {
		//Randomly spawn in a time for our Spawn Timer.
		spawnTimer = Random.Range(spawnTimerMin, spawnTimerMax);
		
		//Create our per-start clouds here, so that we have things on the screen as soon as we load in the stages.
		while (startCloudCount > 0)
		{//Keep going until we have enough
			//Declarae our variables per godd.
			startSpawnXPos = Random.Range(transform.position.x+startSpawnXMin, transform.position.x+startSpawnXMax);
			yPos = Random.Range(transform.position.y+yMin, transform.position.y+yMax);
			zPos = Random.Range(transform.position.z+zMin, transform.position.z+zMax);
			
			//Choose a random cloud.
			cloudChoice = Random.Range(0, clouds.Length);
			
			//Create our scale multiplier.
			scaleMultiplier = Random.Range(minScaleMultiplier, maxScaleMultiplier);
			
			//Create a cloud at the randomly chosen position.
			GameObject theCloud = Instantiate(clouds[cloudChoice], new Vector3(startSpawnXPos, yPos, zPos), transform.rotation) as GameObject;
			
			//Change the scale.
			theCloud.transform.localScale = theCloud.transform.localScale*scaleMultiplier;
			
			// Normal clouds must have a GenericMove component, or this line throws.
			if(!notClouds)
			{//Only do this if we're using normal clouds.
				//Change cloud speed to be the cloud speed times a random 0 or 1.
				theCloud.GetComponent<GenericMove>().moveSpeed = cloudSpeed * Random.Range(0, 2);
			}
			
			//Reduce our cloud counter.
			startCloudCount--;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Decrement our timer.
		spawnTimer -= Time.deltaTime;
		
		//Check to see if our timer has run out.
		if(spawnTimer <= 0)
		{
			//Choose a random cloud.
			cloudChoice = Random.Range(0, clouds.Length);
			
			//Choose a random point for the spawn position.
			//transform.position.x is the platform's position.  We're increasing by either the min or max.
			//We don't want to mix or max it so that all clouds spawn to the right of the platform.
			xPos = Random.Range(transform.position.x+xMin, transform.position.x+xMax);
			yPos = Random.Range(transform.position.y+yMin, transform.position.y+yMax);
			zPos = Random.Range(transform.position.z+zMin, transform.position.z+zMax);
			
			//Create a cloud at the randomly chosen position.
			GameObject theCloud = Instantiate(clouds[cloudChoice], new Vector3(xPos, yPos, zPos), transform.rotation) as GameObject;
			
			// A zero cloudSpeed leaves the prefab's own moveSpeed untouched.
			if(!notClouds && cloudSpeed != new Vector3(0, 0, 0))
			{//Only do this if we're using normal clouds.  Also, only do this if the cloud speed is editable.
				//Change cloud speed to be the random X and random speed per update.
				theCloud.GetComponent<GenericMove>().moveSpeed = cloudSpeed * Random.Range(speedMin, speedMax);
			}
			
			if(chooseRotation)
			{
				// Overrides the spawner rotation given at Instantiate.
				theCloud.transform.rotation = Quaternion.Euler(theRotation);
			}
			
			//Restore our timer.
			spawnTimer = Random.Range(spawnTimerMin, spawnTimerMax);
		}
	}
}
