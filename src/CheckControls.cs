/*
 * On enable, applies the stored "Controls" choice. "Tilt" hides the left/right steering buttons;
 * any other stored value shows them and moves the brake pedal to BrakePedalRight's position. With
 * no stored choice nothing changes.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckControls : MonoBehaviour
{
	public GameObject[] LeftRight;
	public GameObject BrakePedal;
	public GameObject BrakePedalRight;
	public Vector3 defaultPos;
	public void OnEnable()
	{
		if (PlayerPrefs.HasKey("Controls"))
		{
			if (PlayerPrefs.GetString("Controls") == "Tilt")
			{
				for (int i = 0; i < LeftRight.Length; i++)
				{
					LeftRight[i].SetActive(false);
				}
			}
			else
			{
				for (int j = 0; j < LeftRight.Length; j++)
				{
					LeftRight[j].SetActive(true);
				}
				BrakePedal.transform.position = BrakePedalRight.transform.position;
			}
		}
	}
}
