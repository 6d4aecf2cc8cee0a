/*
 * Forwards a click to the linked CarLocked's BuyOrSelect, which buys the car when it is
 * affordable.
 */
using UnityEngine;
[System.Serializable]
public class BuyCar : MonoBehaviour
{
	public CarLocked myCar;
	public BuyCar()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		myCar.BuyOrSelect();
	}

	public virtual void Main()
	{
	}
}
