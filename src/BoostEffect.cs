using System;
using UnityEngine;

/// <summary>
/// On the main camera: CollectNos sends BoostingEffect when a nitro pickup is hit.
/// </summary>
[Serializable]
public class BoostEffect : MonoBehaviour
{
	public string Anim = "BoostingEffect";
	public virtual void BoostingEffect ()
	{
		this.animation.Play(Anim);
	}
}
