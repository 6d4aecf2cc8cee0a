using System;
using UnityEngine;

/// <summary>
/// On a player's wheel: WheelSkidmarks sends its running count of sliding physics steps.
/// </summary>
[Serializable]
public class DriftScore : MonoBehaviour
{
	public UILabel myLabel;
	public virtual void AddDriftScore (int score)
	{
		myLabel.text = score.ToString();
	}
}
