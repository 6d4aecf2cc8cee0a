/*
 * On click, asks the linked CarLocked to buy spoiler SpoilerIndex for SpoilerPrice credits.
 */
using UnityEngine;
[System.Serializable]
public class BuySpoiler : MonoBehaviour
{
	public int SpoilerIndex;
	public CarLocked mySpecs;
	public int SpoilerPrice;
	public BuySpoiler()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		mySpecs.BuySpoiler(SpoilerIndex, SpoilerPrice);
	}

	public virtual void Main()
	{
	}
}
