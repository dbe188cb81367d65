using UnityEngine;

public class RemoveParentOnStart : MonoBehaviour {
	
	/// <summary>
	/// Runs in Awake so the object is detached before any Start reads its transform.
	/// </summary>
	void Awake () {
		//Remove our parent and make us a free standing object.
		transform.parent = null;
	}
	
	// Use this for initialization
	void Start () {
		
	}
}
