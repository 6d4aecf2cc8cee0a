/*
 * Draws a Connect button that sends ConnectToPlaySertivce to this object. It logs when the
 * PlayerConnectd or PlayerDisconected messages arrive.
 */
using System;
using UnityEngine;

[Serializable]
public class JSUseExample : MonoBehaviour
{
	public void OnGUI()
	{
		if (GUI.Button(new Rect(10, 70, 200, 70), "Connect"))
		{
			gameObject.SendMessage("ConnectToPlaySertivce");
		}
	}
	public void PlayerConnectd()
	{
		Debug.Log("Player Connected Event received");
	}
	public void PlayerDisconected()
	{
		Debug.Log("Player Disconected Event received");
	}
}
