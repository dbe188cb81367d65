using UnityEngine;

/// <summary>
/// Split-screen camera teleport. OnCamDetector counts the camera views that overlap it and tags it
/// TeleportCameraSplitScreen while one does; a player entering it then, after delay, moves the
/// camera the player is in to the child TeleportPos (keeping the camera's z). It fires once until
/// PlayerDeathControl re-arms it on respawn.
/// </summary>
public class TeleportCamera : MonoBehaviour
{
    public int numOnCamDetectorsCurrentlyColliding;
    public bool uniqueID01Colliding;
    public bool uniqueID02Colliding;
    public float delay;
    public float delaySaved;
    public bool delayStarted;
    public bool teleported;

    private GameObject thePlayer;

    void Start()
    {
        thePlayer = GameObject.Find("SPPlayer1");
        delaySaved = delay;
    }

    void FixedUpdate()
    {
        if (delayStarted && !teleported)
        {
            if (delay > 0)
            {
                delay -= Time.fixedDeltaTime;
            }
            else
            {
                DoTeleport();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && gameObject.tag == "TeleportCameraSplitScreen")
        {
            delayStarted = true;
        }
    }

    void DoTeleport()
    {
        GameObject theCamera = thePlayer.GetComponent<SinglePlayerWrap>().theCamera;
        Vector3 to = transform.Find("TeleportPos").position;
        theCamera.transform.position = new Vector3(to.x, to.y, theCamera.transform.position.z);
        teleported = true;
    }
}
