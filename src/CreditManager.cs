using System;
using UnityEngine;

/// <summary>
/// Shows the saved credits; CarLocked finds it by the object name "CreditManager".
/// </summary>
[Serializable]
public class CreditManager : MonoBehaviour
{
	public UILabel myLabel;
	public virtual void Start ()
	{
		this.UpdateCredits();
	}
	
	// Called by CarLocked after every purchase.
	public virtual void UpdateCredits ()
	{
		myLabel.text = PlayerPrefs.GetInt("Credits").ToString();
	}
}
