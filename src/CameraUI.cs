/*
 * Draws a button with this camera's name at its screen position. Clicking it makes this camera the
 * projection source and reprojects the UVs. It then resets every "arrow"-tagged object to this
 * object's saved arrow colour and turns its own arrow white.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;
using ProjectUV;

public class CameraUI : MonoBehaviour
{

	public GUISkin skin;

	private ProjectUV.ProjectUV projectUV;

	private Color original_color;

	private void Start()
	{
		projectUV = UnityEngine.Object.FindObjectOfType<ProjectUV.ProjectUV>();
		original_color = base.transform.Find("Arrow").GetComponent<Renderer>().material.color;
	}

	private void OnGUI()
	{
		Vector3 vector = Camera.main.WorldToScreenPoint(base.transform.position);
		GUI.skin = skin;
		// GUI rectangles count y from the top while WorldToScreenPoint counts from the bottom,
		// hence Screen.height minus y.
		if (GUI.Button(new Rect(vector.x - 50f, (float)Screen.height - vector.y, 100f, 25f), base.name))
		{
			projectUV.camera_projection = base.GetComponent<Camera>();
			projectUV.Project();
			GameObject[] array = GameObject.FindGameObjectsWithTag("arrow");
			foreach (GameObject gameObject in array)
			{
				gameObject.GetComponent<Renderer>().material.color = original_color;
			}
			base.transform.Find("Arrow").GetComponent<Renderer>().material.color = Color.white;
		}
	}
}
