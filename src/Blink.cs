/*
 * Flips every entry in children between active and inactive once Delay seconds of unscaled time
 * pass, so a blink keeps running while the game is paused.
 */
using UnityEngine;

public class Blink : MonoBehaviour {

	public GameObject[] children;
	public float Delay;
	private float timer;

	private void Start () {
		
	}
	
	private void Update ()
	{
		if(children.Length > 0)
		{
			BlinkChildren();
		}
	}

	private void BlinkChildren()
	{
		timer += Time.unscaledDeltaTime;

		if(timer >= Delay)
		{
			for(int i = 0; i < children.Length; i++)
			{
				children[i].SetActive(!children[i].activeSelf);
			}
			timer = 0;
		}
	}
}
