using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
/// <summary>
/// This component disables the Unity fogging right before the camera renders then re-enables it after, to be applied by the SECTR 
/// post process fogging effect. This is used in more advanced setups where the hardware exp2 fog model is used for terrain and adjacent
/// render queue particles, but does not look good for other effects.
/// </summary>
public class SECTR_FogDisable : MonoBehaviour
{
	private bool previousFogState;
	
	private void OnPreRender()
	{
		// The state is saved on every render, so the fog setting in effect before this camera drew
		// is the one put back afterwards.
		previousFogState = RenderSettings.fog;
		RenderSettings.fog = false;
	}
	
	private void OnPostRender()
	{
		RenderSettings.fog = previousFogState;
	}
}
