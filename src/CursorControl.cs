using UnityEngine;

public class CursorControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps the cursor visible in the editor; hidden in standalone builds.
		if(Application.isEditor){
			Cursor.visible = true;	
		} else{
			Cursor.visible = false;
		}
	}
}
