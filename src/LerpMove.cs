/*
 * Moves a GameObject along one or two straight-line legs, or between two scales, stepping once per
 * physics tick in FixedUpdate. Start snaps the object to its start pose and seeds the particle
 * timers. Another script calls StartMoving to begin the first leg, and calls it again after that
 * leg ends to begin the second. Each tick turns elapsed time into a progress ratio and
 * interpolates every axis, while random countdowns spawn particle prefabs and child sound objects
 * play a moving loop and a one-off impact. Objects with a GroundEdgeControl are renamed between
 * "Ground" and "MovingPlatform" as they move, and the component destroys itself when done unless
 * the two legs loop.
 */
using UnityEngine;

public class LerpMove : MonoBehaviour {

	public Vector3 startPos;
	public Vector3 stopPos;
	/// <summary>
	/// Chooses local position relative to the parent instead of world position for every read and
	/// write of both legs' start and stop fields.
	/// </summary>
	public bool isChild = false;
	public float travelTime;
	private float timePassed;
	/// <summary>
	/// Progress of the first leg, from 0 to 1. StartMoving and the second leg read it to tell which
	/// leg is active.
	/// </summary>
	public float timeRatio;
	/// <summary>
	/// Seconds counted down before timePassed starts to grow. Interpolation still runs during the
	/// delay, so the object holds at its current ratio.
	/// </summary>
	public float delay=0.0f;
	public bool startMoving = false;
	/// <summary>
	/// When set, SmoothStep replaces Lerp, so the motion eases in and out instead of running at
	/// constant speed.
	/// </summary>
	public bool smoothMove01 = false;
	/// <summary>
	/// Distance divided by travel time, set in Start. For example, start (0,0,0), stop (6,0,0) and
	/// travelTime 2 give 3 units per second.
	/// </summary>
	[HideInInspector]
	public float speed;
	
	/// <summary>
	/// Enables a second leg that runs only after the first leg has reached a ratio of 1 and
	/// StartMoving has been called again.
	/// </summary>
	public bool usingMove02 = false;
	public Vector3 startPos02;
	public Vector3 stopPos02;
	public float travelTime02;
	private float timePassed02;
	public float timeRatio02;
	public float delay02;
	public bool startMoving02 = false;
	public bool smoothMove02 = false;
	/// <summary>
	/// After the second leg ends, resets both timers and timeRatio instead of destroying the
	/// component, so a later StartMoving call runs the first leg again.
	/// </summary>
	public bool move01move02Infinite = false;

	/// <summary>
	/// Switches the component to interpolating localScale; all position, sound and particle logic
	/// is then skipped.
	/// </summary>
	public bool justScale = false;
	public Vector3 startScale;
	public Vector3 stopScale;
	public float scaleTime;
	private float scaleTimePassed;
	public float scaleTimeRatio;
	public float scaleDelay;
	public bool startScaling = false;
	public bool smoothScale = false;
	
	public bool destroyObjOnceDoneMoving = false;
	public bool destroyScriptOnceDoneMoving = false;

	[HideInInspector]
	public float speed02;
	
	/// <summary>
	/// Each moving tick, stopPos takes the player's x and y, so the leg chases the player while
	/// keeping this object's own z.
	/// </summary>
	public bool usingPlayerPosAsStopPos = false;
	/// <summary>
	/// When set, the ratio comes from the player's x between globalMin and globalMax instead of
	/// elapsed time.
	/// </summary>
	public bool forSpecialIntroCam = false;
	public GameObject thePlayer;
	public float globalMin;
	public float globalMax;
	

	/// <summary>
	/// Sounds play only on objects tagged "Ground" or "Mountain". theMovingSound is created from
	/// its prefab on demand and parented here, so it follows the object.
	/// </summary>
	public bool usesMovingSounds = false;
	public bool usesMovingSoundsForMove02 = false;
	public GameObject theMovingSound;
	public GameObject theImpactSound;
	public GameObject theMovingSound01Prefab;
	public GameObject theImpactSound01Prefab;
	/// <summary>
	/// Each flag limits its leg's impact sound to a single play.
	/// </summary>
	public bool hasPlayedImpactSoundForMove01 = false;
	public bool hasPlayedImpactSoundForMove02 = false;
	
