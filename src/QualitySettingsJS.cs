/*
 * Binds a toggle to one quality option. Clicking it sends MessageText to the QualityManager object
 * and saves MyToggleName as the shared "Quality" choice.
 */
using System;
using System.Text;
using UnityEngine;

[Serializable]
public class QualitySettingsJS : MonoBehaviour
{
	public UIToggle toggle;
	public string MyToggleName;
	public GameObject QualityManager;
	public string MessageText;
	// Use this for initialization
	public virtual void Awake ()
	{
		QualityManager = GameObject.Find("QualityManager");
	}
	
	public virtual void OnEnable ()
	{
		// Without a saved choice, the toggle keeps its current value.
		if (PlayerPrefs.HasKey("Quality"))
		{
			if (PlayerPrefs.GetString("Quality") == MyToggleName)
				toggle.value = true;
			else
				toggle.value = false;
		}
	}
	public virtual void OnClick ()
	{	
		QualityManager.SendMessage(MessageText);
		toggle.value = true;
		PlayerPrefs.SetString("Quality",MyToggleName);
	}
}
