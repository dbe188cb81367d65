using UnityEngine;

public class ClampTexture : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Needs a main texture. The wrap mode is set on the texture itself, so every material that
        // uses it is affected.
        GetComponent<Renderer>().material.mainTexture.wrapMode = TextureWrapMode.Clamp;
    }
}
