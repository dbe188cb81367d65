using UnityEngine;

/// <summary>
/// Shows the mouse position on this TextMesh every frame.
/// </summary>
public class CursorTracker : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<TextMesh> ().text = Input.mousePosition.ToString ();
	}
}
