/*
 * Keeps this object across scene loads. With stopAfterExtraLevelSwitches set, it destroys itself
 * after stopAfterXLevels + 1 loads: a value of 2 gives destroyCounter 3, so the third load removes
 * it.
 */
using UnityEngine;

public class FMOD_StopAfterXLevels : MonoBehaviour {

	public bool stopAfterExtraLevelSwitches;
	public int stopAfterXLevels;
	public int stopCounter;
	
	private int destroyAfterXLevels;
	public int destroyCounter;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(transform.gameObject);		
		stopCounter = stopAfterXLevels;
		
		destroyAfterXLevels = stopAfterXLevels + 1;
		destroyCounter = destroyAfterXLevels;
	}
	
	void OnLevelWasLoaded(int level){
		if(stopAfterExtraLevelSwitches){
			stopCounter--;
			destroyCounter--;
			if(stopCounter <= 0){
			}
			if(destroyCounter <= 0){
				Destroy(this.gameObject);	
			}
		}
	}
}
