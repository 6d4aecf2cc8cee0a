/*
 * Shows the stored player name, or "Player" when it is empty or missing.
 */
using System;
using UnityEngine;

[Serializable]
public class GetName : MonoBehaviour
{
	public UILabel myLabel;
	public void Start()
	{
		myLabel.text = PlayerPrefs.GetString("PlayerName");
		if (myLabel.text == "")
		{
			myLabel.text = "Player";
		}
	}
}
