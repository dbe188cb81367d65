/*
 * At start, the object is shrunk to a random fraction of its original scale and then grown back at
 * a random rate until it is its original size again.
 */
using UnityEngine;

public class SubtleGrowAtStart : MonoBehaviour {
	
	public float startX;
	public float startY;
	public float startZ;
	
	public float shrunkMinPercent;
	public float 	shrunkMaxPercent;
	public float shrunkPercent;
	
	public float growSpeedMin;
	public float growSpeedMax;
	public float growSpeed;
	
		// Use this for initialization
	void Start () {
		startX = transform.localScale.x;
		startY = transform.localScale.y;
		startZ = transform.localScale.z;
		
		shrunkPercent = Random.Range (shrunkMinPercent, shrunkMaxPercent);
		
		growSpeed = Random.Range (growSpeedMin, growSpeedMax);
		
		transform.localScale = new Vector3(startX * shrunkPercent,startY * shrunkPercent, startZ * shrunkPercent);
	}
	
	// Update is called once per frame
	void Update () {
		// The scale grows linearly, so a start of 0.6 at a speed of 0.2 per second reaches full
		// size in about two seconds and is then held at the stored original.
		if(shrunkPercent < 1){
			shrunkPercent += growSpeed * Time.deltaTime;
			
			transform.localScale = new Vector3(startX * shrunkPercent, startY * shrunkPercent, startZ * shrunkPercent);
		}else{
			transform.localScale = new Vector3(startX, startY, startZ);
		}
		
	}
}
