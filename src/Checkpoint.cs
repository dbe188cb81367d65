using UnityEngine;


/// <summary>
/// Stores the starting state of tracked zones and collectibles and restores it through two public
/// reset methods, together with move triggers and moving objects.
/// </summary>
public class Checkpoint : MonoBehaviour
{
	public bool useChildForRespawnPos = false;					// Use an empty game object child of this checkpoint to determine the respawn position
	public GameObject theChildToUseForRespawnPos;				// The empty game object child of this checkpoint to use for the respawn position

	public bool hasNoWrapAndCollectibleInvolved = false;		// If this checkpoint involves No Wrap Zones and Collectibles in some way...

	public GameObject noWrapZoneToTrack;						// The No Wrap Zone to track so that it can respawn in the event of the player dying
	public Vector3 noWrapZonePos;								// The original position of the No Wrap Zone
	public Vector3 noWrapZoneScale;								// The original size of the No Wrap Zone
	public GameObject noWrapZoneToSpawn;						// The No Wrap Zone prefab to spawn in the event of the player dying

	public GameObject collectible1ToTrack;						// The first collectible to track so that it can respawn in the event of the player dying
	public Vector3 collectible1Pos;								// The original position of the first collectible
	public GameObject collectible1ToSpawn;						// The first collectible prefab to spawn in the event of the player dying

	public GameObject collectible2ToTrack;						// The second collectible to track so that it can respawn in the event of the player dying
	public Vector3 collectible2Pos;								// The original position of the second collectible
	public GameObject collectible2ToSpawn;						// The second collectible prefab to spawn in the event of the player dying

	public bool onlyTriggerOnGround = false;					// If this checkpoint should only trigger when the player is on the ground

	public GameObject[] moveTriggersToReset;					// Move triggers to reset if the player dies (must have MoveTrigger script)
	public GameObject[] movingObjectsToReset;					// Moving object to reset if the player dies (must have LerpMove script)

	public bool forceGravity = false;							// If the player's gravity should be forced to a direction at this checkpoint
	public int forceGravDirection;								// The gravity direction to force the player to at this checkpoint (Down, Up, North, West, East, South)
	public bool onlyTriggerOnCertainGrav = false;				// If the player should only be able to trigger this checkpoint if under gravity...
	public int gravToTriggerOn;									// The gravity direction to check before allowing this checkpoint to be set (avoids weird behaviour)


	void Start ()
	{
		// Track the No Wrap Zones and Collectibles if they aren't NULL (were not collected) at the start of the scene
		if (hasNoWrapAndCollectibleInvolved)
		{
			// Positions are read only here. An object already gone at scene start keeps its
			// remembered position at the Inspector value.
			if (noWrapZoneToTrack != null)
			{
				noWrapZonePos = noWrapZoneToTrack.transform.position;
				noWrapZoneScale = noWrapZoneToTrack.transform.localScale;
			}
			
			if (collectible1ToTrack != null)
			{
				collectible1Pos = collectible1ToTrack.transform.position;
			}

			if (collectible2ToTrack != null)
			{
				collectible2Pos = collectible2ToTrack.transform.position;
			}
		}
	}


	public void ResetNoWrapZonesAndCollectibles ()
	{
		// Unity reports a destroyed object as null, so this branch runs only after the tracked
		// zone has been removed during play.
		if (hasNoWrapAndCollectibleInvolved && noWrapZoneToTrack == null)
		{
			if (noWrapZoneToSpawn != null)
			{
				// Reinstantiate the No Wrap Zone at its remembered position and size
				GameObject noWrapZone = Instantiate(noWrapZoneToSpawn, noWrapZonePos, Quaternion.identity) as GameObject;
				noWrapZone.transform.localScale = noWrapZoneScale;
				noWrapZoneToTrack = noWrapZone;
			}

			// Make sure the first Collectible isn't in the same position before spawning a new one
			if (collectible1ToSpawn != null)
			{
				// A collectible is spawned again only if the inventory says it was picked up, so
				// an uncollected one is not doubled. Every call needs an object named "SPPlayer1"
				// with PlayerInventory and PlayerParticles, or it throws.
				if (GameObject.Find("SPPlayer1").GetComponent<PlayerInventory>().collectible1Collected == true)
				{
					// Reinstantiate this level's Collectible at the Checkpoint's remembered position
					GameObject collectible1 = Instantiate(collectible1ToSpawn, collectible1Pos, Quaternion.identity) as GameObject;
					// Renamed so the clone drops the "(Clone)" suffix Unity adds.
					collectible1.name = "Collectible";
					// Instantiate runs Awake at once but Start later, so this number is set before
					// Collectible.Start picks its colours.
					collectible1.GetComponent<Collectible>().collectibleNumber = 1;
					collectible1ToTrack = collectible1;

					GameObject.Find("SPPlayer1").GetComponent<PlayerInventory>().collectible1Collected = false;
					// The count is set to zero, not decremented, whichever collectible is
					// returned.
					GameObject.Find("SPPlayer1").GetComponent<PlayerInventory>().collectibleCount = 0;
					GameObject.Find("SPPlayer1").GetComponent<PlayerParticles>().pickupTrailConstantSound.GetComponent<AudioSource>().mute = true;
				}
		    }

			// Make sure the second Collectible isn't in the same position before spawning a new one
			if (collectible2ToSpawn != null)
			{
				if (GameObject.Find("SPPlayer1").GetComponent<PlayerInventory>().collectible2Collected == true)
				{
					// Reinstantiate this level's Collectible at the Checkpoint's remembered position
					GameObject collectible2 = Instantiate(collectible2ToSpawn, collectible2Pos, Quaternion.identity) as GameObject;
					collectible2.name = "Collectible";
					collectible2.GetComponent<Collectible>().collectibleNumber = 2;
					collectible2ToTrack = collectible2;

					GameObject.Find("SPPlayer1").GetComponent<PlayerInventory>().collectible2Collected = false;
					GameObject.Find("SPPlayer1").GetComponent<PlayerInventory>().collectibleCount = 0;
					GameObject.Find("SPPlayer1").GetComponent<PlayerParticles>().pickupTrailConstantSound.GetComponent<AudioSource>().mute = true;
				}
		    }
		}
	}

	public void ResetMoveTriggersAndMovingObjects ()
	{
		// Reset all Move Triggers if they are used
		for (int i = 0; i < moveTriggersToReset.Length; i++)
		{
			moveTriggersToReset[i].GetComponent<MoveTrigger>().ResetOnRespawn();
		}

		// Reset all Moving Objects if they are used
		for (int i = 0; i < movingObjectsToReset.Length; i++)
		{
			// Each entry needs a LerpMove component, under the same rule.
			movingObjectsToReset[i].GetComponent<LerpMove>().ResetOnRespawn();
		}
	}
}
