using UnityEngine;

public class StopMusicAndSoundTrigger : MonoBehaviour
{

    //a trigger to stop musics and sounds at a specific point. You can also make them fade out.

    public AudioSource[] musicAndSoundToStop;
    /// <summary>
    /// Each name is looked up every physics step and must name an active object that has an
    /// AudioSource.
    /// </summary>
    public string[] sMusicAndSoundToFadeOut;

    public float fadeOutSpeed;

    public bool startFadeOut;
    public bool doneFadingOut;

    // Use this for initialization
    void Start()
    {

    }


    void FixedUpdate()
    {
        if ((!doneFadingOut)&&(startFadeOut))
        {
            bool allFaded = true;
            for (int i = 0; i < sMusicAndSoundToFadeOut.Length; i++)
            {
                if (GameObject.Find(sMusicAndSoundToFadeOut[i]).GetComponent<AudioSource>().volume > 0)
                {
                    GameObject.Find(sMusicAndSoundToFadeOut[i]).GetComponent<AudioSource>().volume -= fadeOutSpeed * Time.fixedDeltaTime;
                    allFaded = false;
                }
            }
            // Fading ends once every source has reached zero.
            doneFadingOut = allFaded;
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            for (int i = 0; i < musicAndSoundToStop.Length; i++)
            {
                musicAndSoundToStop[i].GetComponent<AudioSource>().Stop();
            }
            // The stop list is always applied. Fading starts only if at least one name is listed.
            if (sMusicAndSoundToFadeOut.Length > 0)
            {
                startFadeOut = true;
            }
        }

    }



}
