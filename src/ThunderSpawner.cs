/*
 * Spawns a randomly chosen thunder prefab at this position after each random interval, and
 * separately spawns one intro thunder after a fixed delay.
 */
using UnityEngine;

public class ThunderSpawner : MonoBehaviour {

    public float minThunderTimer;
    public float maxThunderTimer;
    public float thunderTimer;

    public GameObject[] thunderChoices;

    public GameObject introThunder;

    public float introThunderDelay;

    public bool playedIntroThunder;

	// Use this for initialization
	void Start () {
        // The float overload of Random.Range picks each interval between the min and max seconds.
        thunderTimer = Random.Range(minThunderTimer, maxThunderTimer);
	}
	
	// Update is called once per frame
	void Update () {
        if(thunderTimer > 0)
        {
            thunderTimer -= Time.deltaTime;
        }
        else
        {
            // The int overload of Random.Range excludes its max, so any index from 0 to Length - 1
            // can be picked.
            Instantiate(thunderChoices[Random.Range(0,thunderChoices.Length)], transform.position, Quaternion.identity);
            thunderTimer = Random.Range(minThunderTimer, maxThunderTimer);

        }

    }

    void FixedUpdate()
    {
        // The intro delay counts down in fixed steps, and playedIntroThunder limits the intro to a
        // single spawn.
        if(introThunderDelay > 0)
        {
            introThunderDelay -= Time.fixedDeltaTime;
        }
        else
        {
            if(!playedIntroThunder)
            {
                Instantiate(introThunder, transform.position, Quaternion.identity);
                playedIntroThunder = true;
            }
        }
    }
}
