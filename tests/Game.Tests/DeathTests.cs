/*
 * Builds small levels with a checkpoint trigger and a spikes box tagged Death, runs the player
 * into the spikes and checks where PlayerDeathControl brings it back and what it restores. The
 * tests read respawnMoveCamTimerStart as the sign that a death has begun, stepping frame by frame
 * until it turns true instead of waiting a fixed count. The last test adds moving hazards built by
 * Projectile and checks that they break or bounce on a wall during the load.
 */
using UnityEngine;
using Xunit;

/// <summary>Hazards kill the player, who comes back at the last checkpoint.</summary>
public class DeathTests
{
    [Fact]
    public void AHazardKillsThePlayerWhoRespawnsAtTheCheckpoint()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            TestLevel.Trigger("Checkpoint", 2, "Checkpoint").AddComponent<Checkpoint>();
            TestLevel.Box("Spikes", new Vector3(6, 0.5f, 0), new Vector3(1, 2, 2), "Death", true).AddComponent<DeathTrigger>().disableParticles = true;
        });
        var death = TestLevel.Player.GetComponent<PlayerDeathControl>();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(25);
        // Passing the trigger at x 2 made it the current checkpoint.
        Assert.Equal("Checkpoint", death.currentCheckpoint.name);
        EngineHost.Step(40);
        EngineHost.Release("KeyboardRight1");
        EngineHost.Step(150);
        // Back near the checkpoint at x 2 after dying at the spikes at x 6.
        Assert.InRange(TestLevel.Player.transform.position.x, 1.5f, 3f);
        TestGame.NoErrors();
    }

    [Fact]
    public void EveryRespawnIsAtTheCheckpointsRespawnPoint()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            var checkpoint = TestLevel.Trigger("Checkpoint", 2, "Checkpoint").AddComponent<Checkpoint>();
            checkpoint.useChildForRespawnPos = true;
            // With useChildForRespawnPos the respawn point is this child at x 4, not the trigger
            // at x 2.
            TestLevel.Make("RespawnPos", checkpoint.transform).transform.position = new Vector3(4, 0.5f, 0);
            TestLevel.Box("Spikes", new Vector3(7, 0.5f, 0), new Vector3(1, 2, 2), "Death", true).AddComponent<DeathTrigger>().disableParticles = true;
        });
        var death = TestLevel.Player.GetComponent<PlayerDeathControl>();
        for (int life = 0; life < 2; life++)
        {
            EngineHost.Press("KeyboardRight1");
            // Stops pressing as soon as the death starts, after at most 100 frames, so the next
            // life begins with the key up.
            for (int i = 0; i < 100 && !death.respawnMoveCamTimerStart; i++) EngineHost.Step();
            EngineHost.Release("KeyboardRight1");
            EngineHost.Step(150);
            // Both lives end at the child's x 4.
            Assert.InRange(TestLevel.Player.transform.position.x, 3.5f, 4.5f);
        }
        TestGame.NoErrors();
    }

    [Fact]
    public void CollectiblesTakenSinceTheCheckpointComeBackOnRespawn()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            var checkpoint = TestLevel.Trigger("Checkpoint", 1, "Checkpoint").AddComponent<Checkpoint>();
            checkpoint.hasNoWrapAndCollectibleInvolved = true;
            checkpoint.collectible1ToTrack = TestLevel.Collectible(new Vector3(3, 0.5f, 0), 1);
            // The prefab copy is what the checkpoint respawns in place of the taken one.
            checkpoint.collectible1ToSpawn = TestLevel.Collectible(Vector3.zero, 1, prefab: true);
            TestLevel.Box("Spikes", new Vector3(6, 0.5f, 0), new Vector3(1, 2, 2), "Death", true).AddComponent<DeathTrigger>().disableParticles = true;
        });
        var inventory = TestLevel.Player.GetComponent<PlayerInventory>();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(30);
        Assert.True(inventory.collectible1Collected);
        Assert.Null(GameObject.Find("Collectible"));
        var death = TestLevel.Player.GetComponent<PlayerDeathControl>();
        for (int i = 0; i < 30 && !death.respawnMoveCamTimerStart; i++) EngineHost.Step();
        EngineHost.Release("KeyboardRight1");
        EngineHost.Step(60);
        Assert.False(inventory.collectible1Collected);
        Assert.Equal(0, inventory.collectibleCount);
        // The new copy stands where the tracked one was, at x 3, not at the prefab's origin.
        Assert.Equal(new Vector3(3, 0.5f, 0), GameObject.Find("Collectible").transform.position);
        TestGame.NoErrors();
    }

    static DeathTriggerMove Projectile(Vector3 at, Vector3 speed, bool bounces)
    {
        var shot = TestLevel.Box("Projectile", at, new Vector3(0.5f, 0.5f, 0.5f), "Death", true);
        // Kinematic so it moves only by the DeathTriggerMove script, not by gravity or collisions.
        shot.AddComponent<Rigidbody>().isKinematic = true;
        var move = shot.AddComponent<DeathTriggerMove>();
        move.moveSpeed = speed;
        move.bounces = bounces;
        TestLevel.LinkAssets(move);
        return move;
    }

    [Fact]
    public void AMovingHazardBreaksOnGroundOrBouncesAndKillsWhatItHits()
    {
        TestGame.StartTitle();
        DeathTriggerMove breaking = null, bouncing = null;
        TestLevel.Load(extra: () =>
        {
            TestLevel.Ground(new Vector3(-12, 2, 0), new Vector3(1, 6, 2));
            breaking = Projectile(new Vector3(-10, 3, 0), new Vector3(-5, 0, 0), false);
            bouncing = Projectile(new Vector3(-10, 0.5f, 0), new Vector3(-5, 0, 0), true);
        });
        // Both met the wall at x -11.5 during the load: one broke into its particle, one turned back.
        Assert.True(breaking == null);
        Assert.NotNull(GameObject.Find("theCollideParticle(Clone)"));
        // The bouncer's speed was flipped from -5 to 5.
        Assert.Equal(5f, bouncing.moveSpeed.x);
        var death = TestLevel.Player.GetComponent<PlayerDeathControl>();
        Assert.False(death.respawnMoveCamTimerStart);
        bool died = false;
        // Steps until a death starts, at most 120 frames, while the bouncer heads back right
        // toward the player.
        for (int i = 0; i < 120 && !died; i++) { EngineHost.Step(); died |= death.respawnMoveCamTimerStart; }
        Assert.InRange(bouncing.transform.position.x, -1f, 1f);
        Assert.True(died);
    }
}
