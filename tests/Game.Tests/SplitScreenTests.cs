/*
 * Loads the two-view split-screen level and checks wrapping from the left view into the right one,
 * wrapping with ground pieces present, the vertical ending trigger, and the TeleportCamera.
 * LockAndRunRightUntilAWrap locks the screen and runs the player right. It leaves the right key
 * pressed, so later steps keep the player moving.
 */
using UnityEngine;
using Xunit;

/// <summary>The split-screen wrap between the two views, and the split-screen camera teleport.</summary>
public class SplitScreenTests
{
    /// <summary>
    /// Steps one frame at a time until totalScreenWraps leaves 0, or for at most 100 frames, so
    /// positions are read right after the wrap.
    /// </summary>
    static void LockAndRunRightUntilAWrap()
    {
        EngineHost.Press("KeyboardLeftCtrl1");
        EngineHost.Step(2);
        EngineHost.Press("KeyboardRight1");
        for (int i = 0; i < 100 && GameControl.control.totalScreenWraps == 0; i++) EngineHost.Step();
    }

    [Fact]
    public void LeavingTheLeftViewEntersTheRightOne()
    {
        TestGame.StartTitle();
        TestLevel.LoadSplit();
        var wrap = TestLevel.Player.GetComponent<SinglePlayerWrap>();
        Assert.True(wrap.inCam01);
        LockAndRunRightUntilAWrap();
        // The left view (half the screen, about 5.1 units each side of x 0) was left at its right
        // edge; the player comes in at the right view's left edge, a check buffer inside it.
        Assert.Equal(1, GameControl.control.totalScreenWraps);
        Assert.InRange(TestLevel.Player.transform.position.x, 25f, 26.5f);
        // theCamera switches to SplitCamera2 at once, but inCam02 and inCam01 are only expected to
        // change two frames later.
        Assert.Same(TestLevel.SplitCamera2, wrap.theCamera);
        EngineHost.Step(2);
        Assert.True(wrap.inCam02);
        Assert.False(wrap.inCam01);
        TestGame.NoErrors();
    }

    [Fact]
    public void GroundPiecesCheckTheWrapInSplitScreenWithoutErrors()
    {
        TestGame.StartTitle();
        // A GroundPhysics piece is added at x 2; the test passes only if the wrap still happens
        // and nothing throws.
        TestLevel.LoadSplit(extra: () => TestLevel.Ground(new Vector3(2, 3, 0), new Vector3(2, 1, 2)).AddComponent<GroundPhysics>());
        LockAndRunRightUntilAWrap();
        Assert.Equal(1, GameControl.control.totalScreenWraps);
        TestGame.NoErrors();
    }

    [Fact]
    public void TheVerticalEndingTriggerSetsOrClearsItsFlagAndAPlainOneLeavesIt()
    {
        TestGame.StartTitle();
        TestLevel.LoadSplit(extra: () =>
        {
            // A plain trigger at x 2 and a setToFalse one at x 5. Starting from true, passing x 3
            // must leave the flag set and passing x 6 must clear it; each loop gives up after 100
            // frames.
            TestLevel.Trigger("Plain", 2).AddComponent<SplitScreenVertEndingTrigger>();
            TestLevel.Trigger("Clear", 5).AddComponent<SplitScreenVertEndingTrigger>().setToFalse = true;
        });
        var wrap = TestLevel.Player.GetComponent<SinglePlayerWrap>();
        wrap.endingSplitVertSpecial = true;
        EngineHost.Press("KeyboardRight1");
        for (int i = 0; i < 100 && TestLevel.Player.transform.position.x < 3; i++) EngineHost.Step();
        Assert.True(wrap.endingSplitVertSpecial);
        for (int i = 0; i < 100 && TestLevel.Player.transform.position.x < 6; i++) EngineHost.Step();
        Assert.False(wrap.endingSplitVertSpecial);
        TestGame.NoErrors();
    }

    [Fact]
    public void ACameraTeleportOnTheRightViewMovesThatCameraOnceUntilRespawn()
    {
        TestGame.StartTitle();
        TeleportCamera teleport = null;
        TestLevel.LoadSplit(extra: () =>
        {
            // The box is tagged as off camera and placed at x 27.5, just past where the wrap drops
            // the player (x 25 to 26.5). Its TeleportPos child is at (40, 5).
            var t = TestLevel.Box("TeleportCamera", new Vector3(27.5f, 0.5f, 0), new Vector3(1, 2, 2), "TeleportCameraSplitScreenOffCamera", true);
            var pos = TestLevel.Make("TeleportPos", t.transform);
            pos.transform.position = new Vector3(40, 5, 0);
            teleport = t.AddComponent<TeleportCamera>();
            teleport.delay = 0.1f;
        });
        // Only the right view's detector overlaps it, so it counts one view and is on camera.
        Assert.Equal(1, teleport.numOnCamDetectorsCurrentlyColliding);
        Assert.True(teleport.uniqueID02Colliding);
        // The tag has been changed, and OnTriggerEnter only starts the delay under this tag.
        Assert.Equal("TeleportCameraSplitScreen", teleport.tag);

        LockAndRunRightUntilAWrap();
        // Forty frames leave room to reach the box and run out the 0.1 s delay.
        EngineHost.Step(40);
        Assert.True(teleport.teleported);
        // Camera 2 takes the target's x and y but keeps its own z of -10; camera 1 must not move.
        Assert.Equal(40f, TestLevel.SplitCamera2.transform.position.x, 2);
        Assert.Equal(5f, TestLevel.SplitCamera2.transform.position.y, 2);
        Assert.Equal(-10f, TestLevel.SplitCamera2.transform.position.z, 2);
        Assert.Equal(0f, TestLevel.SplitCamera1.transform.position.x, 1);

        // Respawn must re-arm the teleport: both flags false and delay reset to 0.1, the value
        // Start saved in delaySaved.
        TestLevel.Player.GetComponent<PlayerDeathControl>().Respawn();
        Assert.False(teleport.teleported);
        Assert.False(teleport.delayStarted);
        Assert.Equal(0.1f, teleport.delay);
    }
}
