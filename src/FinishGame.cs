using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// On the follow camera: pays the race reward and shows the finish screen.
/// </summary>
[Serializable]
public class FinishGame : MonoBehaviour
{
	public GameObject FinishScreen;
	public float myDelay = 2f;
	public virtual IEnumerator FinishIt ()
	{
		// The reward was saved as CurrentMoney by PlayTimeTrial.
		PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits") + PlayerPrefs.GetInt("CurrentMoney"));
		yield return new WaitForSeconds(myDelay);
		FinishScreen.SetActive(true);
	}
}
