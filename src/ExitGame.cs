/*
 * Quits the application when its UI element is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class ExitGame : MonoBehaviour
{
	public void Start()
	{
	}
	public void OnClick()
	{
		Application.Quit();
	}
}
