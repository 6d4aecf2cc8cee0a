/*
 * Applies a car's saved look when it is enabled. For the player's car it reads per-car
 * preferences, keyed by CarName plus a suffix, for color, body kit, rims, tires and spoiler, and
 * shows the matching parts. For an AI car it only picks a random body color. Rim and tire choices
 * turn on the same index on all four wheels.
 */
using System;
using UnityEngine;

[Serializable]
public class GetColor : MonoBehaviour
{
	public string CarName;
	public Material Body;
	public Color[] Colors;
	private int ColorIndex;
	public bool isAI;
	public GameObject[] FL_Rims;
	public GameObject[] FR_Rims;
	public GameObject[] BL_Rims;
	public GameObject[] BR_Rims;
	private int SelectedRim;
	public GameObject[] FL_Tires;
	public GameObject[] FR_Tires;
	public GameObject[] BL_Tires;
	public GameObject[] BR_Tires;
	private int SelectedTire;
	public GameObject[] BodyKits;
	private int SelectedKit;
	public GameObject[] Spoilers;
	private int SelectedSpoiler;
	public void OnEnable()
	{
		if (!isAI)
		{
			if (PlayerPrefs.HasKey(CarName + "_Color"))
			{
				ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
				Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
			}
			else
			{
				Debug.Log("No Color Selected");
			}
			if (PlayerPrefs.HasKey(CarName + "SelectedKit"))
			{
				SelectedKit = PlayerPrefs.GetInt(CarName + "SelectedKit");
				// Only the saved kit is switched on; the other kits keep whatever state they
				// already had.
				BodyKits[SelectedKit].SetActive(true);
			}
			if (PlayerPrefs.HasKey(CarName + "SelectedRim"))
			{
				SelectedRim = PlayerPrefs.GetInt(CarName + "SelectedRim");
				// The loop bound comes from FL_Rims, so the other three rim arrays need at least
				// as many entries; the same holds for the tire arrays below.
				for (int i = 0; i < FL_Rims.Length; i++)
				{
					FL_Rims[i].SetActive(false);
					FR_Rims[i].SetActive(false);
					BL_Rims[i].SetActive(false);
					BR_Rims[i].SetActive(false);
				}
				FL_Rims[SelectedRim].SetActive(true);
				FR_Rims[SelectedRim].SetActive(true);
				BL_Rims[SelectedRim].SetActive(true);
				BR_Rims[SelectedRim].SetActive(true);
			}
			else
			{
				// With no saved rim, index 0 is shown, but the other rims are not hidden here.
				FL_Rims[0].SetActive(true);
				FR_Rims[0].SetActive(true);
				BL_Rims[0].SetActive(true);
				BR_Rims[0].SetActive(true);
			}
			if (PlayerPrefs.HasKey(CarName + "SelectedTire"))
			{
				SelectedTire = PlayerPrefs.GetInt(CarName + "SelectedTire");
				for (int j = 0; j < FL_Tires.Length; j++)
				{
					FL_Tires[j].SetActive(false);
					FR_Tires[j].SetActive(false);
					BL_Tires[j].SetActive(false);
					BR_Tires[j].SetActive(false);
				}
				FL_Tires[SelectedTire].SetActive(true);
				FR_Tires[SelectedTire].SetActive(true);
				BL_Tires[SelectedTire].SetActive(true);
				BR_Tires[SelectedTire].SetActive(true);
			}
			else
			{
				FL_Tires[0].SetActive(true);
				FR_Tires[0].SetActive(true);
				BL_Tires[0].SetActive(true);
				BR_Tires[0].SetActive(true);
			}
			if (PlayerPrefs.HasKey(CarName + "SelectedSpoiler"))
			{
				SelectedSpoiler = PlayerPrefs.GetInt(CarName + "SelectedSpoiler");
				for (int k = 0; k < Spoilers.Length; k++)
				{
					Spoilers[k].SetActive(false);
				}
				Spoilers[SelectedSpoiler].SetActive(true);
			}
		}
		else
		{
			// Random.Range with integers excludes the upper bound, so any index from 0 to
			// Colors.Length - 1 can be chosen.
			Body.SetColor("_DiffuseColor", Colors[UnityEngine.Random.Range(0, Colors.Length)]);
		}
	}
}
