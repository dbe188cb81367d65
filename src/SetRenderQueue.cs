using UnityEngine;

public class SetRenderQueue : MonoBehaviour {
	/// <summary>
	/// Used as-is only when theRenderQueueIsZPos is false.
	/// </summary>
	public int theRenderQueue; //1 is fine for regular things.  3000 is used by sprites.
	public bool changesMaterial; //Does this object change its material?  This means we would have to check every frame.  Use sparingly.
	public bool theRenderQueueIsZPos; //Is our queue based on the Z position?
	public int theRenderQueueBasedOnZPos; //What is our render queue?
	
	
	
	// Use this for initialization
	void Start () {
		SetTheRenderQueue();
	}
	
	/// <summary>
	/// Re-applies each physics step because reading .material can hand back a fresh instance whose
	/// queue must be set again.
	/// </summary>
	void FixedUpdate () {
		//If our material changes over time, we want to adjust our render queue as well.
		if(changesMaterial)
		{
			SetTheRenderQueue();
		}
	}
	
	public void SetTheRenderQueue(){
		if(!theRenderQueueIsZPos){
			GetComponent<Renderer>().material.renderQueue = theRenderQueue;
		}
		else{
			// Z is offset by 2000 and clamped below at 2000, so Z 15.4 gives 2015 and any Z of
			// -0.5 or less gives 2000.
			theRenderQueueBasedOnZPos = (int)(Mathf.Round(transform.position.z + 2000));
			
			if(theRenderQueueBasedOnZPos > 2000){
				GetComponent<Renderer>().material.renderQueue = theRenderQueueBasedOnZPos;
			}
			else{
				GetComponent<Renderer>().material.renderQueue = 2000;
			}
		}
	}
}
