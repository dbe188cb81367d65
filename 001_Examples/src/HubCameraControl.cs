using UnityEngine;

/// <summary>
/// The hub's camera. SwapCameras hands the view between this camera and theOtherCamera;
/// doLoadLevelAnimation is on while the camera plays the load-level animation, and HubCubeRotate
/// fades the selected world out during it.
/// </summary>
public class HubCameraControl : MonoBehaviour
{
    public GameObject theOtherCamera;
    public bool doLoadLevelAnimation;

    public void SwapCameras()
    {
        bool thisOn = GetComponent<Camera>().enabled;
        GetComponent<Camera>().enabled = !thisOn;
        if (theOtherCamera != null)
        {
            theOtherCamera.GetComponent<Camera>().enabled = thisOn;
        }
    }
}
