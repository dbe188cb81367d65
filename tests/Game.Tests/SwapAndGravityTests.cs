/*
 * Walks the player right across a trigger at x 2, which either swaps the character or flips
 * gravity. Each trigger is set to fire only once. The swap test checks that by walking back across
 * it; the gravity test lets the player land on a ceiling box.
 */
using UnityEngine;
using Xunit;

/// <summary>Character swap and gravity flips.</summary>
public class SwapAndGravityTests
{
    [Fact]
    public void ATriggerSwapsTheCharacterOnce()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () => TestLevel.Trigger("Swap", 2)
            .AddComponent<ChangeCharacterTrigger>().onlyTriggerOnce = true);
        var swap = TestLevel.Player.GetComponent<CharacterSwapController>();
        Assert.False(swap.isChar02);
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(30);
        Assert.True(swap.isChar02);
        // Walking back left over the trigger must leave char02 in place, because the trigger fires
        // only once.
        EngineHost.Press("KeyboardLeft1");
        EngineHost.Release("KeyboardRight1");
        EngineHost.Step(40);
        Assert.True(swap.isChar02);
        TestGame.NoErrors();
    }

    [Fact]
    public void AGravityFlipSendsThePlayerUpToTheCeiling()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            // A ceiling box centred at y 5 and 2 high, so its bottom is at y 4.
            TestLevel.Ground(new Vector3(0, 5f, 0), new Vector3(40, 2, 2));
            TestLevel.Trigger("Flip", 2).AddComponent<GravityFlipTrigger>().onlyTriggerOnce = true;
        });
        var movement = TestLevel.Player.GetComponent<PlayerMovement>();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(20);
        EngineHost.Release("KeyboardRight1");
        Assert.True(movement.gravityInverted);
        // Flipping gravity also turns the engine's global gravity upward, not just the player's
        // own setting.
        Assert.True(Physics.gravity.y > 0);
        EngineHost.Step(60);
        // Standing upside down under the ceiling box (its bottom at y 4), half a unit of skin away.
        Assert.True(TestLevel.Player.GetComponent<PlayerPhysics>().grounded);
        Assert.InRange(TestLevel.Player.transform.position.y, 3f, 3.6f);
        TestGame.NoErrors();
    }
}
