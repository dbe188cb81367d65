using UnityEngine;
using System.Collections;

public class ApplyScreenshotAsTexture : MonoBehaviour
{

    public GameObject cameraToTakeTextureFrom;
    public Texture snapshot;
    private Texture2D lastCapture;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Starts a new capture every frame. The assignment below uses the last capture that has
        // finished, so it is null until the first one completes.
        StartCoroutine(TakeSnapshot(cameraToTakeTextureFrom.GetComponent<Camera>().pixelWidth, cameraToTakeTextureFrom.GetComponent<Camera>().pixelHeight));

        GetComponent<Renderer>().material.mainTexture = snapshot;
    }

    public IEnumerator TakeSnapshot(int width, int height)
    {
        // We should only read the screen buffer after rendering is complete
        yield return new WaitForEndOfFrame();

        // Create a texture the size of the screen, RGB24 format
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, true);

        // Read screen contents into the texture
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        texture.Apply();

        if (lastCapture != null)
        {
            Destroy(lastCapture);
        }
        lastCapture = texture;
        snapshot = texture;
    }
}
