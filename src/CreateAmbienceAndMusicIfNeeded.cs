/*
 * Spawns each ambience and music prefab that has no GameObject of the same name in the scene, sets
 * its AudioSource volume from the matching array entry, and then destroys its own GameObject. Both
 * lists are handled in the first Update in which they are non-empty, so the object removes itself
 * only when both arrays hold at least one entry.
 */
using UnityEngine;

public class CreateAmbienceAndMusicIfNeeded : MonoBehaviour {

	public GameObject[] theAmbience;
	public float[] theAmbienceVolumes;
	public GameObject[] theMusic;
	public float[] theMusicVolumes;

	public bool doneCreatingAmbience;
	public bool doneCreatingMusic;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		//create ambience
		if(theAmbience.Length > 0 && doneCreatingAmbience == false){
			for(int i = 0; i < theAmbience.Length; i++){
				if(GameObject.Find(theAmbience[i].name) == null){
					GameObject go = Instantiate(theAmbience[i], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
					go.name = theAmbience[i].name;
					// A non-empty volume array must be at least as long as its prefab array,
					// because it is read with the same index.
					if(theAmbienceVolumes.Length > 0){
						go.GetComponent<AudioSource>().volume = theAmbienceVolumes[i];
					}
				}
				// The flag is set on the last index inside the loop, so the whole list is handled
				// in one frame.
				if(i == theAmbience.Length - 1){
					doneCreatingAmbience = true;
				}
			}
		}

		//create music
		if(theMusic.Length > 0 && doneCreatingMusic == false){
			for(int i = 0; i < theMusic.Length; i++){
				if(GameObject.Find(theMusic[i].name) == null){
					GameObject go = Instantiate(theMusic[i], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
					go.name = theMusic[i].name;
					if(go.gameObject.name == "FSF_Spring_Delay01"){
						go.gameObject.name = "FSF_Spring";
					}
					if(theMusicVolumes.Length > 0){
						go.GetComponent<AudioSource>().volume = theMusicVolumes[i];
					}
				}
				if(i == theMusic.Length - 1){
					doneCreatingMusic = true;
				}
			}
		}

		//destroy the parent object if done with music and ambience creation
		if(doneCreatingMusic == true && doneCreatingAmbience == true){
			Destroy(gameObject);
		}
	}
}
