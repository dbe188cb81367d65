/*
 * Sets tiled texture offsets from an object's world position and scale, for ground tiles and for
 * the wall, top and bottom cap strips that go with them. A ground object computes its offsets in
 * DoGroundVisualsOffset, applies them to its GroundVisuals child, and stores the cap values in
 * yOffsetForWallCaps and xOffsetForTopCaps. Cap objects are only flagged by the
 * Do*CapVisualsOffset calls. Then, in Update, they copy those values from the TextureAutoOffset on
 * the parent of theGroundTileVisuals. TextureAutoTile makes all these calls after it has scaled
 * the texture, so offsets land on an already scaled material. Each instance removes itself once
 * its pending work is done.
 */
using UnityEngine;

public class TextureAutoOffset : MonoBehaviour {

    /// <summary>
    /// Ground-tile offsets in UV units, written only by DoGroundVisualsOffset; cap instances use
    /// their own yOffset as the y of the offset they set.
    /// </summary>
    private float xOffset;
    private float yOffset;
    /// <summary>
    /// Cap offsets written on the ground object, divided by 10 instead of the ground's 20, and read
    /// by cap instances through the parent of theGroundTileVisuals.
    /// </summary>
    public float yOffsetForWallCaps;
    public float xOffsetForTopCaps;

    public bool hasANormalMap;
    public bool offsetForPreMove;

    public bool offsetTexture;
    public bool thingy;


    public bool wallCap;
    public bool leftWallCap;
    public bool rightWallCap;
    public bool topCap;
    public bool bottomCap;

    public GameObject theGroundTileVisuals;

    /// <summary>
    /// Pending-work flags set by the matching Do*CapVisualsOffset call; Update retries each frame
    /// until the offset is applied, then clears the flag.
    /// </summary>
    public bool keepGettingAndSettingOffset;
    public bool topKeepGettingAndSettingOffset;
    public bool bottomKeepGettingAndSettingOffset;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

