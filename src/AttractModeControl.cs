/*
 * Runs an attract loop. After goToAttractModeTimerBase seconds in a main menu scene, it loads
 * attract levels one after another, each for attractLevelTimerBase seconds. It returns to the
 * Watermark's main menu after the last level, or on any key or A button while an attract level is
 * active. Both timers reset on each scene load, and currentAttractLevel carries progress across
 * loads only if this object persists between scenes.
 */
using UnityEngine;

public class AttractModeControl : MonoBehaviour {

public bool inMainMenu;

public float goToAttractModeTimer;
public float goToAttractModeTimerBase;

public string[] attractLevels;
public int currentAttractLevel;

public float attractLevelTimer;
public float attractLevelTimerBase;

// Use this for initialization
void Start () 
{
	// The main menu test needs an object named Watermark with a Watermark component in the scene.
	if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenuZoomOut02" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenuScroll01" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName)
	{
		inMainMenu = true;
	}
	else
	{
		inMainMenu = false;
	}
	
	goToAttractModeTimer = goToAttractModeTimerBase;
	attractLevelTimer = attractLevelTimerBase;
}

// Update is called once per frame
void Update () 
{
	if(inMainMenu == true)
	{
		if(goToAttractModeTimer > 0)
		{
			goToAttractModeTimer -= Time.deltaTime;
		}
		else
		{
			currentAttractLevel += 1;
		
			UnityEngine.SceneManagement.SceneManager.LoadScene(attractLevels[0]);
		}
	}
	else
	{
		if(Input.anyKey == true || Input.GetAxis("AButton1") > 0)
		{
			// Input returns to the menu only when the active scene is one of the attract levels.
			for(int i = 0; i < attractLevels.Length; i++)
			{
				if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == attractLevels[i])
				{
					GoBackToMainMenu();
				}
			}
		}
		
		if(attractLevelTimer > 0)
		{
			attractLevelTimer -= Time.deltaTime;
		}
		else
		{
			// currentAttractLevel counts the levels already loaded and loads index
			// currentAttractLevel − 1; with three levels, the count reaches 3 and the next expiry
			// returns to the menu.
			if(currentAttractLevel >= attractLevels.Length)
			{
				GoBackToMainMenu();
			}
			else
			{
				currentAttractLevel += 1;
				
				UnityEngine.SceneManagement.SceneManager.LoadScene(attractLevels[currentAttractLevel - 1]);
			}
		}
	}
}

void OnLevelWasLoaded()
{
	if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenuZoomOut02" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenuScroll01" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName)
	{
		inMainMenu = true;
	}
	else
	{
		inMainMenu = false;
	}
	
	goToAttractModeTimer = goToAttractModeTimerBase;
	attractLevelTimer = attractLevelTimerBase;
}

void GoBackToMainMenu()
{
	currentAttractLevel = 0;
			
	UnityEngine.SceneManagement.SceneManager.LoadScene(GameObject.Find("Watermark").GetComponent<Watermark>().theMainMenuName);
}
}
