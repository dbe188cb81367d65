/*
 * While the player stays inside this trigger, lowers theMusic's volume by volumeChangeSpeed per
 * second and clamps it at zero; nothing here raises the volume again.
 */
using UnityEngine;

public class StopMusicZone : MonoBehaviour
{
    public GameObject theMusic;
    public float volumeChangeSpeed;


    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            if (theMusic.GetComponent<AudioSource>().volume > 0)
            {
                theMusic.GetComponent<AudioSource>().volume -= volumeChangeSpeed * Time.deltaTime;
            }
            else
            {
                theMusic.GetComponent<AudioSource>().volume = 0;
            }

        }
    }
}
