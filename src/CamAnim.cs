/*
 * On click, plays the named clip on the main camera's Animation, either forward from the start or,
 * when isReverse is set and myCondition last stored 1, backward from the end.
 */
using UnityEngine;
[System.Serializable]
public class CamAnim : MonoBehaviour
{
	public string Anim;
	public bool isReverse;
	public int myCond;
	public CamAnim()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		if (isReverse)
		{
			if (myCond == 1)
			{
				Camera.main.animation[Anim].normalizedTime = 1f;
				Camera.main.animation[Anim].speed = -1f;
				Camera.main.animation.Play(Anim);
			}
		}
		else
		{
			Camera.main.animation[Anim].normalizedTime = 0f;
			Camera.main.animation[Anim].speed = 1f;
			Camera.main.animation.Play(Anim);
		}
	}

	public virtual void myCondition(int cond)
	{
		myCond = cond;
	}

	public virtual void Main()
	{
	}
}
