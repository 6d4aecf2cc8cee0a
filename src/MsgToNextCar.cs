/*
 * On click, calls the method named msg on every component of both the car manager and the specs
 * manager objects.
 */
using System;
using UnityEngine;

[Serializable]
public class MsgToNextCar : MonoBehaviour
{
	public GameObject CarManager;
	public GameObject SpecsManager;
	public string msg;
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	public virtual void OnClick ()
	{
		CarManager.SendMessage( msg);
		SpecsManager.SendMessage(msg);
	}
}
