using UnityEngine;
using Xunit;

/// <summary>Job 12: hazards kill the player, who comes back at the last checkpoint.</summary>
public class DeathTests
{
    [Fact]
    public void AHazardKillsThePlayerWhoRespawnsAtTheCheckpoint()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            TestLevel.Box("Checkpoint", new Vector3(2, 0.5f, 0), new Vector3(0.5f, 2, 2), "Checkpoint", true).AddComponent<Checkpoint>();
            TestLevel.Box("Spikes", new Vector3(6, 0.5f, 0), new Vector3(1, 2, 2), "Death", true).AddComponent<DeathTrigger>().disableParticles = true;
        });
        var death = TestLevel.Player.GetComponent<PlayerDeathControl>();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(25);
        Assert.Equal("Checkpoint", death.currentCheckpoint.name);
        EngineHost.Step(40);
        EngineHost.Release("KeyboardRight1");
        EngineHost.Step(150);
        Assert.InRange(TestLevel.Player.transform.position.x, 1.5f, 3f);
        TestGame.NoErrors();
    }
}
