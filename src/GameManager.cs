using System;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
	// Set by PlayTimeTrial before the track loads.
	public static string GameType;
	public static bool isTimeTrial;
}
