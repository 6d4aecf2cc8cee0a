/*
 * Keeps the mute state and volume of this object's AudioSource in step with PlayerPrefs, and
 * writes defaults of unmuted and volume 1 on first run. The static isMute and Vol let other code
 * share this state. Update applies isMute to the source and saves it every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicManager : MonoBehaviour
{
	public static bool isMute;
	public static float Vol;
	// Use this for initialization
	public virtual void Awake ()
	{	
		// Also stops the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (PlayerPrefs.HasKey("Mute"))
		{
			if (PlayerPrefs.GetInt("Mute") == 1)
			{
				isMute = true;
				this.audio.mute = true;
			}
			else
			{
				isMute = false;
				this.audio.mute = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt("Mute", 0);
			isMute = false;
			this.audio.mute = false;
		}
		if (PlayerPrefs.HasKey("Vol"))
		{
			Vol = PlayerPrefs.GetFloat("Vol");
			this.audio.volume = Vol;
		}
		else
		{
			PlayerPrefs.SetFloat("Vol", 1f);
			this.audio.volume = 1f;
		}
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (isMute)
		{
			this.audio.mute = true;
			PlayerPrefs.SetInt("Mute", 1);
		}
		if (!isMute)
		{
			this.audio.mute = false;
			PlayerPrefs.SetInt("Mute", 0);
		}
	}
	public virtual void SetVol ()
	{
		if (UIProgressBar.current != null)
		{
			this.audio.volume = UIProgressBar.current.value;
		}
		Vol = this.audio.volume;
		PlayerPrefs.SetFloat("Vol", Vol);
	}
	/// <summary>
	/// MuteMe and UnMuteMe change only the volume and leave isMute and the saved Vol untouched, so
	/// UnMuteMe can restore the saved level.
	/// </summary>
	public virtual void MuteMe ()
	{
		this.audio.volume = 0f;
	}
	public virtual void UnMuteMe ()
	{
		if (PlayerPrefs.HasKey("Vol"))
		{
			Vol = PlayerPrefs.GetFloat("Vol");
			this.audio.volume = Vol;
		}
		else
		{
			this.audio.volume = 1f;
		}
	}
	public virtual void LowVolume ()
	{
		this.audio.enabled = false;
	}
	public virtual void HighVolume ()
	{
		if (!this.audio.isPlaying)
		{
			this.audio.enabled = true;
		}
	}
}
