using UnityEngine;

/// <summary>
/// Holds no behaviour; Start is empty.
/// </summary>
public class RandomAnimationTimeOffset : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
