// Stand-in for the Kino glitch image effects (camera components): they hold the values the scripts set and
// draw nothing.
using UnityEngine;

namespace Kino
{
    public class AnalogGlitch : MonoBehaviour
    {
        public float scanLineJitter, verticalJump, horizontalShake, colorDrift;
    }
    public class DigitalGlitch : MonoBehaviour
    {
        public float intensity;
    }
}
