/*
 * Shows a bar of frame statistics at the bottom of the screen: it counts rendered and physics
 * frames, and every updateInterval seconds of unscaled time turns those counts and the static time
 * accumulators into averages, formats them into one string, then resets everything for the next
 * interval.
 */
using UnityEngine;

public class ScreenDebug : MonoBehaviour
{
  private const string UNFORMATTED_OUTPUT = @"FPS: {0:F2} CPU: {1:F2}ms PHY: {2:F2}ms GPU: {3:F2}ms MEM: {4:F2}MB";

  public float updateInterval = 0.5f;
  public float barDistanceFromEdge = 50f;

  public static float phyAccum { get; set; }
  public static float cpuAccum { get; set; }
  public static float gpuAccum { get; set; }

  public static float cpuTime { get; set; }
  public static float gpuTime { get; set; }

  private PreDebug _preDebug;
  private PostDebug _postDebug;

  private float _timeTilUpdate;
  private int _frames;
  private int _physicsFrames;
  private float _accumulatedTime;
  private string _outputStr;

  void Awake()
  {
    _preDebug = GetComponent<PreDebug>();
    _postDebug = GetComponent<PostDebug>();
  }

  void OnEnable()
  {
    if(_preDebug == null)
    {
      _preDebug = gameObject.AddComponent<PreDebug>();
    }

    if(_postDebug == null)
    {
      _postDebug = gameObject.AddComponent<PostDebug>();
    }

    _preDebug.enabled = true;
    _postDebug.enabled = true;

    _timeTilUpdate = updateInterval;
  }

  void OnDisable()
  {
    if(_preDebug != null)
    {
      _preDebug.enabled = false;
    }

    if (_postDebug != null)
    {
      _postDebug.enabled = false;
    }
  }

  void FixedUpdate()
  {
    _physicsFrames++;
  }

  void Update()
  {
    // Unscaled time keeps the readout updating when Time.timeScale is zero.
    _timeTilUpdate -= Time.unscaledDeltaTime;

    _frames++;
    _accumulatedTime += Time.unscaledDeltaTime;

    if (_timeTilUpdate <= 0)
    {
      _timeTilUpdate = updateInterval;

      // Averages are per interval: 30 frames in 0.5 s give 60 FPS; CPU time adds the per-frame CPU
      // average to the per-step physics average, accumulated seconds become milliseconds by
      // multiplying by 1000, and memory is bytes divided by one million.
      _outputStr = string.Format(UNFORMATTED_OUTPUT,
                                 _frames / _accumulatedTime,
                                 ((cpuAccum / _frames) + (phyAccum / _physicsFrames)) * 1000,
                                 (phyAccum / _physicsFrames) * 1000,
                                 (gpuAccum / _frames) * 1000,
                                 System.GC.GetTotalMemory(false) / 1000000f);

      _frames = 0;
      _physicsFrames = 0;
      _accumulatedTime = 0;

      cpuAccum = 0;
      phyAccum = 0;
      gpuAccum = 0;
    }
  }

  void OnGUI()
  {
    GUI.Box(new Rect(0, Screen.height - barDistanceFromEdge, Screen.width, barDistanceFromEdge), _outputStr);
  }
}
