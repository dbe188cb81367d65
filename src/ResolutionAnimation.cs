/*
 * When TVTurnOnAnimation is set, shrinks the window to startWidth×startHeight, then widens it each
 * frame up to the screen width recorded at Start. It then switches once to full screen at that
 * width and goalHeight01.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

public class ResolutionAnimation : MonoBehaviour
{

	
	public bool TVTurnOnAnimation;
	
	public int startWidth;
	public int startHeight;
	
	public int currentWidth;
	public int currentHeight;

	private int goalWidth;
	public int goalHeight01;
	
	public int widthSpeed1;
	public int heightSpeed1;
	public int heightSpeed2;

	public bool doneWithAnim;

	void Start()
	{
		if (TVTurnOnAnimation == true)
		{
			goalWidth = Screen.width;
			Screen.SetResolution(startWidth, startHeight, false);
			
			currentWidth = startWidth;
			currentHeight = startHeight;
		}
	}
	
	void Update()
	{
		
		if (TVTurnOnAnimation == true)
		{
			if (currentWidth < goalWidth)
			{
				// The step is speed times frame time, rounded; widthSpeed1 600 at 60 fps adds 10
				// pixels per frame.
				currentWidth += Mathf.RoundToInt(widthSpeed1 * Time.deltaTime);
				Screen.SetResolution(currentWidth, currentHeight, false);
			}
			else
			{
				currentWidth = goalWidth;
				if (doneWithAnim == false)
				{
					Screen.SetResolution(goalWidth, goalHeight01, true);
				}
				doneWithAnim = true;
			}
			
			
			// Height grows separately and takes effect only through the next windowed
			// SetResolution call made while the width is still growing.
			if (currentHeight < goalHeight01)
			{
				currentHeight += Mathf.RoundToInt(heightSpeed1 * Time.deltaTime);
			}
			else
			{
				currentHeight = goalHeight01;
			}
		}
	}
}