	public bool useParticlesOnMove01 = false;
	public GameObject theParticle01;
	public float particle01TimerBaseMin;
	public float particle01TimerBaseMax;
	public float particle01Timer;
	/// <summary>
	/// Spawn points fall inside this object's world box, position plus or minus lossyScale/2. If it
	/// is null and neither "this object" flag applies, the position stays at the world origin.
	/// </summary>
	public GameObject theParticle01Area;
	public bool useThisObjectAsParticle01Area = false;
	public bool move02UseThisObjectAsParticle01Area;

	/// <summary>
	/// These flags pin the second particle's x to this object's left or right edge. They apply only
	/// when no theParticle02Area is set and useThisObjectAsParticle02Area is on.
	/// </summary>
	public bool move01Particle02LeftSide;
	public bool move01Particle02RightSide;
	public GameObject theParticle02;
	public float particle02TimerBaseMin;
	public float particle02TimerBaseMax;
	public float particle02Timer;
	public GameObject theParticle02Area;
	public bool useThisObjectAsParticle02Area = false;
	public bool move02UseThisObjectAsParticle02Area;
	
	// Use this for initialization
	void Start () {
		//starting set up method
		if(GetComponent<GroundEdgeControl>()!=null && startMoving == false && timeRatio <= 0.0f){
			// A GroundEdgeControl object that has not started and has no progress is named
			// "Ground", the name it keeps while at rest.
			gameObject.name = "Ground";
		}

		// Snaps to the start pose so the first tick begins there, using the same world or local
		// space that FixedUpdate writes in.
		if(justScale == false){
			if(isChild == false){
				transform.position = startPos;
			}else{
				transform.localPosition = startPos;
			}
			speed = Vector3.Distance(startPos, stopPos)/travelTime;
			
			if(usingMove02 == true){
				speed02 = Vector3.Distance(startPos02, stopPos02)/travelTime02;
			}
			
		}else{
			transform.localScale = startScale;
		}
		
		if(forSpecialIntroCam == true || usingPlayerPosAsStopPos == true){
			// The player is looked up once here, and both player modes read it on every tick, so
			// an object with that name must exist when Start runs.
			thePlayer = GameObject.Find("SPPlayer1");
		}
		
		if(useParticlesOnMove01 == true){
			// Each countdown starts at a random value between its Min and Max. The second leg's
			// spawning counts these same two timers down.
			particle01Timer = Random.Range(particle01TimerBaseMin, particle01TimerBaseMax);
			particle02Timer = Random.Range(particle02TimerBaseMin, particle02TimerBaseMax);
		}
		
		if(gameObject.isStatic == true){
			// Only prints a warning; the component keeps running.
			print(gameObject.name + ": THIS OBJECT IS TRYING TO USE LERP MOVE BUT IT IS SET TO STATIC. SET THIS OBJECT TO NOT STATIC.");
		}
		
	}
	
