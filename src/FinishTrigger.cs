/*
 * When the player car enters, tells the main camera to finish the race and destroys this trigger
 * so it fires only once.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishTrigger : MonoBehaviour
{
	public void Start()
	{
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "PlayerCar")
		{
			Camera.main.SendMessage("FinishIt");
			GameObject.Destroy(gameObject);
		}
	}
}
