using UnityEngine;

/// <summary>
/// Component with no behaviour yet; adding it changes nothing.
/// </summary>
public class MPReduxWrap : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		
	}
	
	void FixedUpdate () 
	{
	}
}
