using UnityEngine;

// Spawns new collectibles that have been removed.
public class CollectibleFixer : MonoBehaviour 
{
	private const float SPAWN_WAIT = 0.1f; // amount of time in seconds

	private PlayerInventory pi;
	public GameObject watchedCollectible; // a collectible that might be destroyed
	public GameObject prefab; // collectible prefab
	private Vector3 position; // position of the watched collectible
	/// <summary>
	/// -1 means no respawn is pending. Time.time is never negative, so it cannot clash with a real
	/// start time.
	/// </summary>
	private float spawnTime = -1f; // time from when collectible is lost to spawn

	void Start () 
	{
		// record the position so we can do comparisons
		position = watchedCollectible.transform.position;
		Debug.Log (position);
	}

	void Update () 
	{
		// if the inventory is null, try to find it
		if (pi == null) {
			GameObject player = GameObject.Find ("SPPlayer1");
			if (null != player) {
				pi = player.GetComponent<PlayerInventory> ();
			}
		// if it's not null and the collectible has been destroyed
		// and it's not collected, try spawning a replacement
		} else if (watchedCollectible == null && !pi.collectible1Collected) {
			Debug.Log ("Spawning collectible");
			// if no respawn attempt has been made
			if (spawnTime == -1f) {
				spawnTime = Time.time;
			}
		}

		// if we have started a respawn
		// and we have waited long enough
		if (spawnTime != -1f && Time.time - spawnTime > SPAWN_WAIT) {
			// check if a new collectible has respawned
			bool found = false; // set to true if we find a potential replacement
			GameObject[] collectibles;
			collectibles = GameObject.FindGameObjectsWithTag("Collectible");
			foreach(GameObject collectible in collectibles) {
				// if replacement is not the same as the old one, and at same position
				if (collectible != null && collectible != watchedCollectible && collectible.transform.position == position) {
					found = true;
				}
			}

			// if no new collectible is found, spawn one
			if (!found) {
				GameObject spawn = GameObject.Instantiate(prefab);
				spawn.transform.position = position;
				watchedCollectible = spawn;
				spawnTime = -1f;
			}
		}
	}
}
