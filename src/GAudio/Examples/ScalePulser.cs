/*
 * Scales this object uniformly to each value passed to DidLerp, so 2 gives (2,2,2).
 */
using UnityEngine;

namespace GAudio.Examples{
	public class ScalePulser : FloatPulser {
	
		protected override void DidLerp (float val)
		{
			this.transform.localScale = new Vector3(val,val,val);
		}
	}
}
