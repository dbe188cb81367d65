/*
 * Detaches every child in Awake, walking indices downward because each detach shrinks the child
 * list.
 */
using UnityEngine;

public class RemoveChildrenOnStart : MonoBehaviour {
	
	void Awake () {
		for (int i = transform.childCount - 1; i >= 0; i--) {
			if(transform.GetChild(i) != null){
				transform.GetChild(i).parent = null;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
}
