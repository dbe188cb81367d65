/*
 * Sets a flag from Application.platform once at start: Windows editor or player sets
 * runningWindows, macOS editor or player sets runningMac, and any other platform leaves both
 * unchanged.
 */
using UnityEngine;

public class OSTracker : MonoBehaviour {

	public bool runningWindows;
	public bool runningMac;
	
	// Use this for initialization
	void Start () {
        if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
            runningWindows = true;
            runningMac = false;
        }
        else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
            runningMac = true;
            runningWindows = false;
        }
    }
}
