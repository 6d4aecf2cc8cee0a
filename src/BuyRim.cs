/*
 * On click, asks the linked CarLocked to buy rim RimIndex for RimPrice credits.
 */
using UnityEngine;
[System.Serializable]
public class BuyRim : MonoBehaviour
{
	public int RimIndex;
	public CarLocked mySpecs;
	public int RimPrice;
	public BuyRim()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		mySpecs.BuyRim(RimIndex, RimPrice);
	}

	public virtual void Main()
	{
	}
}
