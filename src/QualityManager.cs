using System;
using UnityEngine;

/// <summary>
/// On the object named "QualityManager": QualitySettingsJS sends the name of a level.
/// </summary>
[Serializable]
public class QualityManager : MonoBehaviour
{
	public virtual void Low ()
	{
		QualitySettings.SetQualityLevel(0);
	}
	public virtual void Medium ()
	{
		QualitySettings.SetQualityLevel(1);
	}
	public virtual void High ()
	{
		QualitySettings.SetQualityLevel(2);
	}
}
