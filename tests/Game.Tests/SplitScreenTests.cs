using UnityEngine;
using Xunit;

/// <summary>Job 10: the split-screen wrap between the two views, and the split-screen camera teleport.</summary>
public class SplitScreenTests
{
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
        Assert.Same(TestLevel.SplitCamera2, wrap.theCamera);
        EngineHost.Step(2);
        Assert.True(wrap.inCam02);
        Assert.False(wrap.inCam01);
        TestGame.NoErrors();
    }
}
