/*
 * Back button from the mods screen. It tells the car spec at the stored "SelectedIndex" to run
 * EvaluateMods, then swaps myMain for NextMain.
 */
using System;
using UnityEngine;

[Serializable]
public class ModsBack : MonoBehaviour
{
	public GameObject[] CarSpecs;
	public int CarToSelect;
	public GameObject myMain;
	public GameObject NextMain;
	public void Awake()
	{
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
	}
	public void OnClick()
	{
		// Re-read on click so the current stored selection is used rather than the one read in
		// Awake.
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
		CarSpecs[CarToSelect].SendMessage("EvaluateMods");
		NextMain.SetActive(true);
		myMain.SetActive(false);
	}
}
