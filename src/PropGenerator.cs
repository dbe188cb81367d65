using UnityEngine;

public class PropGenerator : MonoBehaviour {
	public string theObjectGroupName; //The name of the Game Object Group to move the enemy to.
	public GameObject[] propsToChooseFrom; //The items this object can choose between.
	public float theScaleMin; //How small the prop can be.
	public float theScaleMax; //How big the prop can be.
	public float theScale; //What scale the prop is.
	public float theScaleRatio; //If the scale is positive, the prop is directed right.  Negative will direct it left.  X multiplies, Y divides.  0 for this does nothing.
	public bool useScaleMultiplier; //Use the Scale Multiplier.  This allows us to make adjustments to props without affecting the ratio.
	public bool locationIsBaseOfProp;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Builds one random prop under the named group, creating that group at this object's position
	/// if none exists.
	/// </summary>
	public void GenerateProps () {
		//Make a new Game Object Group with our group name if it doesn't exist.
		if(GameObject.Find(theObjectGroupName) == null)
		{
			//Create the new empty game object
			GameObject theObjectGroup = new GameObject();
			//Name the created game object after our group name
			theObjectGroup.name = theObjectGroupName;
			//Make its current position the same as this game object
			theObjectGroup.transform.position = transform.position;
		}
		
		
		//Instantiate our prop at the origin.
		GameObject theSelectedProp = Instantiate(propsToChooseFrom[Random.Range(0, propsToChooseFrom.Length)], new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
		
		theScale = Random.Range(theScaleMin, theScaleMax);
		
		// Integer Range excludes the max, so this is 0 or 1 with equal odds; 1 mirrors the prop on
		// X.
		int theDirection = Random.Range(0, 2);
		
		
		if(useScaleMultiplier){
			if(theDirection == 0){
				theSelectedProp.transform.localScale = new Vector3(theSelectedProp.transform.localScale.x*theScale, 1, theSelectedProp.transform.localScale.z*theScale);
			}
			else{
				// Keeps the prefab's own X/Z scale and multiplies it, with the sign flip only on
				// X.
				theSelectedProp.transform.localScale = new Vector3(theSelectedProp.transform.localScale.x*(-theScale), 1, theSelectedProp.transform.localScale.z*theScale);
			}
		}
		else{
			if(theDirection == 0){
				theSelectedProp.transform.localScale = new Vector3(theScale, 1, theScale);
			}
			else{
				theSelectedProp.transform.localScale = new Vector3(-theScale, 1, theScale);
			}
		}
		
		//If we're using a ratio we do not want this to be 0.  Simply set it to 0 to make it scale regularly if not.
		if(theScaleRatio != 0){
			// Z follows X through the ratio and Abs, so mirroring never inverts Z; for example X =
			// -2, ratio 1.5 gives Z = 3.
			theSelectedProp.transform.localScale = new Vector3(theSelectedProp.transform.localScale.x, 1, Mathf.Abs((theSelectedProp.transform.localScale.x * theScaleRatio)));
		}
		
		//Put the new item in the Game Object Group
		//First, we get the game object with the name of the theObjectGroupName.
		//Then we get its transform.
		if(GameObject.Find(theObjectGroupName) != null){
			theSelectedProp.transform.parent = GameObject.Find(theObjectGroupName).transform;
			
			//If false, the prop is generated based on the platform's position.
			//If true, the prop is generated based on the platform's top, not its bottom.
			if(!locationIsBaseOfProp){
				// Position is random inside this object's scale box, expressed in the group's
				// local space.
				theSelectedProp.transform.localPosition = theSelectedProp.transform.parent.InverseTransformPoint(transform.position) + new Vector3(Random.Range(-transform.localScale.x/2, transform.localScale.x/2), Random.Range(-transform.localScale.y/2, transform.localScale.y/2), Random.Range(-transform.localScale.z/2, transform.localScale.z/2));
			}
			else{
				// Raises the prop by half its Z scale times 10 so its base sits at the sampled
				// point.
				theSelectedProp.transform.localPosition = theSelectedProp.transform.parent.InverseTransformPoint(transform.position) + new Vector3(Random.Range(-transform.localScale.x/2, transform.localScale.x/2), Random.Range(-transform.localScale.y/2, transform.localScale.y/2) + (theSelectedProp.transform.localScale.z/2*10), Random.Range(-transform.localScale.z/2, transform.localScale.z/2));
			}
		}
	}
}
