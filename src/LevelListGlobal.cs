using UnityEngine.SceneManagement;
using UnityEngine;

//Should be used to do wacky stuff
//like set which level comes next
//or which level is second previous
//i'm kinda following fungus and giving you one long array
//for level order, if you want to do non-linear, then you 
//make the array shorter


public class LevelListGlobal : MonoBehaviour 
{
    /// <summary>
    /// Level names are kept in play order; a shorter array gives a non-linear set of levels.
    /// </summary>
    public string[] levelOrder; //thing used to set level order
    /// <summary>
    /// Index into levelOrder; nothing here bounds or changes it.
    /// </summary>
    public int levelNum; 
    

	// Use this for initialization
	void Start () 
    {
	    //probably not much here
	}


    public void ChangeLevel()
    {
    }


}
