/*
 * Gives the object a random uniform scale and a random move time when it starts.
 */
using UnityEngine;

public class BirdBehavior : MonoBehaviour {

public float scaleMin;
public float scaleMax;
public Vector3 startPos;
public Vector3 targetPos;
public float moveTimeMin, moveTimeMax, moveTime, timePassed, timeRatio;
public Vector3 posInCameraSpace;

// Use this for initialization
void Start () 
{
	// One random value is used for all three axes, so the proportions are kept.
	float randomScale = Random.Range(scaleMin, scaleMax);
	
	transform.localScale = new Vector3(randomScale, randomScale, randomScale);
	
	moveTime = Random.Range(moveTimeMin, moveTimeMax);
}

// Update is called once per frame
void Update () 
{
}
}
