/*
 * Makes an object wrap around the screen edges while the player's camera is frozen. Each physics
 * step converts the object's world position to screen pixels. If the object has just crossed an
 * edge by less than a buffer, it is moved to 15 pixels inside the opposite edge, at the same depth
 * from the camera. Start can also spawn four child copies one screen away in each direction, so
 * the object shows on the far side while crossing. These copies, and the optional top and bottom
 * images, particles and lights, are shown only while the camera is frozen.
 */
using UnityEngine;

public class GenericWrap : MonoBehaviour {

    public GameObject theCamera;
    public GameObject thePlayer;
    /// <summary>
    /// Screen position in pixels from WorldToScreenPoint: x and y are measured from the bottom-left
    /// corner and z is depth in front of the camera. The values are not scaled to 0..1.
    /// </summary>
    public Vector3 camera01Space;
    public Vector3 aboutToTeleportToPos;
    /// <summary>
    /// Width in pixels of the band just outside each edge where wrapping happens. An object further
    /// out is left in place, and a value of 0 makes every band empty, so nothing wraps.
    /// </summary>
    public float teleportCheckBuffer;
    public bool createFakeWrapCopies;
    public GameObject fakeWrapCopyObject;
    /// <summary>
    /// Turns off left/right wrapping only; the top and bottom checks still run.
    /// </summary>
    public bool dontWrapOnX;

    public GameObject fakeWrapObjectTopImage;
    public GameObject fakeWrapObjectTopParticle01;
    public GameObject fakeWrapObjectTopParticle02;
    public GameObject fakeWrapLight01Top;
    public GameObject fakeWrapLight02Top;

    public GameObject fakeWrapObjectBottomImage;
    public GameObject fakeWrapObjectBottomParticle01;
    public GameObject fakeWrapObjectBottomParticle02;
    public GameObject fakeWrapLight01Bottom;
    public GameObject fakeWrapLight02Bottom;

    /// <summary>
    /// Updated only when fakeWrapObjectTopImage is assigned; otherwise it keeps its last value,
    /// which starts false. That gates the bottom image and light toggles as well.
    /// </summary>
    public bool inCam;

