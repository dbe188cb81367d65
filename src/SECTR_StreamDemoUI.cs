/*
 * Holds the start loader paused until the demo intro has been passed, and swaps in an alternative
 * message when no sector in the scene is frozen.
 */
using UnityEngine;

[AddComponentMenu("SECTR/Demos/SECTR Stream Demo UI")]
/// <summary>
/// This UI displays information about the streaming demo scene.
/// </summary>
public class SECTR_StreamDemoUI : SECTR_DemoUI
{
	[Multiline]
	public string NoExportMessage = null;

	protected override void OnEnable()
	{
		base.OnEnable();
		SECTR_StartLoader loader = GetComponent<SECTR_StartLoader>();
		if(loader)
		{
			loader.Paused = true;
		}
	}

	protected override void OnGUI()
	{
		bool foundFrozen = false;
		int numSectors = SECTR_Sector.All.Count;
		for(int i = 0; i < numSectors; ++i)
		{
			if(SECTR_Sector.All[i].Frozen)
			{
				foundFrozen = true;
				break;
			}
		}

		if(!foundFrozen && !string.IsNullOrEmpty(NoExportMessage))
		{
			DemoMessage = NoExportMessage;
		}

		base.OnGUI();
		SECTR_StartLoader loader = GetComponent<SECTR_StartLoader>();
		// Once the intro has been passed, any pause on the loader is lifted on the next GUI call.
		if(passedIntro && loader && loader.Paused)
		{
			loader.Paused = false;
		}
	}
}
