/*
 * Builds each SECTR demo or GAudio example script in a bare level called Demo and drives it with
 * axes, keys, mouse messages and frame steps. The assertions read the scripts' own fields and the
 * transforms and lights they move. The ghost test shows 50 steps moving 5 units at speed 5, so 50
 * steps are one second of movement.
 */
using System.Collections.Generic;
using GAudio;
using GAudio.Examples;
using UnityEngine;
using Xunit;

/// <summary>The SECTR demo scripts and the GAudio example scripts.</summary>
public class DemoScriptTests
{
    /// <summary>
    /// Every demo test starts from the title, then loads a level named Demo whose objects the
    /// callback creates.
    /// </summary>
    static void Demo(System.Action build)
    {
        TestGame.StartTitle();
        TestGame.Level("Demo", build);
    }

    [Fact]
    public void TheGhostFliesWithTheAxesAndItsSpeedKeys()
    {
        SECTR_GhostController ghost = null;
        Demo(() => ghost = new GameObject("Ghost").AddComponent<SECTR_GhostController>());
        ghost.FlySpeed = 5;
        ghost.AccelerationRatio = 2;
        EngineHost.SetAxis("Vertical", 1);
        EngineHost.Step(50);
        Assert.Equal(5f, ghost.transform.position.z, 1);
        EngineHost.Press(KeyCode.LeftShift);
        EngineHost.Step(50);
        // Holding LeftShift multiplies FlySpeed by AccelerationRatio, 5 times 2 = 10, so the next
        // second adds 10 to reach z 15.
        Assert.Equal(10f, ghost.FlySpeed);
        Assert.Equal(15f, ghost.transform.position.z, 1);
        EngineHost.Release(KeyCode.LeftShift);
        EngineHost.SetAxis("Vertical", 0);
        EngineHost.Press(KeyCode.E);
        EngineHost.Step(50);
        Assert.Equal(5f, ghost.FlySpeed);
        // Releasing shift puts the speed back to 5; E then raises the ghost 2.5 in a second, half
        // that speed.
        Assert.Equal(2.5f, ghost.transform.position.y, 1);
    }

    /// <summary>
    /// A sector is a 10-unit trigger cube, so neighbours 10 apart touch.
    /// </summary>
    static SECTR_Sector Sector(string name, float x, float y)
    {
        var s = new GameObject(name);
        s.transform.position = new Vector3(x, y, 0);
        var box = s.AddComponent<BoxCollider>();
        box.size = new Vector3(10, 10, 10);
        box.isTrigger = true;
        return s.AddComponent<SECTR_Sector>();
    }

    static SECTR_Portal Portal(SECTR_Sector a, SECTR_Sector b, SECTR_Portal.PortalFlags flags = 0)
    {
        var p = new GameObject("Portal").AddComponent<SECTR_Portal>();
        // The portal sits halfway between its two sectors' centres.
        p.transform.position = (a.transform.position + b.transform.position) / 2;
        p.FrontSector = a; p.BackSector = b; p.Flags = flags;
        return p;
    }

    [Fact]
    public void TheWandererWalksTheShortestOpenPortalPath()
    {
        // A at the origin, B to its right, C above it; the direct A-C portal is locked.
        SECTR_Wanderer wanderer = null;
        Demo(() =>
        {
            var a = Sector("A", 0, 0); var b = Sector("B", 10, 0); var c = Sector("C", 0, 10);
            Portal(a, b); Portal(b, c); Portal(a, c, SECTR_Portal.PortalFlags.Locked);
            wanderer = new GameObject("Wanderer").AddComponent<SECTR_Wanderer>();
            wanderer.MovementSpeed = 20;
        });
        // A fixed seed makes the wanderer's random choices the same on every run.
        Random.InitState(7);
        bool reachedC = false, nearLockedPortal = false;
        for (int i = 0; i < 800; i++)
        {
            EngineHost.Step();
            Vector3 p = wanderer.transform.position;
            reachedC |= Vector3.Distance(p, new Vector3(0, 10, 0)) < 0.1f;
            // The locked A-C portal is at (0, 5); never passing within 2 of it means the path went
            // through B.
            nearLockedPortal |= Vector3.Distance(p, new Vector3(0, 5, 0)) < 2f;
        }
        Assert.True(reachedC);
        Assert.False(nearLockedPortal);
    }

