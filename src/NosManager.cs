/*
 * Calls ResetMe on the CollectNos component of each object in nosChilds, so every entry needs one.
 */
using System;
using UnityEngine;

[Serializable]
public class NosManager : MonoBehaviour
{
	public GameObject[] nosChilds;
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	public virtual void ResetAll ()
	{
		for (var i = 0; i < nosChilds.Length; i++) {
			nosChilds[i].GetComponent<CollectNos>().ResetMe();
		}
	}
}
