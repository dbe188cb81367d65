/*
 * At start, fits the menu camera to the screen's aspect ratio. At 1.61 or below (16:10 is 1.6) it
 * widens the field of view, moves the camera and petals, and stretches the CRT border. At 1.7 or
 * above (16:9 is about 1.78) it keeps 15.
 */
using UnityEngine;

public class MainMenuScaler : MonoBehaviour {

	public Transform petalParticles;

	private Transform crtBorder;

	float defaulFOV = 15f;

	// Use this for initialization
	void Start () {
	
		 if (GetComponent<Camera> ().aspect <= 1.61) {

			GetComponent<Camera> ().fieldOfView = 16.7f;
			GetComponent<Transform> ().position = new Vector3 (10000, 10002.81f, -20);
			petalParticles.localPosition = new Vector3 (-235801, -234233, -1202.703f);

			crtBorder = GameObject.Find ("Border_CRT").GetComponent<Transform>();
			if (crtBorder) {
				crtBorder.localScale = new Vector3 (3, 3.25f, 1f);
			}
		} else if (GetComponent<Camera> ().aspect >= 1.7) {
			GetComponent<Camera> ().fieldOfView = defaulFOV;
		}
	}
	

	// Update is called once per frame
	void Update () {
	
	}
}
