using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ProbeTests
{
    readonly ITestOutputHelper output;
    public ProbeTests(ITestOutputHelper o) { output = o; }

    [Fact]
    public void Probe()
    {
        TestGame.StartTitle();
        TestLevel.Load();
        var p = TestLevel.Player;
        EngineHost.Press("KeyboardRight1"); EngineHost.Step(30); EngineHost.Release("KeyboardRight1");
        EngineHost.Step(30);
        EngineHost.Press("KeyboardSpace1");
        for (int i = 0; i < 10; i++) { EngineHost.Step(); output.WriteLine(p.transform.position + " g " + p.GetComponent<PlayerPhysics>().grounded + " canJump " + p.GetComponent<PlayerMovement>().canJump + " vjt " + p.GetComponent<PlayerMovement>().variableJumpTimer + " my " + p.GetComponent<PlayerMovement>().moveAmount.y); }
        foreach (var e in EngineHost.Exceptions.GroupBy(e => e.StackTrace).Take(6)) output.WriteLine(e.Count() + "x " + e.First().GetType().Name + e.First().Message + "\n" + string.Join("\n", e.First().StackTrace.Split('\n').Take(3)));
    }
}
