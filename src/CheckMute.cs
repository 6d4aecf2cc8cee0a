/*
 * On awake, sets this object's audio mute from the stored "Mute" flag, where 1 mutes. Outside
 * gameplay it also sets the volume from "Vol", storing 1 when that key is absent.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckMute : MonoBehaviour
{
	public float myVol = 1;
	public bool isGameplay;
	public void Awake()
	{
		if (PlayerPrefs.HasKey("Mute"))
		{
			if (PlayerPrefs.GetInt("Mute") == 1)
			{
				audio.mute = true;
			}
			else
			{
				audio.mute = false;
			}
		}
		if (!isGameplay)
		{
			if (PlayerPrefs.HasKey("Vol"))
			{
				myVol = PlayerPrefs.GetFloat("Vol");
				audio.volume = myVol;
			}
			else
			{
				PlayerPrefs.SetFloat("Vol", 1);
				audio.volume = myVol;
			}
		}
	}
}
