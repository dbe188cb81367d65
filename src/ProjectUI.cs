/*
 * In play and edit mode, draws "Project UVs" and "Reset" buttons that call Project and RestoreUVs
 * on the scene's ProjectUV component.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;
using ProjectUV;

[ExecuteInEditMode]
public class ProjectUI : MonoBehaviour
{

	public GUISkin skin;

	private ProjectUV.ProjectUV projectUV;

	private void Start()
	{
		projectUV = UnityEngine.Object.FindObjectOfType<ProjectUV.ProjectUV>();
	}

	private void OnGUI()
	{
		GUI.skin = skin;
		// Both buttons are 30% of the screen width and hang from the 70% height line; a height of
		// 1000 puts them at y 550 and 630.
		if (GUI.Button(new Rect(40f, (float)Screen.height - (float)Screen.height * 0.3f - 150f, (float)Screen.width * 0.3f, 65f), "Project UVs"))
		{
			projectUV.Project();
		}
		if (GUI.Button(new Rect(40f, (float)Screen.height - (float)Screen.height * 0.3f - 70f, (float)Screen.width * 0.3f, 35f), "Reset"))
		{
			projectUV.RestoreUVs();
		}
	}
}
