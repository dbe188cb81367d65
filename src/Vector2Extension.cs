/*
 * Gives Vector2 a signed angle and a rotation, both in radians, counterclockwise positive.
 */
using UnityEngine;

public static class Vector2Extension {

	public static float SignedAngle (this Vector2 v1, Vector2 v2)
	{
	    Vector2 v1_norm = v1.normalized;
	    Vector2 v2_norm = v2.normalized;
	 
	    // angle in [0,180]
	    float dotProduct = Vector2.Dot(v1_norm, v2_norm);
	 
	    // to prevent out-of-domain errors
	    if (dotProduct > 1)
	    {
	        // Rounding can push the dot product of unit vectors slightly past ±1, which would make
	        // Acos return NaN.
	        dotProduct = 1;
	    }
	    if (dotProduct < -1)
	    {
	        dotProduct = -1;
	    }
	    
	    float angle = Mathf.Acos(dotProduct);
	 
	    // angle in [-180,180]
	    float crossProduct = Vector2.Dot(new Vector2(-v1_norm.y, v1_norm.x), v2_norm);
	 
	    // negate if from -Pi to 0 exclusive.
	    if (crossProduct >= 0)
	    {
	        return angle;
	    }
	    else {
	        return -angle;
	    }
	}
	
	/// <summary>
	/// Applies the 2D rotation matrix; theta is in radians, counterclockwise.
	/// </summary>
	public static Vector2 Rotate (this Vector2 v, float theta)
	{
	     float cos = Mathf.Cos(theta);
	     float sin = Mathf.Sin(theta);
	     
	     float newX = v.x * cos - v.y * sin;
	     float newY = v.x * sin + v.y * cos;
	     
	     return new Vector2(newX, newY);
	}
}
