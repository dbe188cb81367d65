using UnityEngine;

/// <summary>
/// Sets the scene's global ambient light colour when the player enters the trigger, if
/// changeAmbientLight is enabled.
/// </summary>
public class TriggerChangeRenderSettings : MonoBehaviour {

	public bool changeAmbientLight;

	public Color valueToChangeAmbientLightTo;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other) { 
		if(other.gameObject.tag == "Player"){

			if(changeAmbientLight == true) {
				RenderSettings.ambientLight = valueToChangeAmbientLightTo;
			}
		}
	}
}
