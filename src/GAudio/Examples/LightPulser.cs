/*
 * Sets the Light fetched once in Awake to each value passed to DidLerp, as intensity.
 */
using UnityEngine;

namespace GAudio.Examples{
	public class LightPulser : FloatPulser 
	{
		private Light _light;
		
		void Awake()
		{
			_light = GetComponent<Light>();
		}
		
		protected override void DidLerp (float newVal)
		{
			_light.intensity = newVal;
		}
	}
}
