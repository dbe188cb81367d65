using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behaviour; the methods are empty.
/// </summary>
public class ClampTextureOneAxis : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	void Update () {
	}
}
