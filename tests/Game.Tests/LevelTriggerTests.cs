/*
 * Places trigger boxes in front of the player, holds right so it runs through them, and checks
 * what each trigger did to its target. The targets cover lerp and constant moves, a button that
 * toggles a wall while stood on, teleports that carry the camera and can reset gravity, and
 * triggers that create, destroy and toggle objects.
 */
using UnityEngine;
using Xunit;

/// <summary>Level triggers move, toggle, teleport, create and destroy their targets.</summary>
public class LevelTriggerTests
{
    [Fact]
    public void AMoveTriggerStartsALerpMoveAndAGenericMove()
    {
        TestGame.StartTitle();
        GameObject door = null, block = null;
        TestLevel.Load(extra: () =>
        {
            door = TestLevel.Make("Door");
            door.transform.position = new Vector3(8, 0, 0);
            var lerp = door.AddComponent<LerpMove>();
            // The door rises from y 0 to 4 over half a second once triggered.
            lerp.startPos = new Vector3(8, 0, 0); lerp.stopPos = new Vector3(8, 4, 0); lerp.travelTime = 0.5f;
            block = TestLevel.Make("Block");
            block.transform.position = new Vector3(10, 0, 0);
            block.AddComponent<Rigidbody>().isKinematic = true;
            var move = block.AddComponent<GenericMove>();
            // Moves up at 2 units a second and stops at y 1.
            move.moveSpeed = new Vector3(0, 2, 0); move.yToStopAt = 1; move.zToStopAt = -5;
            TestLevel.Trigger("MoveDoor", 2).AddComponent<MoveTrigger>().objectToTrigger = door;
            TestLevel.Trigger("MoveBlock", 3).AddComponent<MoveTrigger>().objectToTrigger = block;
        });
        EngineHost.Step(20);
        // With no key held the player never reaches the trigger, so the door has not moved.
        Assert.Equal(0f, door.transform.position.y, 2);
        TestGame.Hold("KeyboardRight1", 30);
        EngineHost.Step(60);
        Assert.Equal(4f, door.transform.position.y, 1);
        Assert.Equal(1f, block.transform.position.y, 2);
        // The block stops itself at yToStopAt and flags it.
        Assert.True(block.GetComponent<GenericMove>().stopMoving);
        TestGame.NoErrors();
    }

    [Fact]
    public void AButtonTogglesItsObjectWhileThePlayerStandsOnIt()
    {
        TestGame.StartTitle();
        GameObject wall = null;
        TestLevel.Load(extra: () =>
        {
            wall = TestLevel.Box("Wall", new Vector3(9, 1, 0), new Vector3(1, 3, 2));
            var button = TestLevel.Trigger("Button", 2).AddComponent<Button>();
            button.objectToEffect = wall;
            button.toggle = true;
        });
        TestGame.Hold("KeyboardRight1", 20);
        // While the player stands on the button its wall is hidden and not solid.
        Assert.False(wall.GetComponent<Renderer>().enabled);
        Assert.False(wall.GetComponent<Collider>().enabled);
        TestGame.Hold("KeyboardRight1", 30);
        // Once the player has run off it the wall is back.
        Assert.True(wall.GetComponent<Renderer>().enabled);
        Assert.True(wall.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void ATeleportMovesThePlayerAndTheCamera()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            var t = TestLevel.Trigger("Teleport", 2).AddComponent<TeleportPlayer>();
            t.xToMoveTo = -8; t.yToMoveTo = 3; t.zToMoveTo = 0; t.delay = -1;
        });
        TestGame.Hold("KeyboardRight1", 20);
        // It keeps running right from where it landed; the camera came along.
        Assert.InRange(TestLevel.Player.transform.position.x, -8f, -6f);
        Assert.InRange(TestLevel.Camera.transform.position.x, -8f, -6f);
        // The camera keeps its depth of -10 through the teleport.
        Assert.Equal(-10f, TestLevel.Camera.transform.position.z, 2);
    }

    [Fact]
    public void ATeleportThatForcesNormalGravityKeepsItPointingDown()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            var t = TestLevel.Trigger("Teleport", 2).AddComponent<TeleportPlayer>();
            t.xToMoveTo = -8; t.yToMoveTo = 0.5f; t.delay = -1; t.forceNormalGrav = true;
        });
        TestGame.Hold("KeyboardRight1", 20);
        // forceNormalGrav leaves gravity pointing down and the player upright after the teleport.
        Assert.True(Physics.gravity.y < 0);
        Assert.False(TestLevel.Player.GetComponent<PlayerMovement>().gravityInverted);
    }

    [Fact]
    public void TriggersCreateDestroyAndToggleTheirTargets()
    {
        TestGame.StartTitle();
        GameObject lamp = null, crate = null;
        TestLevel.Load(extra: () =>
        {
            crate = TestLevel.Box("Crate", new Vector3(12, 0, 0), Vector3.one);
            lamp = TestLevel.Make("Lamp");
            lamp.AddComponent<Light>();
            lamp.AddComponent<ToggleVisibility>().isLight = true;
            var create = TestLevel.Trigger("Create", 2).AddComponent<CreateObject>();
            create.theObjectToCreate = EngineHost.Prefab("Bridge");
            // The bridge prefab is instantiated at x 6, away from its trigger at x 2.
            create.createAtPos = new Vector3(6, 0, 0);
            TestLevel.Trigger("Destroy", 2.5f).AddComponent<DestroyObjectTrigger>().objectToDestroy = crate;
            var toggle = TestLevel.Trigger("Toggle", 3).AddComponent<TriggerToggleVisibility>();
            toggle.objectsToTrigger = new[] { lamp };
            toggle.onlyTriggerOnce = true;
        });
        // Thirty held frames carry the player past all three triggers at x 2, 2.5 and 3.
        TestGame.Hold("KeyboardRight1", 30);
        EngineHost.Step(5);
        Assert.Equal(new Vector3(6, 0, 0), GameObject.Find("Bridge(Clone)").transform.position);
        // == null here relies on Unity's destroyed-object equality.
        Assert.True(crate == null);
        // The lamp's light, on at first, is switched off.
        Assert.False(lamp.GetComponent<Light>().enabled);
        TestGame.NoErrors();
    }
}
