/*
 * Checks the lap label every frame. The first time it reads exactly "2 /2", it plays a beep and
 * resets all nitro pickups, once only.
 */
using System;
using UnityEngine;

[Serializable]
public class LapSound : MonoBehaviour
{
	public bool SecndLap;
	public UILabel myLabel;
	public AudioClip bp;
	public NosManager nosManager;
	public void Start()
	{
	}
	public void Update()
	{
		if (myLabel.text == "2 /2")
		{
			if (!SecndLap)
			{
				audio.PlayOneShot(bp);
				nosManager.ResetAll();
				SecndLap = true;
			}
		}
	}
}