	// Called once per physics step
	void FixedUpdate () {
	
		if(justScale == false){
			if(startMoving == true){
				if(usingPlayerPosAsStopPos == true){
					stopPos = new Vector3(thePlayer.transform.position.x, thePlayer.transform.position.y, transform.position.z);
				}
				if(forSpecialIntroCam == false){
					// The ratio is computed before timePassed advances later in this tick, so it
					// lags one step. With travelTime 1 and a 0.02 s step, timePassed stops after
					// about 50 steps, the next tick sees a ratio near 1, and the tick after clamps
					// it and clears startMoving.
					if(timeRatio < 1){
						timeRatio = timePassed/travelTime;
					}else{
						timeRatio = 1;
						startMoving = false;
					}
				}else{
					// For example, globalMin 0, globalMax 100 and player x 25 give 0.25. The value
					// is not clamped here, and this path never clears startMoving.
					timeRatio = (thePlayer.transform.position.x-globalMin)/(globalMax-globalMin);
		
				}
				if(destroyObjOnceDoneMoving == true){
					// Ends the whole GameObject as soon as the ratio reaches 1, including in
					// intro-camera mode.
					if(timeRatio >= 1){
						Destroy(this.gameObject);
					}
				}
			
				// Mathf.Lerp and Mathf.SmoothStep clamp t to 0 to 1, so ratios outside that range
				// leave the object at the nearer end.
				if(isChild == false){
					if(smoothMove01 == false){
						transform.position = new Vector3( Mathf.Lerp(startPos.x, stopPos.x, timeRatio), Mathf.Lerp(startPos.y, stopPos.y, timeRatio), Mathf.Lerp(startPos.z, stopPos.z, timeRatio) );
					}else{
						transform.position = new Vector3( Mathf.SmoothStep(startPos.x, stopPos.x, timeRatio), Mathf.SmoothStep(startPos.y, stopPos.y, timeRatio), Mathf.SmoothStep(startPos.z, stopPos.z, timeRatio) );
					}
				}else{
					if(smoothMove01 == false){
						transform.localPosition = new Vector3( Mathf.Lerp(startPos.x, stopPos.x, timeRatio), Mathf.Lerp(startPos.y, stopPos.y, timeRatio), Mathf.Lerp(startPos.z, stopPos.z, timeRatio) );
					}else{
						transform.localPosition = new Vector3( Mathf.SmoothStep(startPos.x, stopPos.x, timeRatio), Mathf.SmoothStep(startPos.y, stopPos.y, timeRatio), Mathf.SmoothStep(startPos.z, stopPos.z, timeRatio) );
					}
				}
				
				if(delay > 0.0f){
					delay -= Time.fixedDeltaTime;
				}else{
					// timePassed and both particle timers advance only after the delay is used up
					// and while the leg is unfinished, so particles stop once the leg ends.
					if(timePassed < travelTime){
						timePassed += Time.fixedDeltaTime;
						
						if(useParticlesOnMove01 == true){
							if(particle01Timer > 0.0f){
								particle01Timer -= Time.fixedDeltaTime;
							}else{
								float locX = 0.0f;
								float locY = 0.0f;
								float locZ = 0.0f;
								if(theParticle01Area != null){
									// For example, an area at x 10 with scale 4 gives x between 8
									// and 12. z is placed 1 unit below the box centre.
									locX = Random.Range(theParticle01Area.transform.position.x-theParticle01Area.transform.lossyScale.x/2, theParticle01Area.transform.position.x+theParticle01Area.transform.lossyScale.x/2);
									locY = Random.Range(theParticle01Area.transform.position.y-theParticle01Area.transform.lossyScale.y/2, theParticle01Area.transform.position.y+theParticle01Area.transform.lossyScale.y/2);
									locZ = Random.Range(theParticle01Area.transform.position.z-theParticle01Area.transform.lossyScale.z/2, theParticle01Area.transform.position.z+theParticle01Area.transform.lossyScale.z/2)-1;	
								}else{
									if(useThisObjectAsParticle01Area == true){
										// This object's box is widened by 1 unit on each side. For
										// example, x 10 with scale 4 gives x between 7 and 13.
										locX = Random.Range(gameObject.transform.position.x - (gameObject.transform.lossyScale.x/2+1),gameObject.transform.position.x + (gameObject.transform.lossyScale.x/2+1));
										locY = Random.Range(gameObject.transform.position.y - (gameObject.transform.lossyScale.y/2+1),gameObject.transform.position.y + (gameObject.transform.lossyScale.y/2+1));
										locZ = gameObject.transform.position.z-0.25f;
									}
								}
								if(theParticle01 != null){
									Instantiate(theParticle01, new Vector3(locX,locY,locZ), Quaternion.identity);
								}
								// The timer is re-rolled after every spawn, so spawns repeat at
								// random intervals between Min and Max seconds.
								particle01Timer = Random.Range(particle01TimerBaseMin, particle01TimerBaseMax);
							}
							
							if(particle02Timer > 0.0f){
								particle02Timer -= Time.fixedDeltaTime;
							}else{
								float locX = 0.0f;
								float locY = 0.0f;
								float locZ = 0.0f;
								if(theParticle02Area != null){
									locX = Random.Range(theParticle02Area.transform.position.x-theParticle02Area.transform.lossyScale.x/2, theParticle02Area.transform.position.x+theParticle02Area.transform.lossyScale.x/2);
									locY = Random.Range(theParticle02Area.transform.position.y-theParticle02Area.transform.lossyScale.y/2, theParticle02Area.transform.position.y+theParticle02Area.transform.lossyScale.y/2);
									locZ = theParticle02Area.transform.position.z-0.1f;	
								}else{
									if(useThisObjectAsParticle02Area == true){
										if(move01Particle02LeftSide == true){
											// The x is fixed on the left edge while y is random
											// over the widened height.
											locX = gameObject.transform.position.x - gameObject.transform.lossyScale.x/2;
											locY = Random.Range(gameObject.transform.position.y - (gameObject.transform.lossyScale.y/2+1),gameObject.transform.position.y + (gameObject.transform.lossyScale.y/2+1));
											locZ = gameObject.transform.position.z-0.1f;	
										}else if(move01Particle02RightSide == true){
											locX = gameObject.transform.position.x + gameObject.transform.lossyScale.x/2;
											locY = Random.Range(gameObject.transform.position.y - (gameObject.transform.lossyScale.y/2+1),gameObject.transform.position.y + (gameObject.transform.lossyScale.y/2+1));
											locZ = gameObject.transform.position.z-0.1f;	
										}else{
											locX = Random.Range(gameObject.transform.position.x - (gameObject.transform.lossyScale.x/2+1),gameObject.transform.position.x + (gameObject.transform.lossyScale.x/2+1));
											locY = Random.Range(gameObject.transform.position.y - (gameObject.transform.lossyScale.y/2+1),gameObject.transform.position.y + (gameObject.transform.lossyScale.y/2+1));
											locZ = gameObject.transform.position.z-0.1f;	
										}
										
									}
								}
								if(theParticle02 != null){
									// Spawned with a fixed rotation of 90, 180, 0.
									GameObject theParticleTemp = Instantiate(theParticle02, new Vector3(locX,locY,locZ), Quaternion.Euler(90,180,0)) as GameObject;
								}
								particle02Timer = Random.Range(particle02TimerBaseMin, particle02TimerBaseMax);
							}
							
						}
						
					}
				}
				
				// The name is "MovingPlatform" only while progress is strictly between 0 and 1.
				if(GetComponent<GroundEdgeControl>()!=null && timeRatio > 0 && timeRatio < 1){
					gameObject.name = "MovingPlatform";
				}
				
				
								
			}else if(GetComponent<GroundEdgeControl>()!=null && timeRatio >= 1){
				gameObject.name = "Ground";
			}
			
			if(usingMove02 == true){
				
				// The second leg runs only when the first is complete and startMoving02 has been
				// set by StartMoving.
				if(timeRatio >= 1 && startMoving02 == true){
					
					timeRatio02 = timePassed02/travelTime02;
					// Dropping timeRatio to 0 lets StartMoving treat the next call as a new first
					// leg.
					if(move01move02Infinite == true){
						if(timeRatio02 >= 1){
							timeRatio = 0;	
						}
					}
					if(isChild == false){
						if(smoothMove02 == false){
							transform.position = new Vector3( Mathf.Lerp(startPos02.x, stopPos02.x, timeRatio02), Mathf.Lerp(startPos02.y, stopPos02.y, timeRatio02), Mathf.Lerp(startPos02.z, stopPos02.z, timeRatio02) );
						}else{
							transform.position = new Vector3( Mathf.SmoothStep(startPos02.x, stopPos02.x, timeRatio02), Mathf.SmoothStep(startPos02.y, stopPos02.y, timeRatio02), Mathf.SmoothStep(startPos02.z, stopPos02.z, timeRatio02) );
						}
					}else{
						if(smoothMove02 == false){
							transform.localPosition = new Vector3( Mathf.Lerp(startPos02.x, stopPos02.x, timeRatio02), Mathf.Lerp(startPos02.y, stopPos02.y, timeRatio02), Mathf.Lerp(startPos02.z, stopPos02.z, timeRatio02) );
						}else{
							transform.localPosition = new Vector3( Mathf.SmoothStep(startPos02.x, stopPos02.x, timeRatio02), Mathf.SmoothStep(startPos02.y, stopPos02.y, timeRatio02), Mathf.SmoothStep(startPos02.z, stopPos02.z, timeRatio02) );
						}
					}
				
					// The second leg's delay and timer work the same way as the first leg's.
					if(delay02 > 0.0f){
						delay02 -= Time.fixedDeltaTime;
					}else{
						if(timePassed02 < travelTime02){
							timePassed02 += Time.fixedDeltaTime;
							
							// Spawning here reuses the first leg's timers and prefabs and is not
							// gated by useParticlesOnMove01.
							if(particle01Timer > 0.0f){
								particle01Timer -= Time.fixedDeltaTime;
							}else{
								float locX = 0.0f;
								float locY = 0.0f;
								float locZ = 0.0f;
								if(theParticle01Area != null){
									locX = Random.Range(theParticle01Area.transform.position.x-theParticle01Area.transform.lossyScale.x/2, theParticle01Area.transform.position.x+theParticle01Area.transform.lossyScale.x/2);
									locY = Random.Range(theParticle01Area.transform.position.y-theParticle01Area.transform.lossyScale.y/2, theParticle01Area.transform.position.y+theParticle01Area.transform.lossyScale.y/2);
									locZ = theParticle01Area.transform.position.z-0.1f;	
								}else{
									if(move02UseThisObjectAsParticle01Area == true){
										locX = Random.Range(gameObject.transform.position.x - (gameObject.transform.lossyScale.x/2+1),gameObject.transform.position.x + (gameObject.transform.lossyScale.x/2+1));
										locY = Random.Range(gameObject.transform.position.y - (gameObject.transform.lossyScale.y/2+1),gameObject.transform.position.y + (gameObject.transform.lossyScale.y/2+1));
										locZ = gameObject.transform.position.z-0.1f;	
									}
								}
								// A particle appears only when move02UseThisObjectAsParticle01Area
								// is set, even if theParticle01Area supplied the position.
								if(theParticle01 != null && move02UseThisObjectAsParticle01Area == true){
									Instantiate(theParticle01, new Vector3(locX,locY,locZ), Quaternion.Euler(90,180,0));
								}
								particle01Timer = Random.Range(particle01TimerBaseMin, particle01TimerBaseMax);
							}
							if(particle02Timer > 0.0f){
								particle02Timer -= Time.fixedDeltaTime;
							}else{
								float locX = 0.0f;
								float locY = 0.0f;
								float locZ = 0.0f;
								if(theParticle02Area != null){
									locX = Random.Range(theParticle02Area.transform.position.x-theParticle02Area.transform.lossyScale.x/2, theParticle02Area.transform.position.x+theParticle02Area.transform.lossyScale.x/2);
									locY = Random.Range(theParticle02Area.transform.position.y-theParticle02Area.transform.lossyScale.y/2, theParticle02Area.transform.position.y+theParticle02Area.transform.lossyScale.y/2);
									locZ = theParticle02Area.transform.position.z-0.1f;	
								}else{
									if(move02UseThisObjectAsParticle02Area == true){
										locX = Random.Range(gameObject.transform.position.x - (gameObject.transform.lossyScale.x/2+1),gameObject.transform.position.x + (gameObject.transform.lossyScale.x/2+1));
										locY = Random.Range(gameObject.transform.position.y - (gameObject.transform.lossyScale.y/2+1),gameObject.transform.position.y + (gameObject.transform.lossyScale.y/2+1));
										locZ = gameObject.transform.position.z-0.1f;	
									}
								}
								if(theParticle02 != null && move02UseThisObjectAsParticle02Area == true){
									GameObject theParticleTemp = Instantiate(theParticle02, new Vector3(locX,locY,locZ), Quaternion.Euler(90,180,0)) as GameObject;
								}
								particle02Timer = Random.Range(particle02TimerBaseMin, particle02TimerBaseMax);
							}
						}
					}
					
				}
					
				
				// This runs every tick while usingMove02 is set, after the first-leg naming, so
				// its result wins. The name is "MovingPlatform" only during the second leg's
				// progress.
				if(GetComponent<GroundEdgeControl>()!=null){
					if(timeRatio02 > 0 && timeRatio02 < 1){
						gameObject.name = "MovingPlatform";
					}else{
						gameObject.name = "Ground";
					}
				}
				
			}
			
			if(usingMove02 == false){
				// startMoving is still true on the tick the ratio first reaches 1, so the
				// completion branch below runs before the next tick clears startMoving.
				if(startMoving == true && delay <= 0.0f && startMoving02 == false){
					if(usesMovingSounds == true){
						if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
							if(theMovingSound == null){
								GameObject theMovingSoundTemp = Instantiate(theMovingSound01Prefab, transform.position, Quaternion.identity) as GameObject;
								theMovingSoundTemp.transform.parent = transform;
								theMovingSound = theMovingSoundTemp;
							}
							if(theMovingSound.GetComponent<AudioSource>().isPlaying == false){
								theMovingSound.GetComponent<AudioSource>().Play();
							}
						}
					}
					// At the end of the leg, stops and removes the moving loop, then plays one
					// impact with its pitch moved randomly by up to 0.1 either way.
					if(timeRatio >= 1){
						if(usesMovingSounds == true){
							if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
								if(theMovingSound.GetComponent<AudioSource>().isPlaying == true){
									theMovingSound.GetComponent<AudioSource>().Stop();
									Destroy(theMovingSound);
								}
								
								if(theImpactSound == null && hasPlayedImpactSoundForMove01 == false){
									GameObject theImpactSoundTemp = Instantiate(theImpactSound01Prefab, transform.position, Quaternion.identity) as GameObject;
									theImpactSound = theImpactSoundTemp;
								}
								if(theImpactSound != null && theImpactSound.GetComponent<AudioSource>().isPlaying == false && hasPlayedImpactSoundForMove01 == false){
									theImpactSound.GetComponent<AudioSource>().pitch = Random.Range(theImpactSound.GetComponent<AudioSource>().pitch-0.1f, theImpactSound.GetComponent<AudioSource>().pitch+0.1f);
									theImpactSound.GetComponent<AudioSource>().Play();
									hasPlayedImpactSoundForMove01 = true;
								}
								
							}
						}
						
						// Marks the object static and names it "Ground", then removes this
						// component. The object keeps its final position.
						if(GetComponent<GroundEdgeControl>()!=null){
							gameObject.isStatic = true;
							gameObject.name = "Ground";
						}
						Destroy(this);
						
					}else{
						if(usesMovingSounds == true){
							if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
								// Pitch rises from 1 to 1.2 with progress; for example, a ratio of
								// 0.5 gives 1.1.
								theMovingSound.GetComponent<AudioSource>().pitch = Mathf.SmoothStep(1,1.2f,timeRatio);
							}
						}
					}
					
				}
			}else{
				// Works like the single-leg branch but keeps the component after the first leg, so
				// the second leg can still run.
				if(startMoving == true && delay <= 0.0f){
					if(usesMovingSounds == true){
						if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
							if(theMovingSound == null){
								GameObject theMovingSoundTemp = Instantiate(theMovingSound01Prefab, transform.position, Quaternion.identity) as GameObject;
								theMovingSoundTemp.transform.parent = transform;
								theMovingSound = theMovingSoundTemp;
							}
							if(theMovingSound.GetComponent<AudioSource>().isPlaying == false){
								theMovingSound.GetComponent<AudioSource>().Play();
							}
						}
					}
					if(timeRatio >= 1){
						if(usesMovingSounds == true){
							if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
								if(theMovingSound.GetComponent<AudioSource>().isPlaying == true){
									theMovingSound.GetComponent<AudioSource>().Stop();
								}
								
								if(theImpactSound == null && hasPlayedImpactSoundForMove01 == false){
									GameObject theImpactSoundTemp = Instantiate(theImpactSound01Prefab, transform.position, Quaternion.identity) as GameObject;
									theImpactSound = theImpactSoundTemp;
								}
								if(theImpactSound != null && theImpactSound.GetComponent<AudioSource>().isPlaying == false && hasPlayedImpactSoundForMove01 == false){
									hasPlayedImpactSoundForMove01 = true;
									theImpactSound.GetComponent<AudioSource>().pitch = Random.Range(theImpactSound.GetComponent<AudioSource>().pitch-0.1f, theImpactSound.GetComponent<AudioSource>().pitch+0.1f);
									theImpactSound.GetComponent<AudioSource>().Play();
								}
								if(theMovingSound != null){
									Destroy(theMovingSound);
								}
								
							}
						}
					}else{
						if(usesMovingSounds == true){
							if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
								theMovingSound.GetComponent<AudioSource>().pitch = Mathf.SmoothStep(1,1.2f,timeRatio);
							}
						}
					}
				}
				
				// The moving loop was destroyed at the end of the first leg, so a fresh one is
				// created from the same prefab here.
				if(startMoving02 == true && delay02 <= 0.0f){
					if(usesMovingSoundsForMove02 == true){
						if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
							if(theMovingSound == null){
								GameObject theMovingSoundTemp = Instantiate(theMovingSound01Prefab, transform.position, Quaternion.identity) as GameObject;
								theMovingSoundTemp.transform.parent = transform;
								theMovingSound = theMovingSoundTemp;
							}
							if(theMovingSound.GetComponent<AudioSource>().isPlaying == false){
								theMovingSound.GetComponent<AudioSource>().Play();
							}
						}
					}
					
					if(timeRatio02 >= 1){
						if(usesMovingSoundsForMove02 == true){
							if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
								if(theMovingSound.GetComponent<AudioSource>().isPlaying == true){
									theMovingSound.GetComponent<AudioSource>().Stop();
								}
								
								// Uses a separate played flag, so the second leg gets its own
								// impact even though it shares the impact object.
								if(theImpactSound == null && hasPlayedImpactSoundForMove02 == false){
									GameObject theImpactSoundTemp = Instantiate(theImpactSound01Prefab, transform.position, Quaternion.identity) as GameObject;
									theImpactSound = theImpactSoundTemp;
								}
								if(theImpactSound != null && theImpactSound.GetComponent<AudioSource>().isPlaying == false && hasPlayedImpactSoundForMove02 == false){
									theImpactSound.GetComponent<AudioSource>().pitch = Random.Range(theImpactSound.GetComponent<AudioSource>().pitch-0.1f, theImpactSound.GetComponent<AudioSource>().pitch+0.1f);
									theImpactSound.GetComponent<AudioSource>().Play();
									hasPlayedImpactSoundForMove02 = true;
								}
								if(theMovingSound != null){
									Destroy(theMovingSound);
								}
								
							}
						}
						
						if(GetComponent<GroundEdgeControl>()!=null){
							gameObject.isStatic = true;
							gameObject.name = "Ground";
						}
						// In looping mode only the timers and startMoving02 are reset. The impact
						// flags stay set, so later loops play no impacts.
						if(move01move02Infinite == true){
							timePassed = 0.0f;
							timePassed02 = 0.0f;
							startMoving02 = false;
						}else{
							Destroy(this);
						}
						
					}else{
						if(usesMovingSoundsForMove02 == true){
							if(gameObject.tag == "Ground" || gameObject.tag == "Mountain"){
								theMovingSound.GetComponent<AudioSource>().pitch = Mathf.SmoothStep(1,1.2f,timeRatio02);
							}
						}
					}
				}
			}
			
			
			
		
		}else{
			// Scaling has no completion step: scaleTimePassed stops at scaleTime, so the ratio
			// stays near 1 and the component remains active.
			if(startScaling == true){
				
				scaleTimeRatio = scaleTimePassed/scaleTime;
				
				if(smoothScale == false){
					transform.localScale = new Vector3( Mathf.Lerp(startScale.x, stopScale.x, scaleTimeRatio), Mathf.Lerp(startScale.y, stopScale.y, scaleTimeRatio), Mathf.Lerp(startScale.z, stopScale.z, scaleTimeRatio) );
				}else{
					transform.localScale = new Vector3( Mathf.SmoothStep(startScale.x, stopScale.x, scaleTimeRatio), Mathf.SmoothStep(startScale.y, stopScale.y, scaleTimeRatio), Mathf.SmoothStep(startScale.z, stopScale.z, scaleTimeRatio) );
				}
				
				// scaleDelay works like delay: the ratio holds until the delay is spent.
				if(scaleDelay > 0.0f){
					scaleDelay -= Time.fixedDeltaTime;	
				}else{
					if(scaleTimePassed < scaleTime){
						scaleTimePassed += Time.fixedDeltaTime;
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// The first call, with progress 0, starts the first leg. A call after that leg completes
	/// starts the second leg once. Calls made mid-leg do nothing.
	/// </summary>
	public void StartMoving(){
		if(justScale == false){
			if(timeRatio <= 0){
				startMoving = true;
			}else if(timeRatio >= 1 && startMoving02 == false){
				startMoving02 = true;
			}
		}else{
			if(startScaling == false){
				startScaling = true;
			}
		}
	}
	
	/// <summary>
	/// The Capture methods record the current pose in the same space isChild selects, so the values
	/// match what FixedUpdate writes.
	/// </summary>
	public void CaptureStartPos(){
		if(isChild == false){
			startPos = this.transform.position;
		}else{
			startPos = this.transform.localPosition;
		}
	}
	public void MoveToStartPos(){
		if(isChild == false){
			transform.position = startPos;
		}else{
			transform.localPosition = startPos;
		}
	}
	public void CaptureStopPos(){
		if(isChild == false){
			stopPos = this.transform.position;
		}else{
			stopPos = this.transform.localPosition;
		}
	}
	public void MoveToStopPos(){
		if(isChild == false){
			transform.position = stopPos;
		}else{
			transform.localPosition = stopPos;
		}
	}
	/// <summary>
	/// Keeps the first leg's offset but shifts it to start at the current world position. For
	/// example, start (0,0,0), stop (5,2,0) and the object at (10,0,0) give start (10,0,0) and stop
	/// (15,2,0).
	/// </summary>
	public void CalculateNewPosition1Difference(){
		float tempXDiff = startPos.x-stopPos.x;
		float tempYDiff = startPos.y-stopPos.y;
		float tempZDiff = startPos.z-stopPos.z;
		
		Vector3 tempVectStart = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		Vector3 tempVectStop = new Vector3(transform.position.x-tempXDiff, transform.position.y-tempYDiff, transform.position.z-tempZDiff);
		
		startPos = tempVectStart;
		stopPos = tempVectStop;
	}
	
	public void CaptureStartPos02(){
		if(isChild == false){
			startPos02 = this.transform.position;
		}else{
			startPos02 = this.transform.localPosition;
		}
	}
	public void MoveToStartPos02(){
		if(isChild == false){
			transform.position = startPos02;
		}else{
			transform.localPosition = startPos02;
		}
	}
	public void CaptureStopPos02(){
		if(isChild == false){
			stopPos02 = this.transform.position;
		}else{
			stopPos02 = this.transform.localPosition;
		}
	}
	public void MoveToStopPos02(){
		if(isChild == false){
			transform.position = stopPos02;
		}else{
			transform.localPosition = stopPos02;
		}
	}
	
	/// <summary>
	/// Resets only first-leg or scale progress and snaps back. Delay, second-leg state and impact
	/// flags are left as they are.
	/// </summary>
	public void ResetOnRespawn(){
		if(justScale == false){
			startMoving = false;
			timePassed = 0.0f;
			timeRatio = 0.0f;
			MoveToStartPos();
		}else{
			startScaling = false;
			scaleTimePassed = 0.0f;
			scaleTimeRatio = 0.0f;
			MoveToStartScale();
		}
	}
	
	/// <summary>
	/// Records localScale so it can be replayed later by MoveToStartScale or by Start.
	/// </summary>
	public void CaptureStartScale(){
		startScale = this.transform.localScale;
	}
	public void MoveToStartScale(){
		transform.localScale = startScale;
	}
	public void CaptureStopScale(){
		stopScale = this.transform.localScale;
	}
	public void MoveToStopScale(){
		transform.localScale = stopScale;
	}
	
	
	
	
	
}
