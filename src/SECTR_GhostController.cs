/*
 * Moves this object as a free-flying camera after running the base first-person controller's
 * update: held Shift or Ctrl scales the fly speed, and keyboard axes or an on-screen joystick
 * drive movement along the object's own forward and right axes.
 */
using UnityEngine;


[AddComponentMenu("SECTR/Demos/SECTR Ghost Controller")]
/// <summary>
/// A fps controller that doesn't move vertically.
/// </summary>
public class SECTR_GhostController : SECTR_FPController
{
	[SECTR_ToolTip("The speed at which to fly through the world.")]
	public float FlySpeed = 0.5f;
	[SECTR_ToolTip("The translation acceleration amount applied by keyboard input.")]
	public float AccelerationRatio = 1.0f;
	[SECTR_ToolTip("The amount by which holding down Ctrl slows you down.")]
	public float SlowDownRatio = 0.5f;
	
	protected override void Update ()
	{
		base.Update();
		
		// Speed changes are multiplicative and undone on key release, so with the defaults holding
		// Ctrl turns 0.5 into 0.25 and releasing restores 0.5, while Shift with a ratio of 1
		// changes nothing.
		if(Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift))
		{
			FlySpeed *= AccelerationRatio;
		}
		if(Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
		{
			FlySpeed /= AccelerationRatio;
		}
		if(Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
		{
			FlySpeed *= SlowDownRatio;
		}
		if(Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl))
		{
			FlySpeed /= SlowDownRatio;
		}

		Vector2 input;
		if(Input.multiTouchEnabled && !Application.isEditor)
		{
			input = GetScreenJoystick(false);
		}
		else
		{
			input = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		}
		transform.position += transform.forward * FlySpeed * Time.deltaTime * input.y;
		transform.position += transform.right * FlySpeed * Time.deltaTime * input.x;
			// E takes priority when both keys are held, and vertical moves use half the fly speed.
			if(Input.GetKey(KeyCode.E)) 
			{
				transform.position += transform.up * FlySpeed * Time.deltaTime * 0.5f;
			}
			else if(Input.GetKey(KeyCode.Q)) 
			{
				transform.position -= transform.up * FlySpeed * Time.deltaTime * 0.5f;
			}
	}
}
