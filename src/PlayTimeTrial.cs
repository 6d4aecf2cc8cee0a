/*
 * Starts a time trial on click: sets static game state, overwrites CurrentMoney with
 * MissionReward, shows Loading and loads Track1.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayTimeTrial : MonoBehaviour
{
	public string GameType;
	public int MissionReward;
	public GameObject Loading;
	public PlayTimeTrial()
	{
		GameType = "TimeTrial";
		MissionReward = 200;
	}
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	public virtual void OnClick ()
	{
		// These static fields are set before the load because statics persist across scene
		// changes.
		GameManager.GameType = GameType;
		GameManager.isTimeTrial = true;
		PlayerPrefs.SetInt("CurrentMoney",MissionReward);
		CarActivator.PlayerIndex = PlayerPrefs.GetInt("SelectedIndex");
		Loading.SetActive(true);
		Application.LoadLevel("Track1");
	}
}
