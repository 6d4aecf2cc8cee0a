/*
 * On click, asks the linked CarLocked to buy tire set TireIndex for TirePrice credits.
 */
using UnityEngine;
[System.Serializable]
public class BuyTires : MonoBehaviour
{
	public int TireIndex;
	public CarLocked mySpecs;
	public int TirePrice;
	public BuyTires()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		mySpecs.BuyTires(TireIndex, TirePrice);
	}

	public virtual void Main()
	{
	}
}
