/*
 * Holds inspector references to menu materials and objects, including delete-save materials and
 * not-selected variants; the shown class reads none of them.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

   public Material menuTexture1;
   public Material menuTexture2;
   public Material menuTexture3;
   public Material menuTexture4;
   public Material menuTextureDeleteSave;
   public Material menuTextureDeleteSaveSelected;

   public GameObject menuObjectDeleteSave;
   public GameObject menuObject1;
   public GameObject menuObject2;
   public GameObject menuObject3;
   public GameObject menuObject1NotSelected;
   public GameObject menuObject3NotSelected;

   public GameObject menuSelectionButton;

	// Use this for initialization
	void Start () {
	
	}
}
