// Stand-in for the G-Audio sequencing library's modules that the example scripts extend: a pulser that
// lerps a value back down after each pulse, a slider, an envelope and a pulsed step pattern. Nothing sounds.
using System.Collections.Generic;
using UnityEngine;

namespace GAudio
{
    public class FloatPulser : MonoBehaviour
    {
        public float fromValue = 2f, toValue = 1f, lerpDuration = 0.25f, pulseInterval = 0.5f;
        float sincePulse = float.PositiveInfinity, untilPulse;

        public void Pulse() => sincePulse = 0;
        protected virtual void DidLerp(float newValue) { }

        void Update()
        {
            if (pulseInterval > 0 && (untilPulse -= Time.deltaTime) <= 0) { untilPulse += pulseInterval; Pulse(); }
            if (sincePulse > lerpDuration) return;
            DidLerp(Mathf.Lerp(fromValue, toValue, sincePulse / lerpDuration));
            // The last step lands on toValue, then the lerp stops until the next pulse.
            sincePulse = sincePulse < lerpDuration ? Mathf.Min(sincePulse + Time.deltaTime, lerpDuration) : float.PositiveInfinity;
        }
    }

    public class SliderObj : MonoBehaviour
    {
        public float minValue, maxValue = 10;
        float current;
        public float Value { get => current; set { value = Mathf.Clamp(value, minValue, maxValue); if (value != current) { current = value; SliderDidChange(value); } } }
        protected virtual void SliderDidChange(float newValue) { }
    }

    public class EnvelopeModule : MonoBehaviour { public int Offset, Length = 1000; }

    public class PulsedPatternModule : MonoBehaviour { public List<bool> SubscribedSteps = new List<bool>(new bool[16]); }
}
