using UnityEngine;

/*
 * Singleton to broker custom input between
 * keyboard, Xbox and PS4.
 */

public class InputBroker : MonoBehaviour {

	public static InputBroker customInput;

	// Use this for initialization
	void Awake () {
		// The first instance survives scene loads and becomes customInput. Any later copy that a
		// new scene brings in destroys its whole GameObject, which leaves exactly one.
		if (customInput == null) {
			DontDestroyOnLoad(gameObject);
			customInput = this;
		} else if (customInput != this) {
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {

	}

	public void GetKeyDown() {

	}
}
