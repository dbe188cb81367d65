/*
 * Drives the player's visual effects: jump, land, walk, ledge, death and respawn bursts, two
 * collectible trails that chase a target, and random flower sprouts. Start caches sibling
 * components and then calls CreatePooledParticles, which reads the season flags on the
 * Ground-tagged object and fills fixed-size GameObject arrays with stopped copies of the matching
 * prefabs. Each play request moves a per-pool counter round-robin through CountUpOneCounter,
 * fetches that slot with GrabNextPooledParticle, moves it and calls Play, then returns the new
 * counter, which the caller must store back. GenericPlayMovementParticle also asks
 * GenericPlayMovementParticleCeilingWalk to play extra copies at the screen edge where the player
 * wraps. Update runs the walk, flower and trail timers every frame.
 */
using UnityEngine;

public class PlayerParticles: MonoBehaviour
{
	/// <summary>
	/// Prefabs copied into pooledJumpParticles in summer; the Silhouette and SummerNight variants
	/// take jumpParticle01's place when playSilhouetteParticles or playSummerNightParticles is set,
	/// in that order of precedence.
	/// </summary>
	public GameObject jumpParticle01;
	public GameObject jumpParticle01Silhouette;
	public GameObject jumpParticle01SummerNight;
	public GameObject jumpParticleLeft01;
	public GameObject jumpParticleRight01;
	
	/// <summary>
	/// Fall-season jump prefabs. The ReverseGrav one fills the upside-down pool.
	/// fallJumpParticleJumpLeft01 fills all four directional pools, and only the Euler rotation
	/// passed to Instantiate mirrors it for right or flipped gravity.
	/// </summary>
	public GameObject fallJumpParticle01;
	public GameObject fallJumpParticle01ReverseGrav;
	public GameObject fallJumpParticleJumpLeft01;
	public GameObject fallJumpParticleJumpRight01;
	
	public GameObject winterJumpParticle;
	
	/// <summary>
	/// Landing prefabs chosen by season and summer variant, exactly like the jump prefabs above.
	/// </summary>
	public GameObject landParticle01;
	public GameObject landParticle01Silhouette;
	public GameObject landParticle01SummerNight;
	public GameObject fallLandParticle01;
	public GameObject winterLandParticle;
	
	public GameObject springParticle01;
	public GameObject waterSplashParticle01;
	public GameObject deathParticle01;
	
	/// <summary>
	/// Walk prefabs for the pools. The Left/Right variants are never pooled:
	/// WalkParticleSummerLeftSpawn and WalkParticleSummerRightSpawn instantiate a fresh copy on
	/// every call.
	/// </summary>
	public GameObject walkParticleSummer;
	public GameObject walkParticleSummerSilhouette;
	public GameObject walkParticleSummerNight;
	public GameObject walkParticleSummerLeft;
	public GameObject walkParticleSummerRight;
	
	public GameObject walkParticleFall;
	public GameObject walkParticleFallLeft;
	public GameObject walkParticleFallRight;
	
	public GameObject walkParticleWinter;
	
	/// <summary>
	/// Each *Base field is a reload value, and its partner counts down by Time.deltaTime in Update
	/// only while the player is grounded and moving. For example, a base of 0.25 at 60 fps gives a
	/// walk burst about every 15 frames of movement.
	/// </summary>
	public float summerWalkParticleTimerBase;
	public float summerWalkParticleTimer;
	
	public float fallWalkParticleTimerBase;
	public float fallWalkParticleTimer;
	
	public float winterWalkParticleTimer;
	public float winterWalkParticleTimerBase;
	
	/// <summary>
	/// Key effects are instantiated fresh on each call rather than taken from a pool.
	/// </summary>
	public GameObject keyParticle;
	public GameObject keyExplosionParticle;
	
	public GameObject collectibleTrailParticle01;
	public GameObject collectibleTrailParticle02;

	/// <summary>
	/// Trail 01's current position. CollectibleTrailParticle01Spawn eases it toward its target each
	/// frame and forces its z to 0.
	/// </summary>
	public Vector3 collectibleTrail01Pos;
	public Vector3 collectibleTrail01Target;
	
	/// <summary>
	/// Fraction of the remaining gap covered per second. A worked step is traced in
	/// CollectibleTrailParticle01Spawn.
	/// </summary>
	public float collectibleTrail01Speed;
	
	public Vector3 collectibleTrail02Pos;
	public Vector3 collectibleTrail02Target;
	
	public float collectibleTrail02Speed;
	
	
	/// <summary>
	/// Neither offset is read in this class.
	/// </summary>
	public Vector2 collectibleParticle01Offset;
	public Vector2 collectibleParticle02Offset;
	
	/// <summary>
	/// Gap from a trail's position to its target. It is recomputed at the start of every trail
	/// spawn call, so it holds no state between frames.
	/// </summary>
	float diffTrailAndPlayer01X;
	float diffTrailAndPlayer01Y;
	float diffTrailAndPlayer02X;
	float diffTrailAndPlayer02Y;
	
	
	
	/// <summary>
	/// Targets the trails chase while trailSeekingMode is false. The matching field must be
	/// assigned, or the trail call fails on its first line.
	/// </summary>
	public GameObject collectibleTrail01TargetObject;
	public GameObject collectibleTrail02TargetObject;
	
	/// <summary>
	/// When true, both trails chase the colorBar01/colorBar02 objects of the NoWrapZone on
	/// noWrapZoneToSeek instead of the target objects, so noWrapZoneToSeek must be set first.
	/// </summary>
	public bool trailSeekingMode;
	public GameObject noWrapZoneToSeek;
	/// <summary>
	/// Cached in Start. Update and the ceiling-walk logic read it without a null check.
	/// </summary>
	private PlayerPhysics thePlayerPhysics;


	
	public GameObject winterFootprint;
	/// <summary>
	/// Set in Update from the ground type; true only on ground type 2 and cleared again when
	/// flowers take over.
	/// </summary>
	public bool makeFootprints;
	
	public float footprintTimerBase;
	public float footprintTimer;
	
	public bool spawnUpperFootprint;
	
	public float alternatingFootprintVerticalOffset;
	public float footprintVerticalOffset;
	
	public bool footprintSpawnBasedOnAnimation;
	public Material materialToSpawnFootprintOn01;
	public Material materialToSpawnFootprintOn02;
	public GameObject theCharacterSprite;
	
	public CharacterSwapController theCharSwapController;
	
	/// <summary>
	/// Rewritten by Update on every grounded, moving frame from the ground type and
	/// PlayerMovement.makeGrowFlowers. SpawnGrowFlower does nothing while it is false.
	/// </summary>
	public bool makeGrowFlowers;
	public GameObject growFlower01;
	public GameObject growFlower02;
	public GameObject growFlower03;
	public GameObject growFlower04;
	
	/// <summary>
	/// Picks which of the four flower prefabs SpawnGrowFlower instantiates; always 1 to 4 after a
	/// roll.
	/// </summary>
	public int growFlowerChoice;
	
	public float growFlowerTimerBase;
	public float growFlowerTimer;
	
	/// <summary>
	/// Half-width of the random vertical scatter for flowers. For example, 0.3 gives offsets from
	/// -0.3 to 0.3.
	/// </summary>
	public float growFlowerVertOffsetRange;
	public float growFlowerVertOffset; 
	
	public GameObject destroyNoWrapZoneParticle;
	
	/// <summary>
	/// Repositioned onto a moving trail so the looping pickup sound follows the visible effect.
	/// </summary>
	public AudioSource pickupTrailConstantSound;
	
	//ledge particle details
	public GameObject ledgeParticleSummer;
	/// <summary>
	/// Ledge prefabs; the Silhouette variant replaces the summer one when playSilhouetteParticles
	/// is set.
	/// </summary>
	public GameObject ledgeParticleSummerSilhouette;
	public GameObject ledgeParticleFall;
	public GameObject ledgeParticleSpring;
	public GameObject ledgeParticleWinter;


	// Summer-level-specific details
	public bool playSilhouetteParticles;
	/// <summary>
	/// playSilhouetteParticles wins when both are set. It also switches the death and respawn pools
	/// to the Silhouette prefabs on PlayerDeathControl.
	/// </summary>
	public bool playSummerNightParticles;
	
	
	/// <summary>
	/// Found by name in Start and read only when gravity is inverted, to choose the bottom-edge
	/// spawn height.
	/// </summary>
	public GameObject theWatermark;
	
	
	//master array of total pool of particles
	public GameObject[] pooledJumpParticles;
	/// <summary>
	/// This class never allocates these arrays. Their lengths, as configured on the component,
	/// decide each pool's size, and CreatePooledParticles only fills the slots that already exist.
	/// The UD arrays hold the versions rotated for upside-down (inverted-gravity) play.
	/// </summary>
	public GameObject[] pooledJumpParticlesLeft;
	public GameObject[] pooledJumpParticlesRight;
	public GameObject[] pooledJumpParticlesUD;
	public GameObject[] pooledJumpParticlesLeftUD;
	public GameObject[] pooledJumpParticlesRightUD;
	
