/*
 * Handles a level goal trigger. While the player stays inside an open goal whose levelEndPlayerNum
 * is -2, it either counts one goal into LevelManager (multipleGoals) or calls LevelSwitch. If the
 * HubManager reports all four worlds done, it loads endingSequence instead. LevelSwitch first
 * starts a countdown when delayBeforeLevelSwitch is positive; FixedUpdate calls it again once the
 * countdown reaches 0, and only then is a scene chosen and loaded. OnTriggerEnter advances the
 * HubManager's level counter for the current world. The transitionScene path leaves
 * levelToSwitchTo and transitionSceneTimer for GoToLevelAfterXTime, which reads them from the
 * LevelEnd on an object named LevelEndSP.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelEnd : MonoBehaviour {

	public int levelEndPlayerNum;
	public bool multipleGoals;

	public Material spTriggeredMaterial;
	public Material spNotTriggeredMaterial;

	public bool used;
	public Material player1TriggeredMaterial;
	public Material player2TriggeredMaterial;
	public Material notTriggeredMaterial;
	public Material player1RequiredMaterial;
	public Material player2RequiredMaterial;

	public string levelToSwitchTo;
	public string transitionScene;
	public float transitionSceneTimer;
	public bool endOfLevelTrack;
	public bool endOfWorld;

	public bool delayTimerStarted;
	public float delayBeforeLevelSwitch;
	public float delayTimer;
	public bool requiresKey;
	public Material lockedMaterial;
	public Material unlockedMaterial;
	public bool closed;
	public GameObject thePlayer;

	public GameObject theLevelManager;
	[HideInInspector]public string[] theLevelOrder;
	[HideInInspector]public int theLevelNum;

	public bool addedToLevelNum;
	private bool goalCounted;

	public GameObject theHubManager;
	public string endingSequence;

	public GameObject theWatermark;
	public bool endConventionModeHere;

	// Use this for initialization
	void Start () {

		delayTimer = delayBeforeLevelSwitch;
		delayTimer = delayBeforeLevelSwitch;

		if ( GameObject.Find ( "SPPlayer1" ) != null )
		{
			thePlayer = GameObject.Find ( "SPPlayer1" );
		}

		theLevelManager = GameObject.Find ( "LevelManager" );
		theHubManager = GameObject.Find ( "HubManager" );

		theWatermark = GameObject.Find ( "Watermark" );

		// Needs an object named "Watermark" in the scene. In convention mode, this goal's
		// destination is replaced by a fixed scene name.
		if ( endConventionModeHere && theWatermark.GetComponent <Watermark>().conventionMode )
		{
			levelToSwitchTo = "ThanksForPlayingEMPMuseum01";
		}
	}

	void FixedUpdate () {

		// With a delay of 1.0 and fixedDeltaTime 0.02, this counts 50 steps. After that,
		// LevelSwitch sees delayTimer at or below 0 and loads a scene instead of restarting the
		// timer.
		if ( delayTimerStarted )
		{
			delayTimer -= Time.fixedDeltaTime;
			if ( delayTimer <= 0 )
			{
				if ( theHubManager != null && theHubManager.GetComponent <HubManager>().doneWithWorld1 && theHubManager.GetComponent <HubManager>().doneWithWorld2 && theHubManager.GetComponent <HubManager>().doneWithWorld3 && theHubManager.GetComponent <HubManager>().doneWithWorld4 )
				{
					// currentWorld is set to -1 just before the HubManager object is destroyed and
					// the ending sequence is loaded.
					theHubManager.GetComponent <HubManager>().currentWorld = -1;

					Destroy ( GameObject.Find ( "HubManager" ) );
					
					SceneManager.LoadScene ( endingSequence );
					
					Destroy ( this.gameObject );
				}

				else
				{
					LevelSwitch ( levelToSwitchTo );
				}
			}
		} 

	}

	public void LevelSwitch ( string theLevelToSwitchTo )
	{

		// The checkpoint flag and comingFromHubWorld are cleared on every call, whether this call
		// only starts the delay or actually loads a scene.
		if ( GameControl.control != null )
		{
			GameControl.control.startingFromCheckpoint = false;
		}

		if ( GameObject.Find ( "HubManager" ) != null )
		{
			GameObject.Find ( "HubManager" ).GetComponent <HubManager>().comingFromHubWorld = false;
		}

		// With a delay left, the call only starts the timer and marks the selected world as done.
		// HubManager selection 1 to 4 maps to doneWithWorld1 to doneWithWorld4, and any other
		// value marks nothing.
		if ( delayTimer > 0 )
		{
			delayTimerStarted = true;

			if ( endOfWorld )
			{
				if ( GameObject.Find ( "HubManager" ) != null )
				{
					HubManager theHubManager = GameObject.Find ( "HubManager" ).GetComponent <HubManager>();
					if ( theHubManager.selection == 1 )
					{
						theHubManager.doneWithWorld1 = true;
					}

					else if ( theHubManager.selection == 2 )
					{
						theHubManager.doneWithWorld2 = true;
					}

					else if ( theHubManager.selection == 3 )
					{
						theHubManager.doneWithWorld3 = true;
					}

					else if ( theHubManager.selection == 4 )
					{
						theHubManager.doneWithWorld4 = true;
					}
				}
			}

		}

		else
		{
			if ( GameObject.Find ( "PreLoadManager" ) != null )
			{
				// allowSceneActivation lets a scene that PreLoadManager is already loading in the
				// background become active once it has finished.
				GameObject.Find ( "PreLoadManager" ).GetComponent <PreLoadManager>().theAsync.allowSceneActivation = true;
			}

			// The string "None" means no transition scene. If levelToSwitchTo is also "None", the
			// current scene is reloaded.
			if ( transitionScene == "None" )
			{
				if ( theLevelToSwitchTo == "None" )
				{
					// This branch needs an object named LevelManager. prevLevel records the scene
					// being left.
					GameObject.Find ( "LevelManager" ).GetComponent <LevelManager>().prevLevel = SceneManager.GetActiveScene().name;
					SceneManager.LoadScene ( SceneManager.GetActiveScene().name );
				} else {	
					GameObject.Find ( "LevelManager" ).GetComponent <LevelManager>().prevLevel = SceneManager.GetActiveScene().name;
					
					if ( endOfLevelTrack )
					{
						if ( GameObject.Find ( "LevelPicker" ) != null )
						{
							GameObject thePicker = GameObject.Find ( "LevelPicker" );
							
							// The picker counter grows once per goal entry (see OnTriggerEnter).
							// With onLevelA true and a count of 1, levelB is loaded next; from a
							// count of 2, the goal's own destination is used.
							if ( thePicker.GetComponent <LevelPicker>().endOfLevelTracksEncountered < 2 )
							{
								if ( thePicker.GetComponent <LevelPicker>().onLevelA )
								{
									SceneManager.LoadScene ( thePicker.GetComponent <LevelPicker>().levelB );
									Destroy ( thePicker );
									Destroy ( this.gameObject );
								} else {
									SceneManager.LoadScene ( thePicker.GetComponent <LevelPicker>().levelA );
									Destroy ( thePicker );
									Destroy ( this.gameObject );
								}
							} else {
								SceneManager.LoadScene ( theLevelToSwitchTo );
							}
						} else {
							SceneManager.LoadScene ( theLevelToSwitchTo );
						}
						
					} else if ( endOfWorld ) {

						if ( GameObject.Find ( "HubManager" ) != null )
						{
							HubManager theHubManager = GameObject.Find ( "HubManager" ).GetComponent <HubManager>();
							if ( theHubManager.selection == 1 )
							{
								theHubManager.doneWithWorld1 = true;
							}
							
							else if ( theHubManager.selection == 2 )
							{
								theHubManager.doneWithWorld2 = true;
							}
							
							else if ( theHubManager.selection == 3 )
							{
								theHubManager.doneWithWorld3 = true;
							}
							
							else if ( theHubManager.selection == 4 )
							{
								theHubManager.doneWithWorld4 = true;
							}
						}

						// The world achievement flag is set only here, on the path without a
						// transition scene.
						GlobalControls.UnlockWorldAchievement = true;
						
						SceneManager.LoadScene ( theLevelToSwitchTo );
					} else {
						SceneManager.LoadScene ( theLevelToSwitchTo );
					}
					
					// On this path the goal object is destroyed once the load has been requested;
					// on the transition-scene path it is only destroyed in the picker case.
					Destroy ( this.gameObject );
				}
			} else {

				if ( GameObject.Find ( "LevelManager" ) != null )
				{
					GameObject.Find ( "LevelManager" ).GetComponent <LevelManager>().prevLevel = SceneManager.GetActiveScene().name;
				}

				if ( endOfLevelTrack )
				{
					if ( GameObject.Find ( "LevelPicker" ) != null )
					{
						GameObject thePicker = GameObject.Find ( "LevelPicker" );
						
						if ( thePicker.GetComponent <LevelPicker>().endOfLevelTracksEncountered < 2 )
						{
							if ( thePicker.GetComponent <LevelPicker>().onLevelA )
							{
								SceneManager.LoadScene ( thePicker.GetComponent <LevelPicker>().levelB );
								Destroy ( thePicker );
								Destroy ( this.gameObject );
							} else {
								SceneManager.LoadScene ( thePicker.GetComponent <LevelPicker>().levelA );
								Destroy ( thePicker );
								Destroy ( this.gameObject );
							}
						} else {
							SceneManager.LoadScene ( transitionScene );
						}
					} else {
						SceneManager.LoadScene ( transitionScene );
					}
					
				} else if ( endOfWorld ) {
					if ( GameObject.Find ( "HubManager" ) != null )
					{
						HubManager theHubManager = GameObject.Find ( "HubManager" ).GetComponent <HubManager>();
						if ( theHubManager.selection == 1 )
						{
							theHubManager.doneWithWorld1 = true;
						}
						
						else if ( theHubManager.selection == 2 )
						{
							theHubManager.doneWithWorld2 = true;
						}
						
						else if ( theHubManager.selection == 3 )
						{
							theHubManager.doneWithWorld3 = true;
						}
						
						else if ( theHubManager.selection == 4 )
						{
							theHubManager.doneWithWorld4 = true;
						}
					}

					SceneManager.LoadScene ( transitionScene );

				} else {
					SceneManager.LoadScene ( transitionScene ); 
				}
			}

			if ( GameObject.Find ( "MusicAndSoundManager" ) != null)
			{
				// This still runs after the LoadScene calls above, because Unity's LoadScene
				// finishes the switch on a later frame.
				GameObject.Find ( "MusicAndSoundManager" ).GetComponent<MusicAndSoundManager>().ManageAudioLevelEnd();
			}

		}
	}

	void OnTriggerEnter ( Collider other ) {

		if ( other.gameObject.tag == "Player" )
		{


			// Only a goal with levelEndPlayerNum -2 that is not closed reacts here, and it does so
			// once per player entry.
			if ( levelEndPlayerNum == -2 && !closed ) {

				if ( endOfLevelTrack )
				{
					// With endOfLevelTrack set, a "LevelPicker" object must exist, or this line
					// throws.
					GameObject.Find ( "LevelPicker" ).GetComponent <LevelPicker>().endOfLevelTracksEncountered++; 
				}

				if ( theHubManager != null)
				{
					// HubManager currentWorld 1 to 4 advances that world's level counter; any
					// other value leaves all of them as they are.
					if ( theHubManager.GetComponent <HubManager>().currentWorld == 1 )
					{
						theHubManager.GetComponent <HubManager>().world1Level++;
					}
					
					else if ( theHubManager.GetComponent <HubManager>().currentWorld == 2 )
					{
						theHubManager.GetComponent <HubManager>().world2Level++;
					}
					
					else if ( theHubManager.GetComponent <HubManager>().currentWorld == 3 )
					{
						theHubManager.GetComponent <HubManager>().world3Level++;
					}
					
					else if ( theHubManager.GetComponent <HubManager>().currentWorld == 4 )
					{
						theHubManager.GetComponent <HubManager>().world4Level++;
					}
				}
			}
		}
	}

	void OnTriggerStay ( Collider other ) {

		if ( other.gameObject.tag == "Player" )
		{
			
			
			if ( levelEndPlayerNum == -2 && !closed ) {

				if ( multipleGoals )
				{
					// In multiple-goal mode, touching a goal only changes its material and counts
					// it; no scene is loaded here.
					GetComponent <Renderer>().material = spTriggeredMaterial;
					// This runs on every physics step while the player stays inside, but
					// goalsTriggered is only increased the first time.
					if ( !goalCounted )
					{
						goalCounted = true;
						theLevelManager.GetComponent<LevelManager>().goalsTriggered++;
					}
				} else {

					if ( theHubManager != null)
					{
						// The same all-four-worlds check as in FixedUpdate, so a finished game
						// goes to endingSequence instead of the normal destination.
						if ( theHubManager.GetComponent <HubManager>().doneWithWorld1 && theHubManager.GetComponent <HubManager>().doneWithWorld2 && theHubManager.GetComponent <HubManager>().doneWithWorld3 && theHubManager.GetComponent <HubManager>().doneWithWorld4 )
						{
							theHubManager.GetComponent <HubManager>().currentWorld = -1;
							
							Destroy ( GameObject.Find ( "HubManager" ) );
							
							SceneManager.LoadScene ( endingSequence );
							
							Destroy ( this.gameObject );
						}
						
						else
						{
							LevelSwitch ( levelToSwitchTo );
						}
					}
					
					else
					{
						LevelSwitch ( levelToSwitchTo );
					}
					
					// The flag is set here but is not read anywhere in this class.
					if ( !addedToLevelNum )
					{
						addedToLevelNum = true;
					}
				}
			}
		}
	}



	void OnLevelWasLoaded () {

		// Runs after each scene load while this object still exists. It destroys itself in
		// "InfiniteTile01" and otherwise looks up HubManager again for the new scene.
		if ( SceneManager.GetActiveScene().name == "InfiniteTile01" )
		{
			Destroy ( this.gameObject );
		}
		
		theHubManager = GameObject.Find ( "HubManager" );
	}
}
