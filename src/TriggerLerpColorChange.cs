using UnityEngine;

/// <summary>
/// On the player's first entry, tells each listed LerpColorChange to begin its first colour change,
/// or its second if the first is marked done. The triggered flag then blocks later entries.
/// </summary>
public class TriggerLerpColorChange : MonoBehaviour {

	public GameObject[] objectsToTrigger;

	public bool triggered;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
		if(triggered == false){
			if(other.gameObject.tag == "Player"){
				for(int i = 0; i < objectsToTrigger.Length; i++){

					if(objectsToTrigger[i].GetComponent<LerpColorChange>().doneWithColorChange01 == false){
						objectsToTrigger[i].GetComponent<LerpColorChange>().startColorChange = true;
					} else {
						objectsToTrigger[i].GetComponent<LerpColorChange>().startColorChange02 = true;
					}
				}
				triggered = true;
			}
		}
	}
}