	public GameObject[] pooledLandParticles;
	public GameObject[] pooledLandParticlesUD;
	
	public GameObject[] pooledWalkParticles;
	public GameObject[] pooledWalkParticlesUD;
	
	public GameObject[] pooledLedgeParticles;
	public GameObject[] pooledLedgeParticlesUD;
	
	public GameObject[] pooledDeathParticles01;
	public GameObject[] pooledDeathParticles02;
	/// <summary>
	/// When set, the upside-down ledge pool is built from the fall prefab whatever the season. The
	/// fall branch may later refill the same slots.
	/// </summary>
	public bool forceUDParticles;
	public GameObject[] pooledDeathParticlesUD01;
	public GameObject[] pooledDeathParticlesUD02;
	
	public GameObject[] pooledRespawnParticles01;
	public GameObject[] pooledRespawnParticles02;
	public GameObject[] pooledRespawnParticlesUD01;
	public GameObject[] pooledRespawnParticlesUD02;
	
	public GameObject[] pooledCollectibleTrailParticle01;
	public GameObject[] pooledCollectibleTrailParticle02;
	
	
	//pooled counters
	public int pooledJumpParticlesCounter;
	/// <summary>
	/// Each counter holds the index last played from its pool, and the next play uses the following
	/// slot. Starting at 0 in a pool of 4, the first play uses slot 1, then 2, 3, 0, and so on.
	/// </summary>
	public int pooledJumpParticlesLeftCounter;
	public int pooledJumpParticlesRightCounter;
	public int pooledJumpParticlesUDCounter;
	public int pooledJumpParticlesLeftUDCounter;
	public int pooledJumpParticlesRightUDCounter;
	
	public int pooledLandParticlesCounter;
	public int pooledLandParticlesUDCounter;
	
	public int pooledWalkParticlesCounter;
	public int pooledWalkParticlesUDCounter;
	
	public int pooledLedgeParticlesCounter;
	public int pooledLedgeParticlesUDCounter;
	
	public int pooledDeathParticles01Counter;
	public int pooledDeathParticles02Counter;
	public int pooledDeathParticlesUD01Counter;
	public int pooledDeathParticlesUD02Counter;
	
	public int pooledRespawnParticles01Counter;
	public int pooledRespawnParticles02Counter;
	public int pooledRespawnParticlesUD01Counter;
	public int pooledRespawnParticlesUD02Counter;
	
	public int pooledCollectibleTrailParticle01Counter;
	
	public int pooledCollectibleTrailParticle02Counter;
	
	/// <summary>
	/// Countdown between trail puffs, reloaded from its Base after every spawn attempt.
	/// </summary>
	public float pooledCollectibleTrail01Timer01Base;
	public float pooledCollectibleTrail01Timer01;
	
	/// <summary>
	/// Counts slots skipped while searching for a stopped trail particle. It is zeroed only when it
	/// reaches the pool length, so skips from earlier searches count toward that cap.
	/// </summary>
	public int pooledCollectibleTrail01AvoidCrashCounter;
	
	public float pooledCollectibleTrail02Timer01Base;
	public float pooledCollectibleTrail02Timer01;
	
