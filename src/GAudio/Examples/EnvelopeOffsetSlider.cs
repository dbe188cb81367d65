/*
 * Forwards slider changes to an envelope's Offset, truncating the float to an int.
 */
using UnityEngine;

namespace GAudio.Examples{
	public class EnvelopeOffsetSlider : SliderObj {
		
		public EnvelopeModule envelope;
	
		protected override void SliderDidChange (float newValue)
		{
			envelope.Offset = (int)newValue;
		}	
	}
}
