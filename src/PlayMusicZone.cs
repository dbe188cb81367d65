/*
 * While a Player-tagged collider stays inside, raises the music volume toward volumeTarget by
 * volumeChangeSpeed per second.
 */
using UnityEngine;

public class PlayMusicZone : MonoBehaviour
{

    public GameObject theMusic;

    public float volumeTarget;

    public float volumeChangeSpeed;

    // Use this for initialization
    void Start()

    {



    }
    void OnTriggerStay(Collider other)

    {

        if (other.gameObject.tag == "Player")

        {

            if (theMusic.GetComponent<AudioSource>().volume < volumeTarget)

            {

                theMusic.GetComponent<AudioSource>().volume += volumeChangeSpeed * Time.deltaTime;

            }

            else

            {

                // At or above the target, the volume is set to the target directly, so a lower
                // target drops the volume at once.
                theMusic.GetComponent<AudioSource>().volume = volumeTarget;

            }

        }

    }

}
