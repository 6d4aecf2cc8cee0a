/*
 * Forwards a volume-change request to an assigned object through Unity messaging.
 */
using System;
using UnityEngine;

[Serializable]
public class FindAndSet : MonoBehaviour
{
    public GameObject musicManager;

    public FindAndSet()
    {
    }

    public virtual void OnEnable()
    {
    }

    /// <summary>
    /// SendMessage calls SetVol on every script on musicManager's GameObject, and Unity logs an
    /// error if none has it.
    /// </summary>
    public virtual void ChangeVol() => musicManager.SendMessage("SetVol");

    public virtual void Main()
    {
    }
}
