/*
 * Steps the renderer through nextMaterialToChangeTo, waiting timeUntilNextMaterialChange[i]
 * seconds before applying entry i; the two arrays share the index, and the waits are counted down
 * in place.
 */
using UnityEngine;

public class ChangeMaterialAfterTime : MonoBehaviour {

	public Material[] nextMaterialToChangeTo;
	public float[] timeUntilNextMaterialChange;
	public float theTimer;
	public int i;
	public bool doneWithMaterialChanges;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if (!doneWithMaterialChanges) {
			if (timeUntilNextMaterialChange [i] > 0) {
				timeUntilNextMaterialChange [i] -= Time.fixedDeltaTime;
			} else {
				GetComponent<Renderer>().material = nextMaterialToChangeTo [i];
				if (i < nextMaterialToChangeTo.Length - 1) {
					i += 1;
				} else {
					// After the last material is applied, this flag stops all further counting.
					doneWithMaterialChanges = true;
				}
			}
		}
	}
}
