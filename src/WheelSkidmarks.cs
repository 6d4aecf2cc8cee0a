/*
 * Lays skidmarks under one wheel while its sideways slip exceeds startSlipValue, passing the index
 * returned for the previous mark into the next call. For the player's wheel, it also counts
 * consecutive skidding physics steps as a drift score.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class markSection
{
	public Vector3 pos;
	public Vector3 normal;
	public Vector4 tangent;
	public Vector3 posl;
	public Vector3 posr;
	public float intensity;
	public int lastIndex;
	public markSection()
	{
		this.pos = Vector3.zero;
		this.normal = Vector3.zero;
		this.tangent = Vector4.zero;
		this.posl = Vector3.zero;
		this.posr = Vector3.zero;
	}
}

[Serializable]
public class WheelSkidmarks : MonoBehaviour
{
	public GameObject vehicle;
	public float startSlipValue = 5f;
	private Skidmarks skidmarks;
	private int lastSkidmark = -1;
	private WheelCollider wheel_col;
	public bool isPlayer;
	private int CurrentDriftScore;
	public WheelSkidmarks()
	{
		this.lastSkidmark = -1;
	}
	// Use this for initialization
	public virtual void Start ()
	{
		this.wheel_col = (WheelCollider)this.GetComponent(typeof(WheelCollider));
		if (skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
		{
		}
		else
		{
			Debug.Log("No skidmarks object found. Skidmarks will not be drawn. Drag ''SkidmarksManager'' from Prefabs folder, and drop on to your existing scene...");
		}
	}
	
	public virtual void FixedUpdate ()
	{		
		if (skidmarks)
		{
			WheelHit hit;
			this.wheel_col.GetGroundHit(out hit);
			var slipValue = Mathf.Abs(hit.sidewaysSlip);
			if (slipValue > this.startSlipValue)
			{
				// The mark is placed ahead of the contact point by twice the distance the car
				// moves in one step.
				var skidPoint = hit.point + 2 * this.vehicle.rigidbody.velocity*Time.deltaTime;
				// The third argument is slipValue / 25, so a slip of 10 passes 0.4.
				this.lastSkidmark = skidmarks.AddSkidMark(skidPoint, hit.normal, slipValue / 25, this.lastSkidmark);
				if (isPlayer)
				{
					CurrentDriftScore++;
					// The running count is sent on every step, so the 50th straight skidding step
					// sends 50.
					this.gameObject.SendMessage("AddDriftScore",CurrentDriftScore);
				}
			}
			else
			{
				if (isPlayer)
					CurrentDriftScore = 0;
				// Setting -1 ends the current chain, so the next skid starts a new one.
				this.lastSkidmark = -1;
			}
		}
	}
}
