/*
 * Holds progress across the hub and its levels: per-world lock and completion flags, the scene
 * last played in each world, the current selection and tutorial counters. Update sends the player
 * back to the hub on a bumper or backspace press once returning is enabled and the active scene is
 * not a hub scene. OnLevelWasLoaded runs after each scene load to count down to enabling that
 * return, track how often the return tutorial appeared, attach a start-level icon to the level
 * camera and start the current world's music if it is absent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HubManager : MonoBehaviour
{
    public int currentWorld;

    [HideInInspector]
    public string savedLevelWorld1;
    [HideInInspector]
    public string savedLevelWorld2;
    [HideInInspector]
    public string savedLevelWorld3;
    [HideInInspector]
    public string savedLevelWorld4;
    public int world1Level;
    public int world2Level;
    public int world3Level;
    public int world4Level;

    public GameObject world1Music;
    public GameObject world2Music;
    public GameObject world3Music;
    public GameObject world4Music;

    public string hubLevel;

    /// <summary>
    /// Shares its name with the inherited Behaviour.enabled and hides it, so setting it gates only
    /// the return-to-hub input and does not stop Update from running.
    /// </summary>
    public bool enabled;

    /// <summary>
    /// Scene loads to let pass before enabled turns on; counted down in OnLevelWasLoaded.
    /// </summary>
    public int levelsBeforeEnable;

    /// <summary>
    /// World the hub currently points at, 1 to 4; read by the cube and icon scripts.
    /// </summary>
    [HideInInspector]
    public int selection;

    public bool world1Locked;
    public bool world2Locked;
    public bool world3Locked;
    public bool world4Locked;

    public bool doneWithWorld1;
    public string world1ObjectDestroy;
    public bool doneWithWorld2;
    public string world2ObjectDestroy;
    public bool doneWithWorld3;
    public string world3ObjectDestroy;
    public bool doneWithWorld4;
    public string world4ObjectDestroy;



    /// <summary>
    /// Number of loads whose scene contained ReturnToHubTut; from 2 onward the tutorial is
    /// destroyed in any frame it is found.
    /// </summary>
    public int sawReturnToHubTut;

    public GameObject theScreenshotCam;

    public GameObject theHubCube;

    public int theHubState;

    public GameObject theStartLevelIcon;

    /// <summary>
    /// Must be true, along with enabled, for a level load to spawn the start icon; GoToHubLevel
    /// clears it.
    /// </summary>
    public bool comingFromHubWorld;

    public bool doneWithHubIntro;

	// Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(enabled)
        {
            // Any nonzero value on these axes counts as a press; the five named hub scenes are
            // excluded so the hub does not reload itself.
            if (Input.GetAxis("RightBumper1") != 0 || Input.GetAxis("LeftBumper1") != 0 || Input.GetAxis("KeyboardBackspace1") != 0)
            {

                if (SceneManager.GetActiveScene().name != "CubeHub01" && SceneManager.GetActiveScene().name != "CubeHubReturning01" && SceneManager.GetActiveScene().name != "CubeHubNoCamRotate01" && SceneManager.GetActiveScene().name != "CubeHubNoCamRotateReturning01" && SceneManager.GetActiveScene().name != "CubeHub03")
                {

                    GoToHubLevel();
                }
            }
        }

        if(sawReturnToHubTut >= 2)
        {
            if(GameObject.Find("ReturnToHubTut") != null)
            {
                Destroy(GameObject.Find("ReturnToHubTut"));
            }
        }
	}

    void OnLevelWasLoaded()
    {
        if(GameObject.Find("SPCamera1") != null)
        {
            theScreenshotCam = GameObject.Find("SPCamera1");
        }

        // With 2, the first two loads bring it to 0 and the third sets enabled; nothing here sets
        // enabled back to false.
        if(levelsBeforeEnable > 0)
        {
            levelsBeforeEnable--;
        }
        else
        {
            enabled = true;
        }

       if(GameObject.Find("ReturnToHubTut") != null)
       {
         sawReturnToHubTut++;
       }

        // The icon is placed at the level camera's x and y with z 0 and parented to it, so it
        // moves with the camera.
        if(SceneManager.GetActiveScene().name != hubLevel && enabled && comingFromHubWorld)
        {
            if(GameObject.Find("SPCamera1") != null)
            {
                
                GameObject tempStartIcon = Instantiate(theStartLevelIcon, new Vector3(GameObject.Find("SPCamera1").transform.position.x, GameObject.Find("SPCamera1").transform.position.y, 0.0f), Quaternion.identity) as GameObject;
                tempStartIcon.transform.parent = GameObject.Find("SPCamera1").transform;

            }
        }
        // Music is spawned only when no object with the prefab's name exists; the clone is renamed
        // to that name, dropping Unity's "(Clone)" suffix, so the check on later loads finds it.
        if(currentWorld == 1)
        {
            if(world1Music != null)
            {
                if(GameObject.Find(world1Music.name) == null)
                {
                    GameObject tempMusicPlayer = Instantiate(world1Music, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
                    tempMusicPlayer.name = world1Music.name;
                }
            }
        
        }else if(currentWorld == 2)
        {
            if ( world2Music != null )
            {
                if(GameObject.Find(world2Music.name) == null)
                {
                    GameObject tempMusicPlayer = Instantiate(world2Music, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
                    tempMusicPlayer.name = world2Music.name;
                }
            }

        }else if(currentWorld == 3)
        {
            if ( world3Music != null )
            {
                if(GameObject.Find(world3Music.name) == null)
                {
                    GameObject tempMusicPlayer = Instantiate(world3Music, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
                    tempMusicPlayer.name = world3Music.name;
                }
            }
        
        }else if(currentWorld == 4)
        {
            if(world4Music != null)
            {
                if(GameObject.Find(world4Music.name) == null)
                {
                    GameObject tempMusicPlayer = Instantiate(world4Music, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
                    tempMusicPlayer.name = world4Music.name;
                }
            }
        }

        
    }


    /// <summary>
    /// Removes LevelEndSP, records the active scene as the current world's saved level, clears
    /// comingFromHubWorld so the hub load spawns no start icon, then loads hubLevel.
    /// </summary>
    private void GoToHubLevel()
    {
        Destroy(GameObject.Find("LevelEndSP"));

        if(currentWorld == 1)
        {
            savedLevelWorld1 = SceneManager.GetActiveScene().name;
        }else if(currentWorld == 2)
        {
            savedLevelWorld2 = SceneManager.GetActiveScene().name;
        }else if(currentWorld == 3)
        {
            savedLevelWorld3 = SceneManager.GetActiveScene().name;
        }else if(currentWorld == 4)
        {
            savedLevelWorld4 = SceneManager.GetActiveScene().name;
        }
        comingFromHubWorld = false;
        SceneManager.LoadScene(hubLevel);
    }

}
