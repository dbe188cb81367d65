using UnityEngine;

/// <summary>
/// Sits on a moving platform. It follows whether the camera's OnCamDetector overlaps the platform
/// (inCam) and whether, with the screen locked, the platform sticks out past the screen edge. When
/// the player wraps while standing on it, WrapWithPlayer carries the platform across too.
/// </summary>
public class MovingPlatformBreakWrap : MonoBehaviour
{
    public bool inCam;
    public bool partOffScreenWhileLocked;

    private GameObject thePlayer;
    private Collider theOnCamDetector;
    private Vector3 offsetFromPlayer;

    void Start()
    {
        thePlayer = GameObject.Find("SPPlayer1");
    }

    void FixedUpdate()
    {
        partOffScreenWhileLocked = false;
        if (inCam && thePlayer != null && theOnCamDetector != null && thePlayer.GetComponent<PlayerMovement>().cameraFrozen)
        {
            Bounds cam = theOnCamDetector.bounds;
            Bounds platform = GetComponent<Collider>().bounds;
            partOffScreenWhileLocked = !(cam.Contains(platform.min) && cam.Contains(platform.max));
        }
    }

    void LateUpdate()
    {
        // The offset is kept while the player stands here, so the wrap can put the platform back
        // under the player's new position.
        if (thePlayer != null && thePlayer.GetComponent<PlayerPhysics>().movingPlatform == gameObject)
        {
            offsetFromPlayer = transform.position - thePlayer.transform.position;
        }
    }

    public void WrapWithPlayer()
    {
        Vector3 target = thePlayer.transform.position + offsetFromPlayer;
        transform.position = target;
        if (GetComponent<Rigidbody>() != null)
        {
            GetComponent<Rigidbody>().MovePosition(target);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "OnCamDetector")
        {
            inCam = true;
            theOnCamDetector = other;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "OnCamDetector")
        {
            inCam = false;
        }
    }
}
