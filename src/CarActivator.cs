using System;
using UnityEngine;

/// <summary>
/// On the track, shows the car chosen in the garage and one opponent picked at random.
/// </summary>
[Serializable]
public class CarActivator : MonoBehaviour
{
	// Set by PlayTimeTrial and CarLocked before the track loads; statics survive the load.
	public static int PlayerIndex;
	// Read by GetCarDetails for the opponent's name, car and power.
	public static int EnemyIndex;
	public GameObject[] PlayerCars;
	public GameObject[] EnemyCars;
	public virtual void Awake ()
	{
		PlayerCars[PlayerIndex].SetActive(true);
		EnemyIndex = UnityEngine.Random.Range(0, EnemyCars.Length);
		EnemyCars[EnemyIndex].SetActive(true);
	}
}
