using UnityEngine;

public class ColorSeparationTransition : MonoBehaviour {

    public float colorSeparationSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Aberration grows without bound for as long as this component is enabled.
        gameObject.GetComponent<Vignetting>().chromaticAberration += colorSeparationSpeed * Time.deltaTime;
	}
}
