/*
 * Checks a lap label every frame. The first time it reads "Finished", it stops the follow camera's
 * smoothing and starts the camera's FinishIt coroutine, once only.
 */
using System;
using UnityEngine;

[Serializable]
public class LapFinished : MonoBehaviour
{
	public GameObject FollowCam;
	public UILabel myLabel;
	public bool Finished;
	public void Start()
	{
	}
	public void Update()
	{
		if (myLabel.text == "Finished")
		{
			if (!Finished)
			{
				FollowCam.GetComponent<SmoothFollow>().enabled = false;
				StartCoroutine(FollowCam.GetComponent<FinishGame>().FinishIt());
				Finished = true;
			}
		}
	}
}
