/*
 * Builds levels with a kinematic box on the ground layer that MovingPlatform moves along x. The
 * tests check that a player standing on it is carried, and that platform and player wrap across
 * the screen together, keeping their gap. A third test walks the player onto a trigger spring and
 * records the highest point reached. The static platform field is set by the scene build inside
 * PlatformLevel and read by the tests after the load.
 */
using UnityEngine;
using Xunit;

/// <summary>Moving platforms carry the player, also across a wrap; springs bounce it.</summary>
public class PlatformTests
{
    /// <summary>
    /// Replaced each time PlatformLevel's scene build runs. Tests do not run in parallel, so each
    /// test reads its own platform.
    /// </summary>
    static GameObject platform;

    static void PlatformLevel(float speed) => TestLevel.Load(extra: () =>
    {
        // The box is centred at y 1 and is 0.5 high, so its top is at 1.25. It is on the ground
        // layer, so the player's collision mask hits it.
        platform = TestLevel.Box("MovingPlatform", new Vector3(0, 1, 0), new Vector3(3, 0.5f, 2), null, false, TestLevel.GroundLayer);
        platform.AddComponent<Rigidbody>().isKinematic = true;
        platform.AddComponent<MovingPlatformBreakWrap>();
        platform.AddComponent<MovingPlatform>().moveSpeed = new Vector3(speed, 0, 0);
        // The player's collider is 1 high, so at y 2.25 its bottom is at 1.75, half a unit above
        // the platform's top. The build's extra step runs after Link, so this move replaces the
        // default start at y 0.5.
        TestLevel.Player.transform.position = new Vector3(0, 2.25f, 0);
    });

    [Fact]
    public void AMovingPlatformCarriesThePlayer()
    {
        TestGame.StartTitle();
        PlatformLevel(2);
        var physics = TestLevel.Player.GetComponent<PlayerPhysics>();
        // The 30 frames stepped by the load are enough for the player to settle onto the platform.
        Assert.True(physics.onMovingPlatform);
        float start = platform.transform.position.x;
        EngineHost.Step(50);
        // At speed 2 the platform is expected to have moved about 2 units in 50 frames, checked to
        // one decimal place.
        Assert.Equal(start + 2, platform.transform.position.x, 1);
        // A precision of 0 only asks that both x values round the same, so the player must have
        // been carried along.
        Assert.Equal(platform.transform.position.x, TestLevel.Player.transform.position.x, 0);
        TestGame.NoErrors();
    }

    [Fact]
    public void ThePlatformWrapsWithThePlayerStandingOnIt()
    {
        TestGame.StartTitle();
        PlatformLevel(6);
        // Left Ctrl is pressed and never released, so it stays held through the whole wrap loop.
        EngineHost.Press("KeyboardLeftCtrl1");
        EngineHost.Step(2);
        var breakWrap = platform.GetComponent<MovingPlatformBreakWrap>();
        Assert.True(breakWrap.inCam);
        bool partOff = false;
        float offset = 0;
        // Steps up to 150 frames and stops at the first screen wrap. The platform-to-player gap is
        // read before each step, so afterwards offset holds the gap from the frame the wrap
        // happened in.
        for (int i = 0; i < 150 && GameControl.control.totalScreenWraps == 0; i++)
        {
            offset = platform.transform.position.x - TestLevel.Player.transform.position.x;
            EngineHost.Step();
            // The flag is kept with OR because it may be true on only some frames before the wrap.
            partOff |= breakWrap.partOffScreenWhileLocked;
        }
        Assert.Equal(1, GameControl.control.totalScreenWraps);
        Assert.True(partOff);
        // Both came in at the left edge, the player still on the platform.
        Assert.InRange(TestLevel.Player.transform.position.x - TestLevel.Camera.transform.position.x, -10.5f, -8f);
        // After the wrap, the platform-to-player gap differs from the gap before the wrap by at
        // most 0.3.
        Assert.InRange(platform.transform.position.x - TestLevel.Player.transform.position.x - offset, -0.3f, 0.3f);
        EngineHost.Step(5);
        Assert.True(TestLevel.Player.GetComponent<PlayerPhysics>().onMovingPlatform);
        TestGame.NoErrors();
    }

    [Fact]
    public void ASpringBouncesThePlayerHigh()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            // A trigger box tagged Spring at x 3, which the player reaches by walking right from
            // the origin.
            var spring = TestLevel.Box("Spring", new Vector3(3, 0.25f, 0), new Vector3(1, 1.5f, 2), "Spring", true);
            var head = TestLevel.Make("SpringHead", spring.transform);
            head.AddComponent<Animator>();
            var props = spring.AddComponent<SpringProperties>();
            props.springHead = head;
            props.playerBounceAmount = 25;
            props.bounceDelayTimerBase = 0.05f;
            // Fills the spring's other unset asset fields. springHead is kept as set, and
            // thePlayer is left for the spring's own code.
            TestLevel.LinkAssets(props, 3, "springHead", "thePlayer");
        });
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(20);
        EngineHost.Release("KeyboardRight1");
        float top = 0;
        // Records the highest y over 60 frames after right is let go, because the peak frame is
        // not known in advance.
        for (int i = 0; i < 60; i++) { EngineHost.Step(); top = Mathf.Max(top, TestLevel.Player.transform.position.y); }
        // A plain jump peaks near 2.5; the spring throws the player far higher.
        Assert.True(top > 6f, "peak " + top);
        // The spring spawns its sound as a clone, found here by its clone name.
        Assert.NotNull(GameObject.Find("theSpringSound(Clone)"));
        TestGame.NoErrors();
    }
}