    void Start () {
        if(theCamera == null)
        {
            // Falls back to lookup by name when the Inspector leaves the references empty.
            theCamera = GameObject.Find("SPCamera1");
        }
       if(thePlayer == null)
        {
            thePlayer = GameObject.Find("SPPlayer1");
        }

        // Must run before the copies are made, because they are placed from camera01Space.
        TrackObjectInCamSpace();

        if(createFakeWrapCopies)
        {
            // Placed one screen height above the object's screen point. Example: on a 1920x1080
            // screen with the object at (500,300), the copy maps back from (500,1380). Depth is
            // the z gap between camera and object, so the copy stays in the object's plane.
            GameObject fakeWrapObject = Instantiate(fakeWrapCopyObject, theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x,camera01Space.y + Screen.height,Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))),Quaternion.identity) as GameObject;
            fakeWrapObject.transform.parent = transform;
            // ScreenWrapTeleport finds the copies by these exact names, so renaming one breaks the
            // lookups there.
            fakeWrapObject.gameObject.name = "FakeObjectNorth";
        }

        if (createFakeWrapCopies)
        {
            GameObject fakeWrapObject = Instantiate(fakeWrapCopyObject, theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x + Screen.width, camera01Space.y, Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))), Quaternion.identity) as GameObject;
            fakeWrapObject.transform.parent = transform;
            fakeWrapObject.gameObject.name = "FakeObjectEast";
        }

        if (createFakeWrapCopies)
        {
            GameObject fakeWrapObject = Instantiate(fakeWrapCopyObject, theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, camera01Space.y - Screen.height, Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))), Quaternion.identity) as GameObject;
            fakeWrapObject.transform.parent = transform;
            fakeWrapObject.gameObject.name = "FakeObjectSouth";
        }

        if (createFakeWrapCopies)
        {
            GameObject fakeWrapObject = Instantiate(fakeWrapCopyObject, theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x - Screen.width, camera01Space.y, Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z))), Quaternion.identity) as GameObject;
            fakeWrapObject.transform.parent = transform;
            fakeWrapObject.gameObject.name = "FakeObjectWest";
        }
    }
	void FixedUpdate () {

        if (fakeWrapObjectTopImage != null && inCam)
        {
            // While the object is on screen, these renderers are visible exactly when the camera
            // is frozen. Once the object is off screen they keep their last state.
            fakeWrapObjectTopImage.GetComponent<Renderer>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
            fakeWrapObjectTopParticle01.GetComponent<Renderer>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
            fakeWrapObjectTopParticle02.GetComponent<Renderer>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
        }

        if (fakeWrapObjectBottomImage != null && inCam)
        {
            fakeWrapObjectBottomImage.GetComponent<Renderer>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
            fakeWrapObjectBottomParticle01.GetComponent<Renderer>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
            fakeWrapObjectBottomParticle02.GetComponent<Renderer>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
        }

        if (fakeWrapLight01Top != null && inCam)
        {
            // Same rule for the lights; the second light of each pair is assumed set whenever the
            // first is.
            fakeWrapLight01Top.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
            fakeWrapLight02Top.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
        }

        if (fakeWrapLight01Bottom != null && inCam)
        {
            fakeWrapLight01Bottom.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
            fakeWrapLight02Bottom.GetComponent<Light>().enabled = thePlayer.GetComponent<PlayerMovement>().cameraFrozen;
        }

        // Tracking runs first, so the wrap checks use this step's screen position.
        TrackObjectInCamSpace();
        ScreenWrapTeleport();
	}

    void TrackObjectInCamSpace()
    {
        if (theCamera != null)
        {
            camera01Space = theCamera.GetComponent<Camera>().WorldToScreenPoint(transform.position);
        }

        if (fakeWrapObjectTopImage != null)
        {
            // The comparisons are strict, so a point exactly on an edge counts as out of the
            // camera.
            if (camera01Space.x > 0 && camera01Space.x < Screen.width && camera01Space.y < Screen.height && camera01Space.y > 0)
            {
                inCam = true;
            }
            else
            {
                inCam = false;
            }
        }
    }
    void ScreenWrapTeleport()
    {
        // Wrapping happens only while the camera is frozen; otherwise the object can leave the
        // screen freely.
        if (thePlayer.GetComponent<PlayerMovement>().cameraFrozen == true)
        {
            if (dontWrapOnX == false)
            { if (camera01Space.x < 0 && camera01Space.x > 0 - teleportCheckBuffer)
                {
                    // Left exit with x in (-buffer, 0), for example x = -10 with a buffer of 50 on
                    // a 1920-wide screen, moves the object to x = 1905 at the same y.
                    aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width - 15, camera01Space.y, Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z)));
                    transform.position = aboutToTeleportToPos;
                }
                if (camera01Space.x > Screen.width && camera01Space.x < Screen.width  + teleportCheckBuffer)
                {
                    aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(15, camera01Space.y, Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z)));
                    transform.position = aboutToTeleportToPos;
                }
            }

                    // The vertical checks reuse the screen coordinates read before any horizontal
                    // move this step, and each later assignment replaces the position.
                    if (camera01Space.y > Screen.height && camera01Space.y < Screen.height + teleportCheckBuffer)
            {
                aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, 15, Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z)));
                transform.position = aboutToTeleportToPos;
            }
            if (camera01Space.y < 0 && camera01Space.y > 0 - teleportCheckBuffer)
            {
                aboutToTeleportToPos = theCamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(camera01Space.x, Screen.height - 15, Mathf.Abs(theCamera.transform.position.z - gameObject.transform.position.z)));
                transform.position = aboutToTeleportToPos;
            }
            if (createFakeWrapCopies)
            {
                // Copies are re-enabled on every frozen step. They must exist, so this relies on
                // Start having created them.
                transform.Find("FakeObjectNorth").GetComponent<Renderer>().enabled = true;
                transform.Find("FakeObjectEast").GetComponent<Renderer>().enabled = true;
                transform.Find("FakeObjectSouth").GetComponent<Renderer>().enabled = true;
                transform.Find("FakeObjectWest").GetComponent<Renderer>().enabled = true;
            }
        }
        else if (createFakeWrapCopies)
        {
            // Hides the copies whenever the camera is not frozen.
            transform.Find("FakeObjectNorth").GetComponent<Renderer>().enabled = false;
            transform.Find("FakeObjectEast").GetComponent<Renderer>().enabled = false;
            transform.Find("FakeObjectSouth").GetComponent<Renderer>().enabled = false;
            transform.Find("FakeObjectWest").GetComponent<Renderer>().enabled = false;
        }
    }
}
