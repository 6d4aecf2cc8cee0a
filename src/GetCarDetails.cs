/*
 * Fills a racer card's labels when enabled. The player version reads its name, car and current
 * rank from preferences. The enemy version uses CarActivator.EnemyIndex to look up name, car and
 * power from its own arrays.
 */
using System;
using UnityEngine;

[Serializable]
public class GetCarDetails : MonoBehaviour
{
	public bool isPlayer;
	public UILabel PlayerName;
	public UILabel CarName;
	public UILabel CarPower;
	public int PlayerRank;
	public int EnemyRank;
	public int SelectedIndex;
	public int CurrentRank;
	public string[] CarNames;
	public GameObject[] Ranks;
	public string[] EnemyName;
	public int[] EnemyCarPower;
	public void OnEnable()
	{
		if (isPlayer)
		{
			SelectedIndex = PlayerPrefs.GetInt("SelectedIndex");
			// CurrentRank indexes Ranks directly, so the stored value must be below Ranks.Length.
			CurrentRank = PlayerPrefs.GetInt("CurrentRank");
			if (PlayerPrefs.HasKey("PlayerName"))
			{
				PlayerName.text = PlayerPrefs.GetString("PlayerName");
			}
			else
			{
				PlayerName.text = "Guest";
			}
			CarName.text = CarNames[SelectedIndex];
			Ranks[CurrentRank].SetActive(true);
			// Power is stored per car name: for a car named Drift it is read from
			// "Drift_Speed_New", and a missing key reads as 0.
			CarPower.text = PlayerPrefs.GetFloat(CarName.text + "_Speed_New").ToString();
		}
		else
		{
			SelectedIndex = CarActivator.EnemyIndex;
			// Each enable raises this instance's rank by one, up to the last badge, and shows it
			// in place of the previous one.
			Ranks[CurrentRank].SetActive(false);
			if (CurrentRank < Ranks.Length - 1)
			{
				CurrentRank++;
			}
			Ranks[CurrentRank].SetActive(true);
			CarName.text = CarNames[SelectedIndex];
			PlayerName.text = EnemyName[SelectedIndex];
			CarPower.text = EnemyCarPower[SelectedIndex].ToString();
		}
	}
}
