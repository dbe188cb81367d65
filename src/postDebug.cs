/*
 * Stamps the GPU start time and adds the time since ScreenDebug.cpuTime to cpuAccum.
 */
using UnityEngine;

public class PostDebug : MonoBehaviour
{
	void LateUpdate () 
	{
		ScreenDebug.gpuTime = Time.realtimeSinceStartup;
		ScreenDebug.cpuAccum += Time.realtimeSinceStartup - ScreenDebug.cpuTime;
	}
}
