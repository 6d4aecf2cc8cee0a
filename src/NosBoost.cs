using System;
using UnityEngine;

/// <summary>
/// On the player's car: CollectNos sends boosting when a nitro pickup is hit.
/// </summary>
[Serializable]
public class NosBoost : MonoBehaviour
{
	public float BoostSpeed = 10f;
	public virtual void boosting ()
	{
		this.rigidbody.velocity = this.rigidbody.velocity + this.transform.forward * BoostSpeed;
	}
}
