/*
 * Runs the player right across a collectible and a no-wrap zone that needs one, checking the
 * PlayerInventory counters and whether the zone is destroyed. A second test checks that without
 * the collectible the zone stays and blocks the screen lock.
 */
using UnityEngine;
using Xunit;

/// <summary>Collectibles counted in the inventory open no-wrap zones.</summary>
public class CollectibleTests
{
    [Fact]
    public void APickedUpCollectibleCountsAndOpensTheNoWrapZone()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            TestLevel.Collectible(new Vector3(2, 0.5f, 0), 1);
            TestLevel.NoWrapZone(new Vector3(5, 0.5f, 0), new Vector3(1, 3, 2), 1);
        });
        var inventory = TestLevel.Player.GetComponent<PlayerInventory>();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(25);
        Assert.Equal(1, inventory.collectibleCount);
        Assert.True(inventory.collectible1Collected);
        Assert.Null(GameObject.Find("Collectible"));
        EngineHost.Step(25);
        Assert.Null(GameObject.Find("NoWrapZone"));
        // Opening the zone spends the collectible: the count drops from 1 to 0 and the flag is
        // cleared.
        Assert.Equal(0, inventory.collectibleCount);
        Assert.False(inventory.collectible1Collected);
        TestGame.NoErrors();
    }

    [Fact]
    public void WithTooFewTheZoneTakesTheScreenLockAway()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () => TestLevel.NoWrapZone(new Vector3(3, 0.5f, 0), new Vector3(2, 3, 2), 1));
        var wrap = TestLevel.Player.GetComponent<SinglePlayerWrap>();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(20);
        EngineHost.Release("KeyboardRight1");
        EngineHost.Step(10);
        Assert.NotNull(GameObject.Find("NoWrapZone"));
        Assert.True(wrap.inNoWrapZone);
        // The player stops inside the zone, which removes the wrap ability.
        Assert.False(wrap.hasAbility);
        EngineHost.Press("KeyboardLeftCtrl1");
        EngineHost.Step(3);
        // So the screen-lock key leaves the camera unfrozen.
        Assert.False(TestLevel.Player.GetComponent<PlayerMovement>().cameraFrozen);
    }
}