        // For wall caps the ground's vertical value becomes the cap's horizontal texture offset;
        // it is applied unless the cap's x already equals that value and the ground has not yet
        // set offsetTexture.
        if(keepGettingAndSettingOffset)
        {
            if(leftWallCap)
            {
                if (GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x != theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().yOffsetForWallCaps || theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().offsetTexture)
                {
                    GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().yOffsetForWallCaps,yOffset));
                    // Each application mirrors the cap by negating its x scale; because the flag
                    // is cleared right after, this flips once per DoWallCapVisualsOffset call.
                    transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    keepGettingAndSettingOffset = false;
                }
            }
            else if(rightWallCap)
            {
                // Right caps use the same value shifted by half a texture width, so a ground value
                // of -0.4 gives an x offset of 0.1.
                if (GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x != theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().yOffsetForWallCaps + 0.5f || theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().offsetTexture)
                {
                    GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().yOffsetForWallCaps + 0.5f, yOffset));
                    transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                    keepGettingAndSettingOffset = false;
                }
            }
            else if(GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x != theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().yOffsetForWallCaps || theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().offsetTexture)
            {
                // Wall caps with neither side flag are handled like left caps, with a console
                // message.
                print("Did not assign a wall cap as left or right, but still offset the wall cap texture");

                GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().yOffsetForWallCaps, yOffset));
              
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                keepGettingAndSettingOffset = false;
            }
        }

        // Top and bottom caps both take xOffsetForTopCaps as x and this instance's yOffset as y,
        // without mirroring.
        if(topKeepGettingAndSettingOffset)
        {
            if (GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x != theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().xOffsetForTopCaps || theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().offsetTexture)
            {

                GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().xOffsetForTopCaps, yOffset));
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);

                topKeepGettingAndSettingOffset = false;
            }
        }

        if(bottomKeepGettingAndSettingOffset)
        {
            if (GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x != theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().xOffsetForTopCaps || theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().offsetTexture)
            {

                GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(theGroundTileVisuals.transform.parent.gameObject.GetComponent<TextureAutoOffset>().xOffsetForTopCaps, yOffset));
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);

                bottomKeepGettingAndSettingOffset = false;
            }
        }

        // On an object with GroundEdgeControl, removal waits until the GroundVisuals child's
        // TextureAutoTile is gone. That component sets the texture scale and calls
        // DoGroundVisualsOffset. Objects without GroundEdgeControl are removed at once.
        if(offsetTexture && !keepGettingAndSettingOffset && !bottomKeepGettingAndSettingOffset && !topKeepGettingAndSettingOffset)
        {
            if(GetComponent<GroundEdgeControl>() != null)
            {
                if(transform.gameObject.transform.Find("GroundVisuals").gameObject.GetComponent<TextureAutoTile>() == null)
                {
                    Destroy(this);
                }
            }
            else
            {
                Destroy(this);
            }
        }
	}

    /// <summary>
    /// Only objects tagged Ground are handled. Example: x 4 with scale x 6 gives xOffset (-4-3)/20
    /// = -0.35 and xOffsetForTopCaps (4-3)/10 = 0.1. y 2 with scale y 4 gives yOffset -0.2 and
    /// yOffsetForWallCaps -0.4. The top-cap x uses the position without negating it.
    /// </summary>
    public void DoGroundVisualsOffset()
    {
        if(gameObject.tag == "Ground")
        {
            float xScale = transform.localScale.x / 2;
            float yScale = transform.localScale.y / 2;

            // With a LerpMove, the offsets come from its stopPos, or from its startPos when
            // offsetForPreMove is set, rather than from the current position.
            if (GetComponent<LerpMove>() != null)
            {
                if (!offsetForPreMove)
                {
                    xOffset = ((GetComponent<LerpMove>().stopPos.x * -1) - xScale) / 20;
                    xOffsetForTopCaps = (GetComponent<LerpMove>().stopPos.x - xScale) / 10;
                }
                else
                {
                    xOffset = ((GetComponent<LerpMove>().startPos.x * -1) - xScale) / 20;
                    xOffsetForTopCaps = (GetComponent<LerpMove>().startPos.x - xScale) / 10;
                }
            }
            else
            {
                xOffset = ((transform.position.x * -1) - xScale) / 20;
            }

            if(GetComponent<LerpMove>() != null)
            {
                if (!offsetForPreMove)
                {
                    yOffset = ((GetComponent<LerpMove>().stopPos.y * -1) - yScale) / 20;
                    yOffsetForWallCaps = ((GetComponent<LerpMove>().stopPos.y * -1) - yScale) / 10;
                }
                else
                {
                    yOffset = ((GetComponent<LerpMove>().startPos.y * -1) - yScale) / 20;
                    yOffsetForWallCaps = ((GetComponent<LerpMove>().startPos.y * -1) - yScale) / 10;
                }
            }
            else
            {
                yOffset = ((transform.position.y * -1) - yScale) / 20;
                yOffsetForWallCaps = ((transform.position.y * -1) - yScale) / 10;
                // The top-cap x value for objects without LerpMove is set here, because the x
                // branch above sets it only for LerpMove objects.
                xOffsetForTopCaps = (transform.position.x - xScale) / 10;
            }

   


            // Only the GroundVisuals child's material gets the offset; offsetTexture then marks
            // the ground as done, both for its own removal and for the caps' checks.
            transform.Find("GroundVisuals").GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(xOffset,yOffset));

            offsetTexture = true;
        }
    }

    /// <summary>
    /// Only marks the work as pending, and only when the cap flag is set and theGroundTileVisuals
    /// is assigned; Update applies the offset later.
    /// </summary>
    public void DoWallCapVisualsOffset()
    {
        if(wallCap && theGroundTileVisuals != null)
        {
            keepGettingAndSettingOffset = true;
            offsetTexture = true;
        }
    }

    public void DoTopCapVisualsOffset()
    {

        if (topCap && theGroundTileVisuals != null)
        {
            topKeepGettingAndSettingOffset = true;
            offsetTexture = true;
        }
    }
    public void DoBottomCapVisualsOffset()
    {
        if (bottomCap && theGroundTileVisuals != null)
        {
            bottomKeepGettingAndSettingOffset = true;
            offsetTexture = true;
        }
    }
}
