/*
 * Flips one step's flag in SubscribedSteps when a mouse press on this object is released; step
 * indexes the array directly.
 */
using UnityEngine;

namespace GAudio.Examples
{
	using GAudio;
	
	public class TogglePatternStepOnClick : MonoBehaviour {
		
		public int step = 0;
		public PulsedPatternModule pattern;
		
		void OnMouseUp()
		{
			pattern.SubscribedSteps[step] = !pattern.SubscribedSteps[step];
		}
	}
}
