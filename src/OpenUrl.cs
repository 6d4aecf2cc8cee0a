/*
 * Opens the address held in myURL through Application.OpenURL whenever OnClick is called.
 */
using System;
using UnityEngine;

[Serializable]
public class OpenUrl : MonoBehaviour
{
	public string myURL;
	public OpenUrl()
	{
		this.myURL = string.Empty;
	}
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	public virtual void OnClick ()
	{
	Application.OpenURL(myURL);	
	}
}
