/*
 * Back button: shows the map selection and hides every object in myContents.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionBack : MonoBehaviour
{
	public GameObject[] myContents;
	public GameObject MapSelect;
	public void OnClick()
	{
		MapSelect.SetActive(true);
		for (int i = 0; i < myContents.Length; i++)
		{
			myContents[i].SetActive(false);
		}
	}
}
