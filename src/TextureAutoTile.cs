/*
 * Sets a renderer's texture tiling from the object's world scale once, then hands off to
 * TextureAutoOffset and removes itself. The first Update does the scaling. Then, chosen by the
 * GameObject's name, it asks the parent's TextureAutoOffset to offset ground visuals or flags cap
 * work on its own TextureAutoOffset. Finally it rounds fall cap tiling and destroys this
 * component. Animated objects skip Update and are tiled only through AnimatedAutoTile.
 */
using UnityEngine;

public class TextureAutoTile : MonoBehaviour {

    public bool hasANormalMap;
    public bool grassProp;
    public bool scaledTexture;
    public bool animated;

    public bool fallWallCap;
    public bool fallGroundTopper;

    /// <summary>
    /// Texture repeats per world unit; with the default 0.667, a 6-unit-wide object tiles 6 × 0.667
    /// = 4.002 times.
    /// </summary>
    public float xScaleToTiles = 0.667f;
    public float yScaleToTiles = 0.667f;

    // Use this for initialization
    void Start()
    {
        // Ground pieces under a GroundEdgeControl that is not a fall tile, and the named topper,
        // cap and transition visuals, are marked as having a normal map.
        if (transform.parent != null && transform.parent.gameObject.GetComponent<GroundEdgeControl>() != null)
        {
            
            if (!transform.parent.gameObject.GetComponent<GroundEdgeControl>().fall)
            {
                hasANormalMap = true;
            }
        }

        if(gameObject.name == "GroundTopperVisuals" ||
           gameObject.name == "WallCapVisuals" || 
           gameObject.name == "WallGroundTransitionVisuals" ||
           gameObject.name == "WinterGroundTopperVisuals" ||
           gameObject.name == "WinterWallCapVisuals" ||
           gameObject.name == "WinterGroundBottomVisuals")
        {
            hasANormalMap = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!animated)
        {
            if (!animated)
            {
                if (!scaledTexture)
                {
                    // Grass props scale only x by the factor, and their y tiling equals the world
                    // height, so a lossy scale of (6, 3) gives (4.002, 3).
                    if (grassProp)
                    {
                        GetComponent<Renderer>().material.mainTextureScale = new Vector2(transform.lossyScale.x * xScaleToTiles, (transform.lossyScale.y));
                    }
                    else
                    {
                        GetComponent<Renderer>().material.mainTextureScale = new Vector2(transform.lossyScale.x * xScaleToTiles, transform.lossyScale.y * yScaleToTiles);
                    }
                    // TextureManualOffset on the same object waits for this flag before applying
                    // its offset.
                    scaledTexture = true;
                }
            }

            // Also true on the first frame when scaledTexture was already set in the inspector;
            // scaling is then skipped but the hand-off still runs.
            if (scaledTexture)
            {
                if(gameObject.name == "GroundVisuals")
                {
                    // GroundVisuals is a child of the ground object, so the ground's offsets are
                    // computed on the parent.
                    transform.parent.gameObject.GetComponent<TextureAutoOffset>().DoGroundVisualsOffset();
                }

                if (gameObject.name == "WallCapVisuals" || gameObject.name == "WinterWallCapVisuals")
                {
                    if(GetComponent<TextureAutoOffset>() != null)
                        GetComponent<TextureAutoOffset>().DoWallCapVisualsOffset();
                }

                if (gameObject.name == "GroundTopperVisuals" || gameObject.name == "WinterGroundTopperVisuals")
                {
                    if(GetComponent<TextureAutoOffset>() != null)
                        GetComponent<TextureAutoOffset>().DoTopCapVisualsOffset();
                }

                if (gameObject.name == "WallGroundTransitionVisuals" || gameObject.name == "WinterGroundBottomVisuals")
                {
                    GetComponent<TextureAutoOffset>().DoBottomCapVisualsOffset();
                }

                // Fall caps get a whole number of horizontal repeats: 4.002 rounds to 4, and
                // anything up to 1 becomes exactly 1.
                if (fallWallCap)
                {
                    if (GetComponent<Renderer>().material.mainTextureScale.x > 1)
                    {
                        GetComponent<Renderer>().material.mainTextureScale = new Vector2(
                            Mathf.Round(GetComponent<Renderer>().material.GetTextureScale("_MainTex").x),
                            GetComponent<Renderer>().material.GetTextureScale("_MainTex").y);
                        
                    }
                    else
                    {
                        GetComponent<Renderer>().material.mainTextureScale = new Vector2(
                            1,
                            GetComponent<Renderer>().material.GetTextureScale("_MainTex").y);
                    }
                }

                if(fallGroundTopper)
                {
                    if (GetComponent<Renderer>().material.mainTextureScale.x > 1)
                    {
                        GetComponent<Renderer>().material.mainTextureScale = new Vector2(
                            Mathf.Round(GetComponent<Renderer>().material.GetTextureScale("_MainTex").x),
                            GetComponent<Renderer>().material.GetTextureScale("_MainTex").y);

                    }
                    else
                    {
                        GetComponent<Renderer>().material.mainTextureScale = new Vector2(
                            1,
                            GetComponent<Renderer>().material.GetTextureScale("_MainTex").y);
                    }
                }

                // Reached on the first unanimated frame, so the whole pass happens once per
                // object.
                Destroy(this);
            }

            
        }
        
    }

    /// <summary>
    /// Re-tiles animated objects on request, using the z scale for the vertical repeat instead of
    /// y.
    /// </summary>
    public void AnimatedAutoTile()
    {
        
            GetComponent<Renderer>().material.mainTextureScale = new Vector2(transform.lossyScale.x * xScaleToTiles, transform.lossyScale.z * yScaleToTiles);
        
    }
}
