/*
 * Fades a scenery object between opaque and partly transparent as the player moves between
 * foreground and background, reading that state from the player's SinglePlayerWrap. Start picks an
 * opaque-capable shader for GroundVisuals objects when wrapping is on, and the plain transparent
 * shader otherwise. Each frame, Update fades the object out if it sits at a lower z than a player
 * who is not in the foreground, and fades it back in while the player is in the foreground. Once
 * alpha reaches 1, the fade-in restores the shader Start would have picked.
 */
using UnityEngine;

public class ForegroundTextureAlphaControl : MonoBehaviour
{

    public GameObject thePlayer;
    public float fadeSpeed;
    public Shader diffuse;
    public Shader diffuseTransparent;
    public Shader diffuseTransparentPlusOne;
    public Shader diffuseTransparentPlusTwo;

    /// <summary>
    /// When true, fadeOutForeground does nothing, but fading back in still runs.
    /// </summary>
    [HideInInspector]
    public bool dontFade;


    /// <summary>
    /// This flag is checked before useDiffuseTransparentPlusTwo, so the PlusOne shader wins if both
    /// are set.
    /// </summary>
    public bool useDiffuseTransparentPlusOne;
    public bool useDiffuseTransparentPlusTwo;


    // Use this for initialization
    void Start()
    {
        // Start replaces the inspector value only when an object named SPPlayer1 exists; with no
        // player at all, the shader is left alone and Update does nothing.
        if (GameObject.Find("SPPlayer1")!=null)
        {
            thePlayer = GameObject.Find("SPPlayer1");
        }

        diffuse = Shader.Find("Diffuse");
        diffuseTransparent = Shader.Find("Transparent/Diffuse");
        diffuseTransparentPlusOne = Shader.Find("Transparent/DiffuseTransparentPlusOne");
        diffuseTransparentPlusTwo = Shader.Find("Transparent/DiffuseTransparentPlusTwo");


        if (thePlayer != null)
        {
            if (gameObject.tag == "GroundVisuals")
            {
                if (thePlayer.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap)
                {
                    if (useDiffuseTransparentPlusOne)
                    {
                        GetComponent<Renderer>().material.shader = diffuseTransparentPlusOne;
                    }
                    else if (useDiffuseTransparentPlusTwo)
                    {
                        GetComponent<Renderer>().material.shader = diffuseTransparentPlusTwo;
                    }
                    else
                    {
                        GetComponent<Renderer>().material.shader = diffuse;
                    }
                }
                else
                {
                    GetComponent<Renderer>().material.shader = diffuseTransparent;
                }
            }
            else
            {
                GetComponent<Renderer>().material.shader = diffuseTransparent;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Fading runs only while both transparentForeground and backgroundForegroundWrap are set;
        // otherwise alpha stays wherever it last was.
        if ((thePlayer != null) && (thePlayer!=null) && (thePlayer.GetComponent<SinglePlayerWrap>().transparentForeground) && (thePlayer.GetComponent<SinglePlayerWrap>().backgroundForegroundWrap))
        {
            if (!thePlayer.GetComponent<SinglePlayerWrap>().inForeground)
            {
                if (transform.parent == null)
                {
                    // An unparented object needs a margin of one unit; with the player at z 5, an
                    // object at z 3.9 fades and one at 4.5 does not.
                    if (transform.position.z<thePlayer.transform.position.z-1)
                    {
                        fadeOutForeground();
                    }
                }
                else if (transform.parent.gameObject.tag == "Ground")
                {
                    // A child of a Ground object uses its parent's z with no margin, and a child
                    // of any other parent never fades out.
                    if (transform.parent.transform.position.z < thePlayer.transform.position.z)
                    {
                        fadeOutForeground();
                    }
                }
            }
            else
            {
                fadeInForeground();
            }
        }
    }


    void fadeOutForeground()
    {
        if ((thePlayer != null)&&(!dontFade))
        {
            if (gameObject.tag == "GroundVisuals")
            {
                GetComponent<Renderer>().material.shader = diffuseTransparent;
            }
            else
            {
                GetComponent<Renderer>().material.shader = diffuseTransparent;
            }

            // Alpha drops by fadeSpeed per second until it is at or below foregroundAlpha, and the
            // last step can go past that value; fadeSpeed 2 at 60 fps lowers alpha by about 0.033
            // per frame.
            if (GetComponent<Renderer>().material.color.a > thePlayer.GetComponent<SinglePlayerWrap>().foregroundAlpha)
            {
                GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, GetComponent<Renderer>().material.color.a - Time.deltaTime * fadeSpeed);
            }
        }
    }

    void fadeInForeground()
    {
        // Alpha rises at the same rate, and the shader is swapped back only once alpha is at least
        // 1, so the transparent shader stays for the whole fade.
        if (GetComponent<Renderer>().material.color.a < 1f)
        {
            GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, GetComponent<Renderer>().material.color.a + Time.deltaTime * fadeSpeed);
        }
        else
        {
            if (gameObject.tag == "GroundVisuals")
            {
                if (useDiffuseTransparentPlusOne)
                {
                    GetComponent<Renderer>().material.shader = diffuseTransparentPlusOne;
                }
                else if (useDiffuseTransparentPlusTwo)
                {
                    GetComponent<Renderer>().material.shader = diffuseTransparentPlusTwo;
                }
                else
                {
                    GetComponent<Renderer>().material.shader = diffuse;
                }
            }
            else
            {
                GetComponent<Renderer>().material.shader = diffuseTransparent;
            }
        }
    }
}
