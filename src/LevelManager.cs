using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Holds goal counts and level navigation, and can draw the active scene name.
/// </summary>
public class LevelManager : MonoBehaviour 
{
   
    /// <summary>
    /// Hidden from the inspector and only read by GoToPrevLevel, so it must be set from code.
    /// </summary>
    [HideInInspector] public string prevLevel; //The name of scene we came from, it's secret, don't worry about it
    
    //random scene stuff
    public int goalsNeeded; //  this is here so people can have the level end when they are done
    public int goalsTriggered; // basically comparing how many goals we have done
    
    
    //Gui Crap
    public bool pressedPrevLevel, pressedRestartLevel, pressedNextLevel; //Just making it clear what does thing
    public bool displayLevelName; //for showing what level we're on




	// Use this for initialization
	void Start () 
    {
		//nothing much here, should have a spot to set level
	}

    //Just showing that a level is a scene
    //You could do playerprefs to store which level the player was on
    //But I need to know the lvl name for it as a string first
    //SceneManager.LoadScene is what you'd want to use then

    void FixedUpdate()
    {
        //nothing here
    }
    //Level Select stuff
    void GoToPrevLevel()
    {
        // An empty or null name would fail to load, so it is reported instead.
        if(!string.IsNullOrEmpty(prevLevel))
        {
            SceneManager.LoadScene(prevLevel);
        }
        else
        {
            print("No Previous Level");    
        }
    }

    /// <summary>
    /// Reloading by the active scene's name resets every object in the level.
    /// </summary>
    void RestartLevel()
    {
        //restarts level        
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }


    void GoToNextLevel()
    {
    }
            
    

    
    void OnGUI()
    {
        // Drawn each GUI pass at a fixed 150 by 30 box in the top-left corner.
        if(displayLevelName == true)
        {
            //displays level name
            GUI.Box(new Rect(10,10,150,30), SceneManager.GetActiveScene().name);
        }
    }
}
