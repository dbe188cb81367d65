/*
 * Each frame, in the editor too, turns this object so its forward and up match m_Camera's while a
 * camera is assigned.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using ProjectUV;


[ExecuteInEditMode]
public class Bilboard : MonoBehaviour
{

	public Camera m_Camera;

	private void Update()
	{
		if (m_Camera)
		{
			this.transform.LookAt(this.transform.position + (m_Camera.transform.rotation * Vector3.forward), m_Camera.transform.rotation * Vector3.up);
		}
	}
}
