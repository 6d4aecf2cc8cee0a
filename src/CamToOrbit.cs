/*
 * MoveToCam is a coroutine, so it must be started with StartCoroutine: it plays CamToCar, waits
 * the clip's length, then activates OrbitCam and deactivates this object.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CamToOrbit : MonoBehaviour
{
	public GameObject OrbitCam;
	public CamToOrbit()
	{
	}

	public virtual void Start()
	{
	}

	public virtual IEnumerator MoveToCam()
	{
		animation.Play("CamToCar");
		yield return new WaitForSeconds(animation["CamToCar"].length);
		OrbitCam.SetActive(true);
		gameObject.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
