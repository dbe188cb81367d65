/*
 * Feeds ScreenDebug's timers. At end of frame it adds the time since gpuTime to gpuAccum. The
 * first FixedUpdate of a frame stamps the physics start, and the next Update adds that span to
 * phyAccum and stamps cpuTime.
 */
using UnityEngine;
using System.Collections;

public class PreDebug : MonoBehaviour 
{

	void Start() 
	{
		StartCoroutine(EndOfFrame());
	}

	IEnumerator EndOfFrame()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			ScreenDebug.gpuAccum += Time.realtimeSinceStartup - ScreenDebug.gpuTime;
		}
	}
			
	private bool _firstFixedUpdateSeen = false;
	private float _physicsTime = 0;
	
	void FixedUpdate() 
	{
		if (!_firstFixedUpdateSeen)
		{
			_physicsTime = Time.realtimeSinceStartup;
			_firstFixedUpdateSeen = true;
		}
	}

	void Update () 
	{
		if (_firstFixedUpdateSeen)
		{
			_firstFixedUpdateSeen = false;
			ScreenDebug.phyAccum += Time.realtimeSinceStartup - _physicsTime;
		}
		
		ScreenDebug.cpuTime = Time.realtimeSinceStartup;
	}
}
