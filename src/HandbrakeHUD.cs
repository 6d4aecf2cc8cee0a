using System;
using UnityEngine;

[Serializable]
public class HandbrakeHUD : MonoBehaviour
{
	public bool once;
	public bool pressed;
	public void Start()
	{
	}
	/// <summary>
	/// Press plays the clip forward from its start at normal speed.
	/// </summary>
	public void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			animation["HandbrakeHUD"].normalizedTime = 0;
			animation["HandbrakeHUD"].speed = 1;
			animation.Play("HandbrakeHUD");
		}
		else
		{
			// Release plays the clip backward from its end at double speed.
			animation["HandbrakeHUD"].normalizedTime = 1;
			animation["HandbrakeHUD"].speed = -2;
			animation.Play("HandbrakeHUD");
		}
	}
	public void Update()
	{
	}
}
