// Stand-in for the standard image effects (camera components, global namespace as the scripts name them):
// they hold the values the scripts set and draw nothing.
using UnityEngine;

/// <summary>
/// None of these has an OnRenderImage, so adding them leaves the camera's image unchanged, whereas
/// the standard image effects process the rendered frame there.
/// </summary>
public class PostEffectsBase : MonoBehaviour { }
public class Vignetting : PostEffectsBase { public float intensity = 0.375f, chromaticAberration = 0.2f, blur = 0.1f, blurDistance = 2.5f; }
public class NoiseAndGrain : PostEffectsBase { public float intensityMultiplier = 0.25f; }
public class NoiseEffect : MonoBehaviour { public float grainIntensityMin = 0.1f, grainIntensityMax = 0.2f, grainSize = 2; }
public class GrayscaleEffect : MonoBehaviour { public float rampOffset; }
public class SunShafts : PostEffectsBase
{
    public Color sunColor = Color.white;
    public Transform sunTransform;
    public float sunShaftIntensity = 1.15f, sunShaftBlurRadius = 2.5f, maxRadius = 0.75f;
}
public class Bloom : PostEffectsBase { public float bloomIntensity = 0.5f; }
public class CameraMotionBlur : PostEffectsBase { public float velocityScale = 0.375f; }
public class ScreenOverlay : PostEffectsBase { public float intensity = 1; public Texture2D texture; }
public class Fisheye : PostEffectsBase { public float strengthX = 0.05f, strengthY = 0.05f; }
public class BlurEffect : MonoBehaviour { public int iterations = 3; public float blurSpread = 0.6f; }
public class ColorCorrectionCurves : PostEffectsBase { public float saturation = 1; }
public class GlobalFog : PostEffectsBase { public bool distanceFog = true, heightFog = true; }
public class DepthOfField34 : PostEffectsBase { public float maxBlurSpread = 1.75f, focalSize = 0.075f; }
public class VHSPostProcessEffect : PostEffectsBase { }
