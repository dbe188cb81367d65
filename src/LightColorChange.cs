/*
 * Sets the attached Light's color each fixed step, ping-ponging between color01 and color02 while
 * colorChangeDuration counts down, then holding the last blend.
 */
using UnityEngine;

public class LightColorChange : MonoBehaviour {

   public Color color01;
   public Color color02;
   public Color theColor;
   public float colorChangeSpeed;

   public float colorChangeDuration;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
      if (colorChangeDuration > 0)
      {
         float colorLerpRatio = (Mathf.PingPong(Time.time, colorChangeDuration) / colorChangeDuration);
         theColor = Color.Lerp(color01, color02, colorLerpRatio);
         colorChangeDuration -= Time.fixedDeltaTime;
         // At 8 or below, the duration becomes -1 and blending stops.
         if (colorChangeDuration <= 8)
         {
            colorChangeDuration = -1;
         }
      }
      
      gameObject.GetComponent<Light>().color = theColor;
	}
}
