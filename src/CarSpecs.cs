/*
 * Shows exactly one car model from CarInUse, the one at the index stored under "SelectedIndex". On
 * enable every car is hidden and the stored one is shown. fwd and Back hide the current car, move
 * the index with wrap-around and show the new one.
 */
using System;
using UnityEngine;

[Serializable]
public class CarSpecs : MonoBehaviour
{
	public GameObject[] CarInUse;
	public int CarToSelect;
	public void Awake()
	{
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
	}
	public void SelectIt()
	{
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
		for (int i = 0; i < CarInUse.Length; i++)
		{
			CarInUse[i].SetActive(false);
		}
		CarInUse[CarToSelect].SetActive(true);
	}
	public void OnEnable()
	{
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
		for (int i = 0; i < CarInUse.Length; i++)
		{
			CarInUse[i].SetActive(false);
		}
		CarInUse[CarToSelect].SetActive(true);
	}
	public void fwd()
	{
		CarInUse[CarToSelect].SetActive(false);
		// With three cars, fwd from index 2 wraps to 0 and Back from 0 wraps to 2. The new index
		// is not written back to preferences.
		if (CarToSelect < CarInUse.Length - 1)
		{
			CarToSelect++;
		}
		else
		{
			if (CarToSelect == CarInUse.Length - 1)
			{
				CarToSelect = 0;
			}
		}
		CarInUse[CarToSelect].SetActive(true);
	}
	public void Back()
	{
		CarInUse[CarToSelect].SetActive(false);
		if (CarToSelect > 0)
		{
			CarToSelect--;
		}
		else
		{
			if (CarToSelect == 0)
			{
				CarToSelect = CarInUse.Length - 1;
			}
		}
		CarInUse[CarToSelect].SetActive(true);
	}
}
