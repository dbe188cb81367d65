using UnityEngine;


/// <summary>
/// Colours its particles, icon and lights from collectibleNumber once, in Start. A number other
/// than 1, 2 or 3 leaves them as they are.
/// </summary>
public class Collectible : MonoBehaviour
{
	public int collectibleNumber;							// 1 OR 2 OR 3
	public Color collectible01Color;						// Green
	public Color collectible02Color;						// Blue
	public Color collectible03Color;						// Orange
	public Material collectible01ColorMat;					// Green	(Collectible 1 color shader and particle colour)
	public Material collectible02ColorMat;					// Blue		(Collectible 2 color shader and particle colour)
	public bool resetsOnDeath=false;						// If this collectible resets to its original position when the player dies
	public Vector3 resetPos;								// The position this collectible should reset to if it's supposed to
	public bool hasWrap=false;								// If this collectible has associated wrap geometry
	public GameObject[] theLights;							// The lights that should change colour according to the type of collectible


	void Start ()
	{
		// Setting the colour of the collectible, particles et
		if (collectibleNumber == 1)				// Collectible #1	(a.k.a: Screen Flipper Collectible; Flips the game world up/down)
		{
			// Needs children named "InnerParticle", "OuterParticle" and "BatteryIcon", or Find
			// returns null and Start throws.
			transform.Find("InnerParticle").GetComponent<ParticleSystem>().startColor = collectible01Color;
			transform.Find("OuterParticle").GetComponent<ParticleSystem>().startColor = collectible01Color;
			transform.Find("BatteryIcon").GetComponent<Renderer>().material = collectible01ColorMat;		// Change to Green shader

			// Loop through and make all lights the colour of the collectible type
			for (int i = 0; i < theLights.Length; i++)
			{
				theLights[i].GetComponent<Light>().color = collectible01Color;	// Use Collectible1 colour
			}
		}
		else if (collectibleNumber == 2)		// Collectible #2	(a.k.a: Spin Collectible; Rotates the game world 90 degrees clockwise about the forward axis)
		{
			transform.Find("InnerParticle").GetComponent<ParticleSystem>().startColor = collectible02Color;
			transform.Find("OuterParticle").GetComponent<ParticleSystem>().startColor = collectible02Color;
			transform.Find("BatteryIcon").GetComponent<Renderer>().material = collectible02ColorMat;		// Change to Blue shader

			// Loop through and make all lights the colour of the collectible type
			for (int i = 0; i < theLights.Length; i++)
			{
				theLights[i].GetComponent<Light>().color = collectible02Color;	// Use Collectible2 colour
			}
		}
		else if (collectibleNumber == 3)		// Collectible #3	(a.k.a: Battery Cell; Smaller version of that used in the Main Menu (for the game menu item label))
		{
			transform.Find("InnerParticle").GetComponent<ParticleSystem>().startColor = collectible03Color;
			transform.Find("OuterParticle").GetComponent<ParticleSystem>().startColor = collectible03Color;
			// Type 3 tints instead of swapping the material. Reading .material gives this renderer
			// its own copy, so other objects sharing the material keep their colour.
			transform.Find("BatteryIcon").GetComponent<Renderer>().material.color = collectible03Color;		// Change to Orange tint

			// Loop through and make all lights the colour of the collectible type
			for (int i = 0; i < theLights.Length; i++)
			{
				theLights[i].GetComponent<Light>().color = collectible03Color;	// Use Collectible3 colour
			}
		}

		// If this collectible should reset to its original position when the player dies...
		if (resetsOnDeath)
		{
			// Taken in Start, so this is the spot the collectible occupies on its first frame, not
			// any later position.
			resetPos = transform.position;
		}
	}
}
