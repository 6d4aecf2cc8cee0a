/*
 * A nitro pickup. When the player car enters its trigger, it tells the car's root to boost and the
 * main camera to play the boost effect, then hides and disables itself until ResetMe restores it.
 */
using System;
using UnityEngine;

[Serializable]
public class CollectNos : MonoBehaviour
{
	public GameObject myEffect;
	public void Start()
	{
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "PlayerCar")
		{
			other.transform.root.gameObject.SendMessage("boosting");
			Camera.main.SendMessage("BoostingEffect");
			myEffect.SetActive(false);
			GetComponent<BoxCollider>().enabled = false;
		}
	}
	public void ResetMe()
	{
		myEffect.SetActive(true);
		GetComponent<BoxCollider>().enabled = true;
	}
}