	public int pooledCollectibleTrail02AvoidCrashCounter;
	
	
	/// <summary>
	/// Caches components before the first Update needs them and builds every pool last. Update
	/// indexes pooledCollectibleTrailParticle01 immediately, so the pools must exist by then.
	/// </summary>
	void Start()
	{
		thePlayerPhysics = gameObject.GetComponent <PlayerPhysics> ();
		
		summerWalkParticleTimer = summerWalkParticleTimerBase;
		
		fallWalkParticleTimer = fallWalkParticleTimerBase;
		
		winterWalkParticleTimer = winterWalkParticleTimerBase;
		
		footprintTimer = footprintTimerBase;
		
		// Transform.Find returns null when the child is missing, and reading .gameObject from it
		// then throws, so the player needs a child named "CharacterSprite".
		theCharacterSprite = gameObject.transform.Find("CharacterSprite").gameObject;
		theCharSwapController = gameObject.GetComponent <CharacterSwapController> ();
		
		theWatermark = GameObject.Find("Watermark");
		
		// Must run after the cached fields above are set. Update touches pooled instances on its
		// first frame.
		CreatePooledParticles();
	}
	
	
	/// <summary>
	/// Instantiates every pool for the current level. It needs an object tagged "Ground" that
	/// carries a GroundEdgeControl, plus PlayerDeathControl and SinglePlayerWrap on this object.
	/// The season flags decide which prefabs fill the jump, land, walk and ledge pools. Summer runs
	/// when neither fall nor winter is set; if both are set, the winter block runs last and its
	/// instances take the shared slots. Arrays a branch does not touch keep what they held before,
	/// and calling this again creates new instances without removing the old ones.
	/// </summary>
	public void CreatePooledParticles()
	{
		//what ground level is the game currently resting on?
		GameObject groundStats;
		
		// Only the first Ground-tagged object found is consulted. If none exists, the GetComponent
		// calls below throw.
		groundStats = GameObject.FindGameObjectWithTag("Ground");
		
		if(forceUDParticles)
		{
			for (int k =0; k < pooledLedgeParticlesUD.Length; k++)
			{
			// Every pooled instance is stopped right after creation, so a prefab that plays on
			// awake stays idle at the origin until it is first used.
			pooledLedgeParticlesUD[k] = Instantiate(ledgeParticleFall, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, -90f, 90f)) as GameObject;
			
			pooledLedgeParticlesUD[k].GetComponent<ParticleSystem>().Stop();
			}
		}
		
		
		// Summer branch: it fills only the four upright pools. The directional and upside-down
		// jump, land and walk pools are left as they were.
		if(!groundStats.GetComponent<GroundEdgeControl>().fall && !groundStats.GetComponent<GroundEdgeControl>().winter)
		{
			for (int i =0; i < pooledJumpParticles.Length; i++)
			{
				// Silhouette is checked before SummerNight, so a level with both flags gets
				// silhouette particles.
				if(playSilhouetteParticles)
				{
				pooledJumpParticles[i] = Instantiate(jumpParticle01Silhouette, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				}
				else if(playSummerNightParticles)
				{
				pooledJumpParticles[i] = Instantiate(jumpParticle01SummerNight, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				}
				else
				{
				pooledJumpParticles[i] = Instantiate(jumpParticle01, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				}
			
				pooledJumpParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledLandParticles.Length; i++)
			{
				if(playSilhouetteParticles)
				{
				pooledLandParticles[i] = Instantiate(landParticle01Silhouette, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				}
				else if(playSummerNightParticles)
				{
				pooledLandParticles[i] = Instantiate(landParticle01SummerNight, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				}
				else
				{
				pooledLandParticles[i] = Instantiate(landParticle01, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				}
				
				pooledLandParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledWalkParticles.Length; i++)
			{
				if(playSilhouetteParticles)
				{
				// The silhouette and plain summer walk prefabs are tipped -90 degrees on x, while
				// the night variant keeps the prefab's own rotation.
				pooledWalkParticles[i] = Instantiate(walkParticleSummerSilhouette, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, 0f, 0f)) as GameObject;
				}
				else if(playSummerNightParticles)
				{
				pooledWalkParticles[i] = Instantiate(walkParticleSummerNight, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				}
				else
				{
				pooledWalkParticles[i] = Instantiate(walkParticleSummer, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, 0f, 0f)) as GameObject;
				}
			
				pooledWalkParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledLedgeParticles.Length; i++)
			{
				if(playSilhouetteParticles)
				{
				// Ledge pools use this fixed rotation in every season. Summer has no night variant
				// for ledges.
				pooledLedgeParticles[i] = Instantiate(ledgeParticleSummerSilhouette, new Vector3(0f,0f,0f), Quaternion.Euler(90f, -270f, -90f)) as GameObject;
				}
				else
				{
				pooledLedgeParticles[i] = Instantiate(ledgeParticleSummer, new Vector3(0f,0f,0f), Quaternion.Euler(90f, -270f, -90f)) as GameObject;
				}
				
				pooledLedgeParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			//summer pooled particles end here
		}
		
		
		// Fall is the only season that fills the directional and upside-down jump, land and walk
		// pools that JumpParticleSpawn, LandParticleSpawn and WalkParticleFallSpawn pick for
		// ground type 1.
		if(groundStats.GetComponent<GroundEdgeControl>().fall)
		{
			//fall pooled particles start here
			for (int i =0; i < pooledJumpParticles.Length; i++)
			{
				pooledJumpParticles[i] = Instantiate(fallJumpParticle01, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, 0f, 0f)) as GameObject;
				pooledJumpParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledJumpParticlesUD.Length; i++)
			{
				pooledJumpParticlesUD[i] = Instantiate(fallJumpParticle01ReverseGrav, new Vector3(0f,0f,0f), Quaternion.Euler(90f, 0f, 0f)) as GameObject;
				pooledJumpParticlesUD[i].GetComponent<ParticleSystem>().Stop();
			}
			
			// Left and right pools both copy the same left-facing prefab. A yaw of +90 versus -90
			// degrees mirrors the burst, and a pitch of -25 versus +25 tilts it for upright versus
			// flipped gravity.
			for (int i =0; i < pooledJumpParticlesLeft.Length; i++)
			{
				pooledJumpParticlesLeft[i] = Instantiate(fallJumpParticleJumpLeft01, new Vector3(0f,0f,0f), Quaternion.Euler(-25f, 90f, -90f)) as GameObject;
				pooledJumpParticlesLeft[i].GetComponent<ParticleSystem>().Stop();
			}	
			
			for (int i =0; i < pooledJumpParticlesLeftUD.Length; i++)
			{
				pooledJumpParticlesLeftUD[i] = Instantiate(fallJumpParticleJumpLeft01, new Vector3(0f,0f,0f), Quaternion.Euler(25f, 90f, -90f)) as GameObject;
				pooledJumpParticlesLeftUD[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledJumpParticlesRight.Length; i++)
			{
				pooledJumpParticlesRight[i] = Instantiate(fallJumpParticleJumpLeft01, new Vector3(0f,0f,0f), Quaternion.Euler(-25f, -90f, 90f)) as GameObject;
				pooledJumpParticlesRight[i].GetComponent<ParticleSystem>().Stop();
			}	
			
			for (int i =0; i < pooledJumpParticlesRightUD.Length; i++)
			{
				pooledJumpParticlesRightUD[i] = Instantiate(fallJumpParticleJumpLeft01, new Vector3(0f,0f,0f), Quaternion.Euler(25f, -90f, 90f)) as GameObject;
				pooledJumpParticlesRightUD[i].GetComponent<ParticleSystem>().Stop();
			}
			
			
			
			for (int i =0; i < pooledLandParticles.Length; i++)
			{
				pooledLandParticles[i] = Instantiate(fallLandParticle01, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, 0f, 0f)) as GameObject;
				pooledLandParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledLandParticlesUD.Length; i++)
			{
				pooledLandParticlesUD[i] = Instantiate(fallLandParticle01, new Vector3(0f,0f,0f), Quaternion.Euler(90f, 0f, 0f)) as GameObject;
				pooledLandParticlesUD[i].GetComponent<ParticleSystem>().Stop();
			}
			
			
			for (int i =0; i < pooledWalkParticles.Length; i++)
			{
				pooledWalkParticles[i] = Instantiate(walkParticleFall, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, 0f, 0f)) as GameObject;
				pooledWalkParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledWalkParticlesUD.Length; i++)
			{
				pooledWalkParticlesUD[i] = Instantiate(walkParticleFall, new Vector3(0f,0f,0f), Quaternion.Euler(90f, 0f, 0f)) as GameObject;
				pooledWalkParticlesUD[i].GetComponent<ParticleSystem>().Stop();
			}
			
			
			for (int i =0; i < pooledLedgeParticles.Length; i++)
			{
				pooledLedgeParticles[i] = Instantiate(ledgeParticleFall, new Vector3(0f,0f,0f), Quaternion.Euler(90f, -270f, -90f)) as GameObject;
				pooledLedgeParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			// Upside-down ledge particles are built only when wrapping flips gravity, and this
			// line reads SinglePlayerWrap without checking that it exists.
			if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
			{
				for (int i =0; i < pooledLedgeParticlesUD.Length; i++)
				{
				pooledLedgeParticlesUD[i] = Instantiate(ledgeParticleFall, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, -90f, 90f)) as GameObject;
				pooledLedgeParticlesUD[i].GetComponent<ParticleSystem>().Stop();
				}
			}
			
			
			//fall pooled particles end here
		}
		
		// Winter branch: like summer, it fills only the four upright pools, each tipped 270
		// degrees on x.
		if(groundStats.GetComponent<GroundEdgeControl>().winter)
		{
			//winter pooled particles start here
			for (int i =0; i < pooledJumpParticles.Length; i++)
			{
				pooledJumpParticles[i] = Instantiate(winterJumpParticle, new Vector3(0f,0f,0f), Quaternion.Euler(270f, 0f, 0f)) as GameObject;
				pooledJumpParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledLandParticles.Length; i++)
			{
				pooledLandParticles[i] = Instantiate(winterLandParticle, new Vector3(0f,0f,0f), Quaternion.Euler(270f, 0f, 0f)) as GameObject;
				pooledLandParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledWalkParticles.Length; i++)
			{
				pooledWalkParticles[i] = Instantiate(walkParticleWinter, new Vector3(0f,0f,0f), Quaternion.Euler(-90f, 0f, 0f)) as GameObject;
				pooledWalkParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			
			for (int i =0; i < pooledLedgeParticles.Length; i++)
			{
				pooledLedgeParticles[i] = Instantiate(ledgeParticleWinter, new Vector3(0f,0f,0f), Quaternion.Euler(90f, -270f, -90f)) as GameObject;
				pooledLedgeParticles[i].GetComponent<ParticleSystem>().Stop();
			}
			//winter pooled particles end here
		}
		
		
		// Death and respawn pools come from prefabs held on PlayerDeathControl, with the
		// Silhouette set swapped in when playSilhouetteParticles is true. These pools are filled
		// in every season.
		if(!playSilhouetteParticles)
		{
		for (int i =0; i < pooledDeathParticles01.Length; i++)
			{
			pooledDeathParticles01[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().deathParticle01, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledDeathParticles01[i].GetComponent<ParticleSystem>().Stop();
			}
		
		for (int i =0; i < pooledDeathParticles02.Length; i++)
			{
			pooledDeathParticles02[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().char02DeathParticle01, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledDeathParticles02[i].GetComponent<ParticleSystem>().Stop();
			}
		
		for (int i =0; i < pooledRespawnParticles01.Length; i++)
			{
			pooledRespawnParticles01[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().respawnParticle01, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledRespawnParticles01[i].GetComponent<ParticleSystem>().Stop();
			}
		for (int i =0; i < pooledRespawnParticles02.Length; i++)
			{
			pooledRespawnParticles02[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().respawnParticle02, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledRespawnParticles02[i].GetComponent<ParticleSystem>().Stop();
			}
		}
		else
		{
		for (int i =0; i < pooledDeathParticles01.Length; i++)
			{
			pooledDeathParticles01[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().deathParticle01Silhouette, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledDeathParticles01[i].GetComponent<ParticleSystem>().Stop();
			}
		
		for (int i =0; i < pooledDeathParticles02.Length; i++)
			{
			pooledDeathParticles02[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().char02DeathParticle01Silhouette, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledDeathParticles02[i].GetComponent<ParticleSystem>().Stop();
			}
		
		for (int i =0; i < pooledRespawnParticles01.Length; i++)
			{
			pooledRespawnParticles01[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().respawnParticle01Silhouette, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledRespawnParticles01[i].GetComponent<ParticleSystem>().Stop();
			}
		for (int i =0; i < pooledRespawnParticles02.Length; i++)
			{
			pooledRespawnParticles02[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().respawnParticle02Silhouette, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledRespawnParticles02[i].GetComponent<ParticleSystem>().Stop();
			}
		}
		
		
		// Upside-down death and respawn pools are built only when SinglePlayerWrap is present and
		// wrapping flips gravity; otherwise those arrays keep what they held before.
		if(gameObject.GetComponent<SinglePlayerWrap>() != null)
		{
		if(gameObject.GetComponent<SinglePlayerWrap>().wrapFlipsGravity)
		{
			for (int i =0; i < pooledDeathParticlesUD01.Length; i++)
				{
				pooledDeathParticlesUD01[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().deathParticle01UpsideDown, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				pooledDeathParticlesUD01[i].GetComponent<ParticleSystem>().Stop();
				}
		
			for (int i =0; i < pooledDeathParticlesUD02.Length; i++)
				{
				pooledDeathParticlesUD02[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().char02DeathParticle01UpsideDown, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				pooledDeathParticlesUD02[i].GetComponent<ParticleSystem>().Stop();
				}
		
			for (int i =0; i < pooledRespawnParticlesUD01.Length; i++)
				{
				pooledRespawnParticlesUD01[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().respawnParticle01UpsideDown, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				pooledRespawnParticlesUD01[i].GetComponent<ParticleSystem>().Stop();
				}
			for (int i =0; i < pooledRespawnParticlesUD02.Length; i++)
				{
				pooledRespawnParticlesUD02[i] = Instantiate(gameObject.GetComponent<PlayerDeathControl>().respawnParticle02UpsideDown, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
				pooledRespawnParticlesUD02[i].GetComponent<ParticleSystem>().Stop();
				}
		}
		}
		
		
				
		// Trail 01 instances start at the player's position and trail 02 at the origin. Both are
		// flagged stopped so the slot search in the trail spawn methods treats them as free.
		for (int i =0; i < pooledCollectibleTrailParticle01.Length; i++)
			{
			pooledCollectibleTrailParticle01[i] = Instantiate(collectibleTrailParticle01, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
			pooledCollectibleTrailParticle01[i].GetComponent<ParticleSystem>().Stop();
			// The stopped flag on StopParticleAfterXSeconds is the trail pools' only free-slot
			// marker. ParticleSystem state is not consulted there.
			pooledCollectibleTrailParticle01[i].GetComponent<StopParticleAfterXSeconds>().stopped = true;
			}
			
		for (int i =0; i < pooledCollectibleTrailParticle02.Length; i++)
			{
			pooledCollectibleTrailParticle02[i] = Instantiate(collectibleTrailParticle02, new Vector3(0f,0f,0f), Quaternion.identity) as GameObject;
			pooledCollectibleTrailParticle02[i].GetComponent<ParticleSystem>().Stop();
			pooledCollectibleTrailParticle02[i].GetComponent<StopParticleAfterXSeconds>().stopped = true;
			}
	}
	
	
	

	/// <summary>
	/// Runs once per frame: parks idle trail particles on the player, advances both collectible
	/// trails, ticks the walk timers for the current ground type, and drives the flower timer.
	/// </summary>
	void Update()
	{
		// Any trail 01 particle that is not playing is snapped to the player, so when it is reused
		// it does not start from a stale spot.
		for (int i =0; i < pooledCollectibleTrailParticle01.Length; i++)
		{
		if (!pooledCollectibleTrailParticle01[i].GetComponent<ParticleSystem>().isPlaying)
			{
				pooledCollectibleTrailParticle01[i].transform.position = transform.position;	
			}
		}
		
		
		
		// Each trail advances only while its collectible is held. Both spawn methods run every
		// frame, so the easing and the puff timers tick at frame rate.
		if (gameObject.GetComponent<PlayerInventory>().collectible1Collected)
		{
		collectibleTrail01Target = transform.position;
		
		CollectibleTrailParticle01Spawn();
		}
		
		if(gameObject.GetComponent<PlayerInventory>().collectible2Collected)
		{
		CollectibleTrailParticle02Spawn();	
		}
		
		
		// Walk effects need horizontal movement and ground contact. The timer for the current
		// ground type pauses whenever either condition fails.
		if(gameObject.GetComponent<PlayerPhysics>().deltaX != 0 && gameObject.GetComponent<PlayerPhysics>().grounded)
		{
			//if player is on LAVENDER ground
			if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 0)
			{
				// Summer walk puffs need real running speed: a deltaX of 0.3 keeps the timer
				// frozen, while 0.5 lets it count down.
				if(Mathf.Abs(gameObject.GetComponent<PlayerPhysics>().deltaX) > 0.4f)
				{
				
					// Countdown-then-reload pattern. The spawn happens on the first frame the
					// timer is at or below 0, and the reload means roughly one spawn per base
					// interval of movement.
					if(summerWalkParticleTimer > 0)
					{
					summerWalkParticleTimer -= Time.deltaTime;
					}
					else
					{
					WalkParticleSummerSpawn();
					
					summerWalkParticleTimer = summerWalkParticleTimerBase;
					}
				}
				
				// Ground type 0 never leaves footprints.
				makeFootprints = false;
			}
			//if player is on ORANGE ground
			else if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 1)
			{
				// Fall ground has no speed threshold: any nonzero deltaX counts down the timer.
				if(fallWalkParticleTimer > 0)
				{
				fallWalkParticleTimer -= Time.deltaTime;
				}
				else
				{
				WalkParticleFallSpawn();
				fallWalkParticleTimer = fallWalkParticleTimerBase;
				}
				
				makeFootprints = false;
			}
			else if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 2)
			{
				// Ground type 2 is the only type that turns on footprints, and it switches flowers
				// off unless the check below turns them back on.
				if(winterWalkParticleTimer > 0)
				{
				winterWalkParticleTimer -= Time.deltaTime;
				}
				else
				{
				WalkParticleWinterSpawn();
				winterWalkParticleTimer = winterWalkParticleTimerBase;
				}
				
					makeFootprints = true;
					makeGrowFlowers = false;
			}
			
			// PlayerMovement's flag overrides the ground-type choice, so flowers can grow on any
			// ground type and footprints stop while they do.
			if(gameObject.GetComponent<PlayerMovement>().makeGrowFlowers)
			{
				
			makeGrowFlowers = true;
			makeFootprints = false;
			}
		}
		
		
		//footprint control
		
		if(thePlayerPhysics.grounded && thePlayerPhysics.deltaX != 0)
		{
			// Only the timer path below drives flowers. The animation-based path makes no spawn
			// call, so flowers do not grow while footprintSpawnBasedOnAnimation is true.
			if(footprintSpawnBasedOnAnimation)
			{
			if(!theCharSwapController.isChar02)
			{
				if(theCharacterSprite.GetComponent<Renderer>().sharedMaterial == materialToSpawnFootprintOn01)
				{
				}
				else if(theCharacterSprite.GetComponent<Renderer>().sharedMaterial == materialToSpawnFootprintOn02)
				{
					
				}
			}
			}
			else
			{
				// footprintTimer only ever counts down here and is reloaded only in Start.
				if(footprintTimer > 0)
				{
					footprintTimer -= Time.deltaTime;
				}
				
				// growFlowerTimer is not initialised in Start, so it starts at its configured
				// value. SpawnGrowFlower reloads it only when a flower actually spawns; otherwise
				// it is called again every frame until one does.
				if(growFlowerTimer > 0)
				{
					growFlowerTimer -= Time.deltaTime;
				}
				else
				{
				SpawnGrowFlower();
				}
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Plants one random flower prefab at the player's feet. It does nothing on a moving platform
	/// or while makeGrowFlowers is false, and in either case the timer is left expired.
	/// </summary>
	public void SpawnGrowFlower()
	{
		if(!thePlayerPhysics.onMovingPlatform)
		{
		if(makeGrowFlowers == true)
		{
			// The integer overload of Random.Range excludes the upper bound, so the roll is 1 to
			// 4, one value per prefab below.
			growFlowerChoice = Random.Range(1, 5);
			
			
			// Any wrap-blocking solid from PlayerPhysics pins the flower 0.5 below the player
			// instead of scattering it.
			if(thePlayerPhysics.solidInWayB1ToT1 != null || thePlayerPhysics.solidInWayB2ToT2 != null || thePlayerPhysics.solidInWayB1ToT2 != null || thePlayerPhysics.solidInWayB2ToT1 != null)
			{
				growFlowerVertOffset = -0.5f;
				
			
			}
			else
			{
			// The float overload includes both bounds. With a range of 0.3 the flower lands
			// between 0.3 below and 0.3 above the player's y.
			growFlowerVertOffset = Random.Range(-growFlowerVertOffsetRange, growFlowerVertOffsetRange);
			}


			
			if(growFlowerChoice == 1)
			{
			Instantiate(growFlower01, new Vector3(transform.position.x, transform.position.y + growFlowerVertOffset, transform.position.z), Quaternion.identity);
			
			}
			else if(growFlowerChoice == 2)
			{
			Instantiate(growFlower02, new Vector3(transform.position.x, transform.position.y + growFlowerVertOffset, transform.position.z), Quaternion.identity);
			}
			else if(growFlowerChoice == 3)
			{
			Instantiate(growFlower03, new Vector3(transform.position.x, transform.position.y + growFlowerVertOffset, transform.position.z), Quaternion.identity);
			}
			else if(growFlowerChoice == 4)
			{
			Instantiate(growFlower04, new Vector3(transform.position.x, transform.position.y + growFlowerVertOffset, transform.position.z), Quaternion.identity);
			}
			
			// Reloading here, inside the guards, means a blocked spawn retries on the next frame
			// instead of waiting a full interval.
			growFlowerTimer = growFlowerTimerBase;
		}
		}
	}
	
	/// <summary>
	/// Spawned 0.1 behind the player on z, a new instance on every call.
	/// </summary>
	public void KeyParticleSpawn()
	{
		Instantiate(keyParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.1f), Quaternion.identity);
	}
	
	public void KeyExplosionParticleSpawn()
	{
		Instantiate(keyExplosionParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
	}
	
	/// <summary>
	/// Moves trail 01 one easing step toward its target, keeps the pickup sound on it, and at the
	/// pool timer's rate drops a puff of the trail particle there, unless the game is paused. It
	/// assumes SinglePlayerWrap is present and, in the active camera setup, that every pause-menu
	/// reference is set.
	/// </summary>
	public void CollectibleTrailParticle01Spawn()
	{
			if(trailSeekingMode)
			{
			diffTrailAndPlayer01X = noWrapZoneToSeek.GetComponent<NoWrapZone>().colorBar01.transform.position.x - collectibleTrail01Pos.x;
			diffTrailAndPlayer01Y = noWrapZoneToSeek.GetComponent<NoWrapZone>().colorBar01.transform.position.y - collectibleTrail01Pos.y;
			}
			else
			{
			diffTrailAndPlayer01X = collectibleTrail01TargetObject.transform.position.x - collectibleTrail01Pos.x;
			diffTrailAndPlayer01Y = collectibleTrail01TargetObject.transform.position.y - collectibleTrail01Pos.y;
			}
			
			
			// Exponential easing: each frame covers speed * dt of the remaining gap. With speed 3,
			// a gap of 10 and dt 0.02, the trail moves 0.6 and leaves a gap of 9.4. The trail
			// never quite arrives, and z is reset to 0 each time.
			collectibleTrail01Pos = new Vector3(collectibleTrail01Pos.x + (collectibleTrail01Speed * diffTrailAndPlayer01X * Time.deltaTime), collectibleTrail01Pos.y + (collectibleTrail01Speed * diffTrailAndPlayer01Y * Time.deltaTime), 0f);
			
			
			// The sound object follows the trail rather than staying at the origin, where it would
			// sit otherwise.
			if(gameObject.GetComponent<PlayerInventory>().collectible1Collected)
			{//so the sound isn't just sitting at 0,0 forever
			pickupTrailConstantSound.gameObject.transform.position = collectibleTrail01Pos;
			}
			
			
			// Single-camera setups check one pause menu. Split cameras check both, and with
			// neither camera set no puff ever spawns, although the trail still moves.
			if(gameObject.GetComponent<SinglePlayerWrap>().theCamera != null)
			{//single camera
			
			if(!gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().thePauseMenu.GetComponent<PauseMenu>().isPaused)
			{//not paused
			
			
			
			// Puffs are timed, not per-frame. With a base of 0.05, about one puff appears every 3
			// frames at 60 fps.
			if(pooledCollectibleTrail01Timer01 > 0)
			{
				pooledCollectibleTrail01Timer01 -= Time.deltaTime;
			}
			else
			{
				// Steps to the next slot, then keeps stepping past slots whose stopped flag is
				// false, until the avoid counter reaches the pool length, at which point the
				// search resets to slot 0 and gives up.
				pooledCollectibleTrailParticle01Counter = CountUpOneCounter(pooledCollectibleTrailParticle01Counter, pooledCollectibleTrailParticle01);
			
			//while a particle is still playing, keep on counting upwards
			while (pooledCollectibleTrailParticle01[pooledCollectibleTrailParticle01Counter].GetComponent<StopParticleAfterXSeconds>().stopped != true)
			{
				pooledCollectibleTrailParticle01Counter = CountUpOneCounter(pooledCollectibleTrailParticle01Counter, pooledCollectibleTrailParticle01);
				
				pooledCollectibleTrail01AvoidCrashCounter ++;
				
				if(pooledCollectibleTrail01AvoidCrashCounter >= pooledCollectibleTrailParticle01.Length)
				{
				pooledCollectibleTrail01AvoidCrashCounter = 0;
				pooledCollectibleTrailParticle01Counter = 0; //stop going through all of the particles if we've gone through them all more than once; the animation speed is SUCH that this should work
				break;
				}
			}
			
			GameObject GameObjectCollectibleTrailParticle01;
			
			// When the search gave up, this is slot 0, which may still be live. In that case the
			// check below skips the spawn for this tick.
			GameObjectCollectibleTrailParticle01 = GrabNextPooledParticle(pooledCollectibleTrailParticle01, pooledCollectibleTrailParticle01Counter);
			
			
			if(GameObjectCollectibleTrailParticle01.GetComponent<StopParticleAfterXSeconds>().stopped == true)
			{//if it's stopped, like if it's the first going, then yah!
				
			GameObjectCollectibleTrailParticle01.GetComponent<ParticleSystem>().Stop();
			
			
			// Placed one unit toward the camera from the player on z, using the trail's eased x
			// and y.
			GameObjectCollectibleTrailParticle01.transform.position = new Vector3(collectibleTrail01Pos.x, collectibleTrail01Pos.y, gameObject.transform.position.z - 1);
			GameObjectCollectibleTrailParticle01.GetComponent<ParticleSystem>().Play();
			// Clears the slot's stopped flag through StopParticleAfterXSeconds so later searches
			// skip it until its timer runs out.
			GameObjectCollectibleTrailParticle01.GetComponent<StopParticleAfterXSeconds>().ResetTimer();
			}
			else
			{//else, if it's already playing, wait til it's stopped... oh well...
			
			}
			
			// Reloaded even when no free slot was found, so a full pool only delays the next
			// attempt by one interval.
			pooledCollectibleTrail01Timer01 = pooledCollectibleTrail01Timer01Base;
			
		}
		
		}
		
		}
		else if(gameObject.GetComponent<SinglePlayerWrap>().theSplitCam01 != null)
		{//split cameras
			
			// Split screen counts as paused if either camera's pause menu is paused. Otherwise the
			// logic matches the single-camera block above.
			if(!gameObject.GetComponent<SinglePlayerWrap>().theSplitCam01.GetComponent<SPCameraFollowObject>().thePauseMenu.GetComponent<PauseMenu>().isPaused && !gameObject.GetComponent<SinglePlayerWrap>().theSplitCam02.GetComponent<SPCameraFollowObject>().thePauseMenu.GetComponent<PauseMenu>().isPaused)
			{//not paused
			
			if(pooledCollectibleTrail01Timer01 > 0)
			{
				pooledCollectibleTrail01Timer01 -= Time.deltaTime;
			}
			else
			{
				pooledCollectibleTrailParticle01Counter = CountUpOneCounter(pooledCollectibleTrailParticle01Counter, pooledCollectibleTrailParticle01);
			
			//while a particle is still playing, keep on counting upwards
			while (pooledCollectibleTrailParticle01[pooledCollectibleTrailParticle01Counter].GetComponent<StopParticleAfterXSeconds>().stopped != true)
			{
				pooledCollectibleTrailParticle01Counter = CountUpOneCounter(pooledCollectibleTrailParticle01Counter, pooledCollectibleTrailParticle01);
				
				pooledCollectibleTrail01AvoidCrashCounter ++;
				
				if(pooledCollectibleTrail01AvoidCrashCounter >= pooledCollectibleTrailParticle01.Length)
				{
				pooledCollectibleTrail01AvoidCrashCounter = 0;
				pooledCollectibleTrailParticle01Counter = 0; //stop going through all of the particles if we've gone through them all more than once; the animation speed is SUCH that this should work
				break;
				}
			}
			
			GameObject GameObjectCollectibleTrailParticle01;
			
			GameObjectCollectibleTrailParticle01 = GrabNextPooledParticle(pooledCollectibleTrailParticle01, pooledCollectibleTrailParticle01Counter);
			
			
			if(GameObjectCollectibleTrailParticle01.GetComponent<StopParticleAfterXSeconds>().stopped == true)
			{//if it's stopped, like if it's the first going, then yah!
				
			GameObjectCollectibleTrailParticle01.GetComponent<ParticleSystem>().Stop();
			
			
			GameObjectCollectibleTrailParticle01.transform.position = new Vector3(collectibleTrail01Pos.x, collectibleTrail01Pos.y, gameObject.transform.position.z - 1);
			GameObjectCollectibleTrailParticle01.GetComponent<ParticleSystem>().Play();
			GameObjectCollectibleTrailParticle01.GetComponent<StopParticleAfterXSeconds>().ResetTimer();
			}
			else
			{//else, if it's already playing, wait til it's stopped... oh well...
			
			}
			
			pooledCollectibleTrail01Timer01 = pooledCollectibleTrail01Timer01Base;
			
		}
			}
			
		}
	}
	
	/// <summary>
	/// Same flow as CollectibleTrailParticle01Spawn, but it uses trail 02's position, speed, pool,
	/// timer and avoid counter, and it seeks colorBar02.
	/// </summary>
	public void CollectibleTrailParticle02Spawn()
	{
			if(trailSeekingMode)
			{
			diffTrailAndPlayer02X = noWrapZoneToSeek.GetComponent<NoWrapZone>().colorBar02.transform.position.x - collectibleTrail02Pos.x;
			diffTrailAndPlayer02Y = noWrapZoneToSeek.GetComponent<NoWrapZone>().colorBar02.transform.position.y - collectibleTrail02Pos.y;
			}
			else
			{
			diffTrailAndPlayer02X = collectibleTrail02TargetObject.transform.position.x - collectibleTrail02Pos.x;
			diffTrailAndPlayer02Y = collectibleTrail02TargetObject.transform.position.y - collectibleTrail02Pos.y;
			}
			
			
			
			// Same easing as trail 01. For example, speed 2, a gap of 5 and dt 0.1 give a step of
			// 1.
			collectibleTrail02Pos = new Vector3(collectibleTrail02Pos.x + (collectibleTrail02Speed * diffTrailAndPlayer02X * Time.deltaTime), collectibleTrail02Pos.y + (collectibleTrail02Speed * diffTrailAndPlayer02Y * Time.deltaTime), 0f);
			
			
			// The sound follows trail 02 only while exactly one collectible is counted, so it is
			// not claimed by both trails at once.
			if(gameObject.GetComponent<PlayerInventory>().collectibleCount == 1)
			{//so the sound isn't just sitting at 0,0 forever
			pickupTrailConstantSound.gameObject.transform.position = collectibleTrail02Pos;
			}
			
			// Pause handling and slot search mirror trail 01, with the same give-up rule on
			// pooledCollectibleTrail02AvoidCrashCounter.
			if(gameObject.GetComponent<SinglePlayerWrap>().theCamera != null)
			{//single camera
			
			if(!gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<SPCameraFollowObject>().thePauseMenu.GetComponent<PauseMenu>().isPaused)
			{//not paused
			
			
			if(pooledCollectibleTrail02Timer01 > 0)
			{
				pooledCollectibleTrail02Timer01 -= Time.deltaTime;
			}
			else
			{
				pooledCollectibleTrailParticle02Counter = CountUpOneCounter(pooledCollectibleTrailParticle02Counter, pooledCollectibleTrailParticle02);
			
			//while a particle is still playing, keep on counting upwards
			while (pooledCollectibleTrailParticle02[pooledCollectibleTrailParticle02Counter].GetComponent<StopParticleAfterXSeconds>().stopped != true)
			{
				pooledCollectibleTrailParticle02Counter = CountUpOneCounter(pooledCollectibleTrailParticle02Counter, pooledCollectibleTrailParticle02);
				
				pooledCollectibleTrail02AvoidCrashCounter ++;
				
				if(pooledCollectibleTrail02AvoidCrashCounter >= pooledCollectibleTrailParticle02.Length)
				{
				pooledCollectibleTrail02AvoidCrashCounter = 0;
				pooledCollectibleTrailParticle02Counter = 0; //stop going through all of the particles if we've gone through them all more than once; the animation speed is SUCH that this should work
				break;
				}
			}
			
			GameObject GameObjectCollectibleTrailParticle02;
			
			GameObjectCollectibleTrailParticle02 = GrabNextPooledParticle(pooledCollectibleTrailParticle02, pooledCollectibleTrailParticle02Counter);
			
			
			if(GameObjectCollectibleTrailParticle02.GetComponent<StopParticleAfterXSeconds>().stopped == true)
			{//if it's stopped, like if it's the first going, then yah!
				
			GameObjectCollectibleTrailParticle02.GetComponent<ParticleSystem>().Stop();
			
			
			GameObjectCollectibleTrailParticle02.transform.position = new Vector3(collectibleTrail02Pos.x, collectibleTrail02Pos.y, gameObject.transform.position.z - 1);
			GameObjectCollectibleTrailParticle02.GetComponent<ParticleSystem>().Play();
			GameObjectCollectibleTrailParticle02.GetComponent<StopParticleAfterXSeconds>().ResetTimer();
			}
			else
			{//else, if it's already playing, wait til it's stopped... oh well...
			
			}
			
			pooledCollectibleTrail02Timer01 = pooledCollectibleTrail02Timer01Base;
			
		}
		
		}
		
		}
		else if(gameObject.GetComponent<SinglePlayerWrap>().theSplitCam01 != null)
		{//split cameras
		
		// Both split cameras must be unpaused for a trail 02 puff to spawn.
		if(!gameObject.GetComponent<SinglePlayerWrap>().theSplitCam01.GetComponent<SPCameraFollowObject>().thePauseMenu.GetComponent<PauseMenu>().isPaused && !gameObject.GetComponent<SinglePlayerWrap>().theSplitCam02.GetComponent<SPCameraFollowObject>().thePauseMenu.GetComponent<PauseMenu>().isPaused)
			{//not paused

			if(pooledCollectibleTrail02Timer01 > 0)
			{
				pooledCollectibleTrail02Timer01 -= Time.deltaTime;
			}
			else
			{
				pooledCollectibleTrailParticle02Counter = CountUpOneCounter(pooledCollectibleTrailParticle02Counter, pooledCollectibleTrailParticle02);
			
			//while a particle is still playing, keep on counting upwards
			while (pooledCollectibleTrailParticle02[pooledCollectibleTrailParticle02Counter].GetComponent<StopParticleAfterXSeconds>().stopped != true)
			{
				pooledCollectibleTrailParticle02Counter = CountUpOneCounter(pooledCollectibleTrailParticle02Counter, pooledCollectibleTrailParticle02);
				
				pooledCollectibleTrail02AvoidCrashCounter ++;
				
				if(pooledCollectibleTrail02AvoidCrashCounter >= pooledCollectibleTrailParticle02.Length)
				{
				pooledCollectibleTrail02AvoidCrashCounter = 0;
				pooledCollectibleTrailParticle02Counter = 0; //stop going through all of the particles if we've gone through them all more than once; the animation speed is SUCH that this should work
				break;
				}
			}
			
			GameObject GameObjectCollectibleTrailParticle02;
			
			GameObjectCollectibleTrailParticle02 = GrabNextPooledParticle(pooledCollectibleTrailParticle02, pooledCollectibleTrailParticle02Counter);
			
			
			if(GameObjectCollectibleTrailParticle02.GetComponent<StopParticleAfterXSeconds>().stopped == true)
			{//if it's stopped, like if it's the first going, then yah!
				
			GameObjectCollectibleTrailParticle02.GetComponent<ParticleSystem>().Stop();
			
			
			GameObjectCollectibleTrailParticle02.transform.position = new Vector3(collectibleTrail02Pos.x, collectibleTrail02Pos.y, gameObject.transform.position.z - 1);
			GameObjectCollectibleTrailParticle02.GetComponent<ParticleSystem>().Play();
			GameObjectCollectibleTrailParticle02.GetComponent<StopParticleAfterXSeconds>().ResetTimer();
			}
			else
			{//else, if it's already playing, wait til it's stopped... oh well...
			
			}
			
			pooledCollectibleTrail02Timer01 = pooledCollectibleTrail02Timer01Base;
			
		
		}
		
		}
		
		}
	}
	
	
	
	//actual spawning functions and others last below
	public void WalkParticleSummerSpawn()
	{
	// Summer walk puffs appear 1 below the player and 1 toward the camera, from the upright pool
	// only.
	pooledWalkParticlesCounter = GenericPlayMovementParticle(pooledWalkParticles, pooledWalkParticlesCounter, new Vector3(0f, -1f, -1f), false);
	}
	
	public void WalkParticleSummerLeftSpawn()
	{
		// Not pooled: each call makes a new instance 0.1 behind the player.
		Instantiate(walkParticleSummerLeft, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 0.1f), Quaternion.identity);	
	}
	
	public void WalkParticleSummerRightSpawn()
	{
		Instantiate(walkParticleSummerRight, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 0.1f), Quaternion.identity);	
	}
	
	public void WalkParticleFallSpawn()
	{
		// Fall walk puffs sit 0.5 below the player, or 0.5 above when gravity is inverted, taken
		// from the matching pool and counter.
		if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
		{
			pooledWalkParticlesCounter = GenericPlayMovementParticle(pooledWalkParticles, pooledWalkParticlesCounter, new Vector3(0f, -0.5f, -1f), false);
		}
		else
		{
			pooledWalkParticlesUDCounter = GenericPlayMovementParticle(pooledWalkParticlesUD, pooledWalkParticlesUDCounter, new Vector3(0f, 0.5f, -1f), false);
		}
	}
	
	public void WalkParticleFallLeftSpawn()
	{
		// Not pooled: a new instance is made one unit toward the camera on every call.
		Instantiate(walkParticleFallLeft, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 1), Quaternion.identity);
	}
	
	public void WalkParticleFallRightSpawn()
	{
		Instantiate(walkParticleFallRight, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 1), Quaternion.identity);
	}
	
	public void WalkParticleWinterSpawn()
	{
		// The final true asks the ceiling-walk copy to sit 2 further toward the camera. With z +1
		// here, that copy ends at player z - 1 before any winter layer change.
		pooledWalkParticlesCounter = GenericPlayMovementParticle(pooledWalkParticles, pooledWalkParticlesCounter, new Vector3(0f, -1f, 1f), true);
	}
	
	/// <summary>
	/// Chooses the jump pool. Ground types 0 and 2 always use the upright pool. Ground type 1 picks
	/// upright or flipped from gravity, then left, right or centred from the sign of deltaX, and
	/// centres the puff 1 below or 1 above the player.
	/// </summary>
	public void JumpParticleSpawn()
	{
		if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 0 || gameObject.GetComponent<PlayerMovement>().currentGroundType == 2)
		{
			pooledJumpParticlesCounter = GenericPlayMovementParticle(pooledJumpParticles, pooledJumpParticlesCounter, new Vector3(0f, -1f, -1f), false);
		}
		else if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 1)
		{
			if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
			{
			
				// deltaX is exactly 0 when standing still; any positive value, however small,
				// counts as moving right.
				if(gameObject.GetComponent<PlayerPhysics>().deltaX == 0)
				{
				pooledJumpParticlesCounter = GenericPlayMovementParticle(pooledJumpParticles, pooledJumpParticlesCounter, new Vector3(0f, -1f, -1f), false);
				}
				else if(gameObject.GetComponent<PlayerPhysics>().deltaX > 0)
				{	
				pooledJumpParticlesRightCounter = GenericPlayMovementParticle(pooledJumpParticlesRight, pooledJumpParticlesRightCounter, new Vector3(0f, -1f, -1f), false);
				}
				else if(gameObject.GetComponent<PlayerPhysics>().deltaX < 0)
				{
				pooledJumpParticlesLeftCounter = GenericPlayMovementParticle(pooledJumpParticlesLeft, pooledJumpParticlesLeftCounter, new Vector3(0f, -1f, -1f), false);
				}	
			}
			
			else
			{
				if(gameObject.GetComponent<PlayerPhysics>().deltaX == 0)
				{
				
				pooledJumpParticlesUDCounter = GenericPlayMovementParticle(pooledJumpParticlesUD, pooledJumpParticlesUDCounter, new Vector3(0f, 1f, -1f), false);
				}
				else if(gameObject.GetComponent<PlayerPhysics>().deltaX > 0)
				{
				pooledJumpParticlesRightUDCounter = GenericPlayMovementParticle(pooledJumpParticlesRightUD, pooledJumpParticlesRightUDCounter, new Vector3(0f, 1f, -1f), false);
				}
				else if(gameObject.GetComponent<PlayerPhysics>().deltaX < 0)
				{
				pooledJumpParticlesLeftUDCounter = GenericPlayMovementParticle(pooledJumpParticlesLeftUD, pooledJumpParticlesLeftUDCounter, new Vector3(0f, 1f, -1f), false);
				}	
			}
		}
	}
	
	
	/// <summary>
	/// Plays a landing puff unless PlayerMovement's landing buffer timer is still above 0, which
	/// suppresses it.
	/// </summary>
	public void LandParticleSpawn()
	{
		if(gameObject.GetComponent<PlayerMovement>().bufferBeforeAllowLandAnimTimer <= 0)
		{//if there's NO BUFFER
		
		// Ground types 0 and 2 use the upright land pool; type 1 uses the flipped pool when
		// gravity is inverted.
		if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 0 || gameObject.GetComponent<PlayerMovement>().currentGroundType == 2)
		{
			pooledLandParticlesCounter = GenericPlayMovementParticle(pooledLandParticles, pooledLandParticlesCounter, new Vector3(0f, -1f, -1f), false);
		}
		else if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 1)
		{
			if(!gameObject.GetComponent<PlayerMovement>().gravityInverted)
			{
				pooledLandParticlesCounter = GenericPlayMovementParticle(pooledLandParticles, pooledLandParticlesCounter, new Vector3(0f, -1f, -1f), false);
			}
			else
			{
				pooledLandParticlesUDCounter = GenericPlayMovementParticle(pooledLandParticlesUD, pooledLandParticlesUDCounter, new Vector3(0f, 1f, -1f), false);
			}
		}
		
		}
	}
	
	
	//universal generalization of pooling counter generator
	//universal generalization of grab next pooled particle
	
	int CountUpOneCounter(int counter, GameObject[] thePooledParticles)
	{
		// Advances by one and wraps. With Length 4, counter 2 becomes 3 and counter 3 becomes 0.
		// On an empty array it returns 0, which is not a valid index for GrabNextPooledParticle.
		if(counter < thePooledParticles.Length - 1)
		{
			counter ++;
		}
		else
		{
			counter = 0;
		}
		
		return counter;
	}
	
	
	/// <summary>
	/// Plays the next pooled particle at the player's position plus thePosOffset, then lets the
	/// ceiling-walk helper play wrapped copies. It returns the counter after every slot it used, so
	/// one call can consume up to three slots.
	/// </summary>
	int GenericPlayMovementParticle(GameObject[] theParticles, int theCounter, Vector3 thePosOffset, bool winterWalkParticle)
	{
		
		theCounter = CountUpOneCounter(theCounter, theParticles);
		
		GameObject landParticleGameObject;
		
		landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
		
		// The same offset vector is passed on to the wrapped copies, so callers set it once for
		// both.
		landParticleGameObject.transform.position = new Vector3(gameObject.transform.position.x + thePosOffset.x, gameObject.transform.position.y + thePosOffset.y, gameObject.transform.position.z + thePosOffset.z);
		landParticleGameObject.GetComponent<ParticleSystem>().Play();
		
		// The helper's return value must replace theCounter, or the next call would reuse a slot
		// just played.
		theCounter = GenericPlayMovementParticleCeilingWalk(theParticles, theCounter, thePosOffset, winterWalkParticle);
		
		return theCounter;
	}
	
	
	/// <summary>
	/// Plays extra copies of the effect where the player also appears after wrapping across a
	/// screen edge. It uses the split-screen rules when SinglePlayerWrap reports split screen, then
	/// the single-screen rules for the top edge (upright) or bottom edge (inverted). Both parts can
	/// fire in one call, and each copy advances theCounter.
	/// </summary>
	int GenericPlayMovementParticleCeilingWalk(GameObject[] theParticles, int theCounter, Vector3 posOffset, bool winterWalkParticle)
	{
		//split screen check
		if (gameObject.GetComponent<SinglePlayerWrap>() != null)
		{
			// Split-screen copies need SinglePlayerWrap and its split cameras; single-screen
			// copies below need its main camera.
			if(gameObject.GetComponent<SinglePlayerWrap>().SPSplitScreen)
		{
			// With a vertical split line, each camera's copy goes at that camera's top edge, in
			// line with the player's x.
			if(!gameObject.GetComponent<SinglePlayerWrap>().horizontalSplit)
			{//vertical horizon line
			
				//cam01 if b1
				if(thePlayerPhysics.solidInWayB1ToT1 != null)
				{
				theCounter = CountUpOneCounter(theCounter, theParticles);
			
				GameObject landParticleGameObject;
			
				landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
				
				float yPos;
				
				// ScreenToWorldPoint is given the screen height minus a resolution-scaled buffer,
				// at the player's depth from the camera. Only the y of the result is used, so the
				// world x passed as screen x does not affect it.
				yPos = gameObject.GetComponent<SinglePlayerWrap>().theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.transform.position.x, Screen.height - thePlayerPhysics.GetValueAdjustedBasedOnResolution(thePlayerPhysics.exitTopOfScreenBuffer, true), Mathf.Abs (gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.transform.position.z))).y;
				
				landParticleGameObject.transform.position = new Vector3(gameObject.transform.position.x + posOffset.x, yPos + posOffset.y, gameObject.transform.position.z + posOffset.z);
				landParticleGameObject.GetComponent<ParticleSystem>().Play();
				}
				//cam02 if b1
				if(thePlayerPhysics.solidInWayB2ToT2 != null)
				{
				theCounter = CountUpOneCounter(theCounter, theParticles);
			
				GameObject landParticleGameObject;
			
				landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
				
				float yPos;
				
				// Same top-edge height as the cam01 copy above, but projected through the second
				// split camera.
				yPos = gameObject.GetComponent<SinglePlayerWrap>().theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.transform.position.x, Screen.height - thePlayerPhysics.GetValueAdjustedBasedOnResolution(thePlayerPhysics.exitTopOfScreenBuffer, true), Mathf.Abs (gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.transform.position.z))).y;
				
				landParticleGameObject.transform.position = new Vector3(gameObject.transform.position.x + posOffset.x, yPos + posOffset.y, gameObject.transform.position.z + posOffset.z);
				landParticleGameObject.GetComponent<ParticleSystem>().Play();
				}			
			}
			else
			{//horizontal horizon line
				//cam01 if b1
				
				if(thePlayerPhysics.solidInWayB1ToT2 != null)
				{
				theCounter = CountUpOneCounter(theCounter, theParticles);
			
				Vector3 bottomWorldSpace;
				
				// With a horizontal split, the B1-to-T2 copy goes at half screen height in cam02,
				// at the x stored in camera01Space. The whole projected point, including z, is
				// used plus posOffset.
				bottomWorldSpace = gameObject.GetComponent<SinglePlayerWrap>().theSplitCam02.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.GetComponent<SinglePlayerWrap>().camera01Space.x, Screen.height / 2, Mathf.Abs(gameObject.GetComponent<SinglePlayerWrap>().theSplitCam02.transform.position.z - gameObject.gameObject.transform.position.z)));
				
				GameObject landParticleGameObject;
			
				landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
				
				landParticleGameObject.transform.position = new Vector3(bottomWorldSpace.x + posOffset.x, bottomWorldSpace.y + posOffset.y, bottomWorldSpace.z + posOffset.z);
				landParticleGameObject.GetComponent<ParticleSystem>().Play();
				
				}
				//cam02 if b1
				if(thePlayerPhysics.solidInWayB2ToT1 != null)
				{
				theCounter = CountUpOneCounter(theCounter, theParticles);
			
				Vector3 bottomWorldSpace;
				
				// The B2-to-T1 copy goes at the full screen height in cam01, at camera02Space.x.
				bottomWorldSpace = gameObject.GetComponent<SinglePlayerWrap>().theSplitCam01.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.GetComponent<SinglePlayerWrap>().camera02Space.x, Screen.height, Mathf.Abs(gameObject.GetComponent<SinglePlayerWrap>().theSplitCam01.transform.position.z - gameObject.gameObject.transform.position.z)));
				
				GameObject landParticleGameObject;
			
				landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
				
				landParticleGameObject.transform.position = new Vector3(bottomWorldSpace.x + posOffset.x, bottomWorldSpace.y + posOffset.y, bottomWorldSpace.z + posOffset.z);
				landParticleGameObject.GetComponent<ParticleSystem>().Play();
				
				}	
			}
		}		
		}
		
		// Single screen, upright: a solid between bottom and top means the player also shows at
		// the top edge, so one copy is played there.
		if(thePlayerPhysics.solidInWayBToT != null && !gameObject.GetComponent<PlayerMovement>().gravityInverted)
		{//normal single screen
			//without spacing, walk particle is drawn mostly in fg, and looks bad
			if(winterWalkParticle)
			{
			// Pushes the winter copy 2 units further toward the camera than posOffset alone.
			posOffset = new Vector3(posOffset.x, posOffset.y, posOffset.z - 2);
			}
			
			theCounter = CountUpOneCounter(theCounter, theParticles);
			
			GameObject landParticleGameObject;
			
			landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
			
			// On winter ground the copy is moved to the other depth layer from the player's
			// current one.
			if(gameObject.GetComponent<PlayerMovement>().currentGroundType == 2)
			{//move particle behind in winter
				
				// A background player's copy goes on the FGZ plane, and a foreground player's copy
				// goes on the BGZ plane below.
				if(!gameObject.GetComponent<SinglePlayerWrap>().inForeground)
				{//bg player
				
				Vector3 landParticleWorldSpaceXPos;
				
				//landing where character is
				
				Vector3 screenPosOfCharacterInScreen = gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position);
				
				// Projects the player's screen position onto the FGZ plane, so the copy's x
				// matches where the player appears on screen rather than the player's world x.
				landParticleWorldSpaceXPos = gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(screenPosOfCharacterInScreen.x, screenPosOfCharacterInScreen.y, Mathf.Abs(gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.GetComponent<SinglePlayerWrap>().FGZ)));
				
				// y is the top-edge height projected at FGZ depth, and z is FGZ plus posOffset.z.
				// With the winter walk offset of +1 then -2, that gives FGZ - 1.
				landParticleGameObject.transform.position = new Vector3(landParticleWorldSpaceXPos.x + posOffset.x, gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.transform.position.x, Screen.height - thePlayerPhysics.GetValueAdjustedBasedOnResolution(thePlayerPhysics.exitTopOfScreenBuffer, true), Mathf.Abs(gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.GetComponent<SinglePlayerWrap>().FGZ))).y + posOffset.y, gameObject.GetComponent<SinglePlayerWrap>().FGZ + posOffset.z);
				}
				else
				{//fg player
				
				Vector3 landParticleWorldSpaceXPos;
				
				Vector3 screenPosOfCharacterInScreen = gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().WorldToScreenPoint(gameObject.transform.position);
				
				landParticleWorldSpaceXPos = gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(screenPosOfCharacterInScreen.x, screenPosOfCharacterInScreen.y, Mathf.Abs(gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.GetComponent<SinglePlayerWrap>().BGZ)));
				
