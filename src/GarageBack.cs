/*
 * Back button: asks CarManager to run Evaluate, then shows every NextContents panel and hides its
 * own contents.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageBack : MonoBehaviour
{
	public GameObject CarManager;
	public GameObject myContents;
	public GameObject[] NextContents;
	public void Start()
	{
	}
	public void OnClick()
	{
		CarManager.SendMessage("Evaluate");
		for (int i = 0; i < NextContents.Length; i++)
		{
			NextContents[i].SetActive(true);
		}
		myContents.SetActive(false);
	}
}
