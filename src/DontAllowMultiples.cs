/*
 * Holds arrays and a count for persistent objects and copies; Start does nothing.
 */
using UnityEngine;

public class DontAllowMultiples : MonoBehaviour {

	public GameObject[] thePersistentObjects;
	
	public GameObject[] copiesOfThisObj;
	public int copiesOfObjCount;
	
	void Start () {
	}
}