				landParticleGameObject.transform.position = new Vector3(landParticleWorldSpaceXPos.x + posOffset.x, gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.transform.position.x, Screen.height - thePlayerPhysics.GetValueAdjustedBasedOnResolution(thePlayerPhysics.exitTopOfScreenBuffer, true), Mathf.Abs(gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.GetComponent<SinglePlayerWrap>().BGZ))).y + posOffset.y, gameObject.GetComponent<SinglePlayerWrap>().BGZ + posOffset.z);
				}
			}
			else
			{
			// Non-winter copies keep the player's own x and z and take only the top-edge y.
			landParticleGameObject.transform.position = new Vector3(gameObject.transform.position.x + posOffset.x, gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.transform.position.x, Screen.height - thePlayerPhysics.GetValueAdjustedBasedOnResolution(thePlayerPhysics.exitTopOfScreenBuffer, true), Mathf.Abs (gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.transform.position.z))).y + posOffset.y, gameObject.transform.position.z + posOffset.z);
			}
			
			landParticleGameObject.GetComponent<ParticleSystem>().Play();
		}
		else if(thePlayerPhysics.solidInWayTToB != null && gameObject.GetComponent<PlayerMovement>().gravityInverted)
		{//in case I just forgot about inverted gravity stuff like a few times
			// Inverted gravity wraps through the bottom edge. The exit buffer is added above
			// screen y 0 only when the Watermark's 16:10 support is on with the dev tool or a
			// 16:10 monitor, and New Game Plus is off.
			if(theWatermark.GetComponent<Watermark>().supportingSixteenTen && (theWatermark.GetComponent<Watermark>().devToolSixteenTenIsOn || theWatermark.GetComponent<Watermark>().sixteenTenMonitor) && !theWatermark.GetComponent<NewGamePlusControl>().isNewGamePlus)
			{
			theCounter = CountUpOneCounter(theCounter, theParticles);
			
			GameObject landParticleGameObject;
			
			landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
			
			landParticleGameObject.transform.position = new Vector3(gameObject.transform.position.x + posOffset.x, gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.transform.position.x, 0 + thePlayerPhysics.GetValueAdjustedBasedOnResolution(thePlayerPhysics.exitTopOfScreenBuffer, true), Mathf.Abs (gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.transform.position.z))).y + posOffset.y, gameObject.transform.position.z + posOffset.z);
			
			landParticleGameObject.GetComponent<ParticleSystem>().Play();
			}
			else
			{
			theCounter = CountUpOneCounter(theCounter, theParticles);
			
			GameObject landParticleGameObject;
			
			landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
			
			// Otherwise the copy sits exactly at the bottom screen edge (screen y 0), at the
			// player's depth.
			landParticleGameObject.transform.position = new Vector3(gameObject.transform.position.x + posOffset.x, gameObject.GetComponent<SinglePlayerWrap>().theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(gameObject.transform.position.x, 0, Mathf.Abs (gameObject.GetComponent<SinglePlayerWrap>().theCamera.transform.position.z - gameObject.transform.position.z))).y + posOffset.y, gameObject.transform.position.z + posOffset.z);
			
			landParticleGameObject.GetComponent<ParticleSystem>().Play();
			}
		}
		// The counter now points at the last slot used here, or is unchanged if no copy was
		// played.
		return theCounter;
	}
	
	
	/// <summary>
	/// Plays the next ledge particle just outside a ground tile's edge, at the player's height and
	/// one unit behind the player on z. With a null tile the particle plays wherever it last was.
	/// Returns the advanced counter for the caller to store.
	/// </summary>
	public int GenericPlayLedgeParticle(GameObject[] theParticles, int theCounter, GameObject theGroundTile, int leftOrRight)
	{
		
		theCounter = CountUpOneCounter(theCounter, theParticles);
		
		GameObject landParticleGameObject;
		
		landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
		
		if(theGroundTile != null)
		{//if its left or right
		
		// 0 means the left edge and any other value the right. A tile at x 10 with x scale 4 gives
		// 10 - 2 - 1 = 7 for left and 10 + 2 + 1 = 13 for right, taking scale as the tile's width.
		if(leftOrRight == 0)
		{
		landParticleGameObject.transform.position = new Vector3(theGroundTile.transform.position.x - (theGroundTile.transform.localScale.x / 2) - 1, gameObject.transform.position.y, gameObject.transform.position.z + 1);
		}
		else
		{
		landParticleGameObject.transform.position = new Vector3(theGroundTile.transform.position.x + (theGroundTile.transform.localScale.x / 2) + 1, gameObject.transform.position.y, gameObject.transform.position.z + 1);
		}
			
		}
		
		// Plays even when no tile was given, reusing the slot's previous position.
		landParticleGameObject.GetComponent<ParticleSystem>().Play();
		
		return theCounter;
	}
	
	/// <summary>
	/// Plays the next death or respawn particle exactly at the player's position and returns the
	/// advanced counter. The caller chooses which of the death/respawn pools and counters to pass.
	/// </summary>
	public int GenericPlayDeathOrRespawnParticle(GameObject[] theParticles, int theCounter)
	{
		theCounter = CountUpOneCounter(theCounter, theParticles);
		
		GameObject landParticleGameObject;
		
		landParticleGameObject = GrabNextPooledParticle(theParticles, theCounter);
		
		landParticleGameObject.transform.position = gameObject.transform.position;
	
		landParticleGameObject.GetComponent<ParticleSystem>().Play();
		
		return theCounter;
	}
	
	
	
	/// <summary>
	/// Plain index with no wrapping of its own. The counter must come from CountUpOneCounter on the
	/// same array, or an out-of-range index throws.
	/// </summary>
	GameObject GrabNextPooledParticle(GameObject[] thePooledParticles, int theCounter)
	{
		return thePooledParticles[theCounter];
	}
}
