/*
 * When the player enters this trigger, calls PrintIt on the parent's TestTrigger, whose body is
 * empty.
 */
using UnityEngine;

public class TestTrigger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (transform.parent!=null)
            {
                transform.parent.GetComponent<TestTrigger>().PrintIt();
            }
        }
    }

    public void PrintIt()
    {
    }
}