    [Fact]
    public void TheStreamDemoKeepsTheLoaderPausedUntilTheIntroPasses()
    {
        SECTR_StartLoader loader = null;
        Demo(() =>
        {
            var ui = new GameObject("UI");
            loader = ui.AddComponent<SECTR_StartLoader>();
            ui.AddComponent<SECTR_StreamDemoUI>();
        });
        EngineHost.Step(5);
        // The stream demo holds the loader paused during its intro; tapping space releases it.
        Assert.True(loader.Paused);
        EngineHost.Tap("KeyboardSpace1", 2);
        Assert.False(loader.Paused);
    }

    class FogProbe : MonoBehaviour
    {
        public bool fogWhileRendering = true;
        /// <summary>
        /// Records the fog setting at the moment this camera is about to render.
        /// </summary>
        void OnPreRender() { fogWhileRendering = RenderSettings.fog; }
    }

    [Fact]
    public void TheFogIsOffOnlyWhileItsCameraRenders()
    {
        FogProbe probe = null;
        Demo(() =>
        {
            var cam = new GameObject("FogCam");
            cam.AddComponent<Camera>();
            cam.AddComponent<SECTR_FogDisable>();
            probe = cam.AddComponent<FogProbe>();
        });
        RenderSettings.fog = true;
        EngineHost.Step(2);
        Assert.False(probe.fogWhileRendering);
        // Fog is off during the render yet back on between frames.
        Assert.True(RenderSettings.fog);
    }

    [Fact]
    public void PulsersScaleAndLightWithThePulse()
    {
        ScalePulser scale = null;
        LightPulser light = null;
        Demo(() =>
        {
            scale = new GameObject("Scale").AddComponent<ScalePulser>();
            var l = new GameObject("Light");
            l.AddComponent<Light>();
            light = l.AddComponent<LightPulser>();
        });
        // A pulse starts at 2 and eases back to 1 over a quarter second.
        Assert.InRange(scale.transform.localScale.x, 1f, 2f);
        EngineHost.Step(13);
        // 13 steps are 0.26 s, past the quarter-second ease, so the scale and intensity are back
        // at 1.
        Assert.Equal(1f, scale.transform.localScale.x);
        Assert.Equal(1f, light.GetComponent<Light>().intensity);
        EngineHost.Step(13);
        // After 13 more steps a new pulse has begun, above 1.5 again.
        Assert.True(scale.transform.localScale.x > 1.5f);
        Assert.True(light.GetComponent<Light>().intensity > 1.5f);
    }

    [Fact]
    public void TheSliderSetsTheEnvelopeOffsetAndAClickTogglesAStep()
    {
        EnvelopeOffsetSlider slider = null;
        TogglePatternStepOnClick toggle = null;
        Demo(() =>
        {
            slider = new GameObject("Slider").AddComponent<EnvelopeOffsetSlider>();
            slider.envelope = new GameObject("Envelope").AddComponent<EnvelopeModule>();
            toggle = new GameObject("Step").AddComponent<TogglePatternStepOnClick>();
            toggle.pattern = new GameObject("Pattern").AddComponent<PulsedPatternModule>();
            toggle.step = 3;
        });
        slider.Value = 3.9f;
        // 3.9 becomes offset 3: the value is truncated, not rounded.
        Assert.Equal(3, slider.envelope.Offset);
        toggle.SendMessage("OnMouseUp");
        // Each OnMouseUp message flips step 3 of the pattern's subscribed steps.
        Assert.True(toggle.pattern.SubscribedSteps[3]);
        toggle.SendMessage("OnMouseUp");
        Assert.False(toggle.pattern.SubscribedSteps[3]);
    }
}
