/*
 * On click, asks the linked CarLocked to buy body kit KitIndex for KitPrice credits.
 */
using UnityEngine;
[System.Serializable]
public class BuyKit : MonoBehaviour
{
	public int KitIndex;
	public CarLocked mySpecs;
	public int KitPrice;
	public BuyKit()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		mySpecs.BuyBodyKit(KitIndex, KitPrice);
	}

	public virtual void Main()
	{
	}
}
