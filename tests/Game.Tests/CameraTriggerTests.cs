/*
 * Runs the player right through two camera triggers and reads the follow distance, the camera
 * depth and the on-camera detector. The trigger at x 2 sets distance 15 and the detector's width
 * 30 and height 17 at once. The zoom-out trigger at x 5 then pushes the distance out until it
 * stops at 20.
 */
using UnityEngine;
using Xunit;

/// <summary>Camera triggers change the camera's distance.</summary>
public class CameraTriggerTests
{
    [Fact]
    public void TriggersMoveTheCameraBackAndResizeItsDetector()
    {
        TestGame.StartTitle();
        TestLevel.Load(extra: () =>
        {
            var distance = TestLevel.Trigger("CamDistance", 2).AddComponent<TriggerChangeCameraDistance>();
            distance.newCameraDistance = 15; distance.newOnCamDetectorWidth = 30; distance.newOnCamDetectorHeight = 17;
            var zoom = TestLevel.Trigger("ZoomOut", 5).AddComponent<CameraZoomOutTrigger>();
            zoom.zoomOutSpeed = 10; zoom.stopZoomOutAtZ = 20;
        });
        var follow = TestLevel.Camera.GetComponent<SPCameraFollowObject>();
        EngineHost.Press("KeyboardRight1");
        EngineHost.Step(18);
        Assert.Equal(15f, follow.distanceFromPlayer);
        // The camera sits at minus the follow distance on z.
        Assert.Equal(-15f, TestLevel.Camera.transform.position.z, 2);
        Assert.Equal(new Vector3(30, 17, 4), TestLevel.Detector.transform.localScale);
        Assert.Equal(15f, TestLevel.Detector.transform.localPosition.z);
        EngineHost.Step(30);
        EngineHost.Release("KeyboardRight1");
        EngineHost.Step(60);
        Assert.Equal(20f, follow.distanceFromPlayer);
        Assert.Equal(-20f, TestLevel.Camera.transform.position.z, 2);
        TestGame.NoErrors();
    }
}
