/*
 * On click, disables the SpinInput on the main camera's parent, snaps CamParent to the stored
 * CamPos pose, shows the bottom bar, music and specs objects, and hides the back button.
 */
using UnityEngine;
[System.Serializable]
public class BackFromView : MonoBehaviour
{
	public Transform CamPos;
	public GameObject BottomBar;
	public GameObject MusicMain;
	public GameObject BackButton;
	public Transform CamParent;
	public GameObject Specs;
	public BackFromView()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		Camera.main.transform.parent.GetComponent<ProFlares.SpinInput>().enabled = false;
		MoveCam();
		BottomBar.SetActive(true);
		MusicMain.SetActive(true);
		Specs.SetActive(true);
		BackButton.SetActive(false);
	}

	public virtual void MoveCam()
	{
		CamParent.position = CamPos.position;
		CamParent.rotation = CamPos.rotation;
	}

	public virtual void Main()
	{
	}
}
