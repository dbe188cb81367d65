using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;


public class PreLoadManager : MonoBehaviour
{

	public string levelToPreLoad;
	// The level we want to preload

	public AsyncOperation theAsync;
	// An async operator

	void Start()
	{
		if (levelToPreLoad != string.Empty)
		{
			theAsync = SceneManager.LoadSceneAsync(levelToPreLoad);
			// Loading continues in the background, but the scene only activates once
			// allowSceneActivation is set true. An empty name skips preloading.
			theAsync.allowSceneActivation = false;
		}
	}

	void Update()
	{

	}
}
