/*
 * Marks a position sensor in the editor with a half-transparent red gizmo cube.
 */
using System;
using UnityEngine;

[Serializable]
public class position_sensor : MonoBehaviour
{
	public int positionnumber;
	public void Start()
	{
	}
	public void Update()
	{
	}
	public void OnDrawGizmos()
	{
		Gizmos.color = new Color(1, 0, 0, 0.5F);
		// The 0.3 cube is centered 0.15 above the transform, so its bottom sits at the transform's
		// height.
		Gizmos.DrawCube(new Vector3(transform.position.x, transform.position.y + 0.15f, transform.position.z), new Vector3(0.3f, 0.3f, 0.3f));
	}
}
