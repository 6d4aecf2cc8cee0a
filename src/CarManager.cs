/*
 * Shows one car and its matching specs object from two parallel arrays, chosen by the saved
 * "SelectedIndex" or by an index passed to SelectIt; the index must be valid in both arrays.
 */
using System;
using UnityEngine;

[Serializable]
public class CarManager : MonoBehaviour
{
	public GameObject[] CarInUse;
	public int CarToSelect;
	public GameObject[] CarSpecs;
	// Use this for initialization
	public virtual void Awake ()
	{
		// GetInt yields 0 when the key is absent, so the first car is the default.
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");	
	}
	
	public virtual void Evaluate ()
	{
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
		for (var i = 0; i < CarInUse.Length; i++)
			CarInUse[i].SetActive(false);
		for (var i = 0; i < CarSpecs.Length; i++)
			CarSpecs[i].SetActive(false);
		CarInUse[CarToSelect].SetActive(true);
		CarSpecs[CarToSelect].SetActive(true);
	}
	public virtual void SelectIt (int myIndex)
	{
		for (var i = 0; i < CarInUse.Length; i++)
			CarInUse[i].SetActive(false);
		for (var i = 0; i < CarSpecs.Length; i++)
			CarSpecs[i].SetActive(false);
		// SelectIt neither saves myIndex nor updates CarToSelect.
		CarInUse[myIndex].SetActive(true);
		CarSpecs[myIndex].SetActive(true);
	}
	public virtual void OnEnable ()
	{
		CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
		for (var i = 0; i < CarInUse.Length; i++)
			CarInUse[i].SetActive(false);
		for (var i = 0; i < CarSpecs.Length; i++)
			CarSpecs[i].SetActive(false);
		CarInUse[CarToSelect].SetActive(true);
		CarSpecs[CarToSelect].SetActive(true);
	}
}
