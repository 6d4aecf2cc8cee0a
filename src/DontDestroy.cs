/*
 * Keeps this object alive across scene loads once Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class DontDestroy : MonoBehaviour
{
	public void Start()
	{
		GameObject.DontDestroyOnLoad(gameObject);
	}
}
