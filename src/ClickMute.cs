/*
 * Keeps a UI toggle and the MusicManager's mute in step. The toggle starts checked when music is
 * unmuted, and each click flips the music mute, the shared MusicManager.isMute flag and myVal.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickMute : MonoBehaviour
{
	public UIToggle toggle;
	public MusicManager musicManager;
	public bool myVal;
	public void Awake()
	{
	}
	public void Start()
	{
		if (MusicManager.isMute)
		{
			toggle.value = false;
			myVal = false;
		}
		else
		{
			toggle.value = true;
			myVal = true;
		}
	}
	public void OnClick()
	{
		if (myVal)
		{
			Debug.Log("Checked");
			musicManager.audio.mute = true;
			myVal = false;
			MusicManager.isMute = true;
		}
		else
		{
			musicManager.audio.mute = false;
			MusicManager.isMute = false;
			myVal = true;
		}
	}
}
