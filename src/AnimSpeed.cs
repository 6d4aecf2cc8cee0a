/*
 * Each time the object is enabled, plays the legacy animation clip named Anim at Speed after
 * myDelay. ReverseAnim plays the clip backward from its end at double speed, then deactivates the
 * object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class AnimSpeed : MonoBehaviour
{
	public string Anim;
	public float Speed;
	public float myDelay;
	public AnimSpeed()
	{
		this.Anim = string.Empty;
	}
	public virtual IEnumerator AnimateNow ()
	{
		yield return new WaitForSeconds(myDelay);
		this.animation[Anim].speed = this.Speed;
		this.animation.Play(Anim);
	}
	
	public virtual void OnEnable ()
	{
		StartCoroutine(this.AnimateNow());
	}
	public virtual IEnumerator ReverseAnim ()
	{
		this.animation[Anim].normalizedTime = 1f;
		this.animation[Anim].speed = - this.Speed * 2f;
		this.animation.Play(Anim);
		yield return new WaitForSeconds(this.animation[Anim].length);
		this.gameObject.SetActive(false);
	}
}
