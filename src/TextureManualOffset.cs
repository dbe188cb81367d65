/*
 * Applies a fixed, inspector-set texture offset once, after the TextureAutoTile on the same object
 * reports that it has scaled the texture.
 */
using UnityEngine;

public class TextureManualOffset : MonoBehaviour {

    public float xOffset;
    public float yOffset;
    
    public bool offsetTexture;

    // Use this for initialization
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        // offsetTexture stops this from repeating after the first application.
        if (!offsetTexture && GetComponent<TextureAutoTile>().scaledTexture)
        {
            GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(xOffset, yOffset));
            
            offsetTexture = true;
        }

        
    }
}
