/*
 * Tests the player's screen wrap options, each set in TestLevel.Load's extra callback. One test
 * moves the player between the foreground and background planes. The other checks where the
 * character copies and the fake wrap lights sit.
 */
using UnityEngine;
using Xunit;

/// <summary>The foreground/background wrap and the character copies at the other edges.</summary>
public class WrapVariantTests
{
    /// <summary>
    /// Holds left Ctrl for two frames before holding Right, then runs the given number of frames
    /// with both held.
    /// </summary>
    static void LockAndRunRight(int frames)
    {
        EngineHost.Press("KeyboardLeftCtrl1");
        EngineHost.Step(2);
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(frames);
    }

    [Fact]
    public void AForegroundBackgroundWrapMovesThePlayerToTheOtherPlane()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            var wrap = TestLevel.Player.GetComponent<SinglePlayerWrap>();
            wrap.backgroundForegroundWrap = true;
            wrap.inForeground = true;
            wrap.FGZ = 0;
            wrap.BGZ = 10;
            // This ground lies at z 10, so the player still has floor after wrapping onto the
            // background plane.
            TestLevel.Ground(new Vector3(0, -1.5f, 10), new Vector3(60, 2, 2));
        });
        var w = TestLevel.Player.GetComponent<SinglePlayerWrap>();
        LockAndRunRight(100);
        // Exactly one wrap must happen in the 100 frames. It moves the player from FGZ 0 to BGZ 10
        // and clears inForeground.
        Assert.Equal(1, GameControl.control.totalScreenWraps);
        Assert.False(w.inForeground);
        Assert.Equal(10f, TestLevel.Player.transform.position.z);
        // Seen from the camera, the background plane is wider: the player lands at its left edge.
        Vector3 view = TestLevel.Camera.GetComponent<Camera>().WorldToViewportPoint(TestLevel.Player.transform.position);
        Assert.InRange(view.x, 0f, 0.3f);
        TestGame.NoErrors();
    }

    [Fact]
    public void CharacterCopiesStandOneScreenAwayWhileLocked()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            var wrap = TestLevel.Player.GetComponent<SinglePlayerWrap>();
            wrap.showFakeWrapLights = true;
            wrap.showCharacterCopies = true;
            wrap.horizontalLightCopyDistance = 20.5f;
            wrap.verticalLightCopyDistance = 11.5f;
            wrap.horizontalCharCopyDistance = 20.5f;
            wrap.verticalCharCopyDistance = 11.5f;
        });
        var copy = TestLevel.Player.transform.Find("CharacterCopyRight");
        EngineHost.Press("KeyboardLeftCtrl1");
        EngineHost.Step(5);
        // The right copy sits at horizontalCharCopyDistance, 20.5, and is drawn.
        Assert.Equal(20.5f, copy.localPosition.x, 2);
        Assert.True(copy.GetComponent<Renderer>().enabled);
        // The top copy's height must fall between 10.5 and 11.5, with verticalCharCopyDistance set
        // to 11.5.
        Assert.InRange(TestLevel.Player.transform.Find("CharacterCopyTop").localPosition.y, 10.5f, 11.5f);
        // The right fake light sits at horizontalLightCopyDistance, 20.5.
        Assert.Equal(20.5f, TestLevel.Player.GetComponent<SinglePlayerWrap>().rightLight.transform.localPosition.x, 2);
        TestGame.NoErrors();
    }
}
