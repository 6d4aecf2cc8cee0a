// Stand-in for the NGUI menu kit: only the widget values that the scripts read and set. NGUI
// delivers clicks and presses as the messages OnClick and OnPress(bool); the host sends them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public class UIProgressBar : MonoBehaviour
{
	// Set only while the change callbacks run.
	public static UIProgressBar current;
	public List<Action> onChange = new List<Action>();
	private float _value;

	public float value
	{
		get => _value;
		set
		{
			_value = value;
			current = this;
			foreach (var callback in onChange)
				callback();
			current = null;
		}
	}
}
