using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The hub's camera and the hub's control. Once the cube's intro spins are done and it is not
/// turning, left and right move the manager's selection to the neighbouring world (1 to 4, with
/// wrap-around) and turn the cube. Confirm on a world that is not locked plays the load-level
/// animation, during which HubCubeRotate fades the selected world out, then loads the world's saved
/// level, or its first level if none is saved. Confirm on a locked world does nothing.
/// SwapCameras hands the view between this camera and theOtherCamera.
/// </summary>
public class HubCameraControl : MonoBehaviour
{
    public GameObject theOtherCamera;
    public bool doLoadLevelAnimation;

    public GameObject theHubCube;

    public string world1FirstLevel;
    public string world2FirstLevel;
    public string world3FirstLevel;
    public string world4FirstLevel;

    public float loadLevelAnimationTime;

    private GameObject theHubManager;
    private bool allowSelectionChange = true;

    void Start()
    {
        theHubManager = GameObject.Find("HubManager");
        // After the intro the cube faces world 1.
        if (theHubManager.GetComponent<HubManager>().selection < 1 || theHubManager.GetComponent<HubManager>().selection > 4)
        {
            theHubManager.GetComponent<HubManager>().selection = 1;
        }
    }

    void Update()
    {
        HubManager hub = theHubManager.GetComponent<HubManager>();
        HubCubeRotate cube = theHubCube.GetComponent<HubCubeRotate>();

        if (doLoadLevelAnimation)
        {
            if (loadLevelAnimationTime > 0.0f)
            {
                loadLevelAnimationTime -= Time.deltaTime;
            }
            else
            {
                string[] savedLevels = { hub.savedLevelWorld1, hub.savedLevelWorld2, hub.savedLevelWorld3, hub.savedLevelWorld4 };
                string[] firstLevels = { world1FirstLevel, world2FirstLevel, world3FirstLevel, world4FirstLevel };
                string level = savedLevels[hub.selection - 1];
                SceneManager.LoadScene(string.IsNullOrEmpty(level) ? firstLevels[hub.selection - 1] : level);
                // Loads once; the load replaces this scene.
                enabled = false;
            }
            return;
        }

        if (!cube.doneWithIntroRotate || !cube.doneWithIntroRotate2 || cube.rotatingLeft || cube.rotatingRight)
        {
            return;
        }

        bool left = Input.GetAxis("KeyboardLeft1") != 0 || Input.GetAxis("KeyboardA1") != 0 || Input.GetAxis("HorizontalLeftJoy1") <= -0.5f;
        bool right = Input.GetAxis("KeyboardRight1") != 0 || Input.GetAxis("KeyboardD1") != 0 || Input.GetAxis("HorizontalLeftJoy1") >= 0.5f;

        // One press moves one world; the latch reopens once neither direction is held.
        if (allowSelectionChange && left)
        {
            hub.selection = hub.selection > 1 ? hub.selection - 1 : 4;
            cube.RotateLeft();
            allowSelectionChange = false;
        }
        else if (allowSelectionChange && right)
        {
            hub.selection = hub.selection < 4 ? hub.selection + 1 : 1;
            cube.RotateRight();
            allowSelectionChange = false;
        }
        else if (!left && !right)
        {
            allowSelectionChange = true;
        }

        if (Input.GetButtonDown("KeyboardSpace1") || Input.GetButtonDown("AButton1") || Input.GetButtonDown("KeyboardEnter1"))
        {
            bool[] locked = { hub.world1Locked, hub.world2Locked, hub.world3Locked, hub.world4Locked };
            if (!locked[hub.selection - 1])
            {
                doLoadLevelAnimation = true;
                hub.currentWorld = hub.selection;
                hub.comingFromHubWorld = true;
            }
        }
    }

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
