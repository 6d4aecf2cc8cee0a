using System;
using UnityEngine;

/// <summary>
/// Keeps the skid-mark sections of all wheels in a ring of fixed size; drawing their mesh is the
/// renderer's.
/// </summary>
[Serializable]
public class Skidmarks : MonoBehaviour
{
	public int maxMarks = 1024;
	public float markWidth = 0.275f;
	[NonSerialized]
	public markSection[] skidmarks;
	private int numMarks;
	public virtual void Awake ()
	{
		skidmarks = new markSection[maxMarks];
	}
	
	/// <summary>
	/// Stores a section joined to lastIndex (-1 starts a new strip) and returns its index.
	/// </summary>
	public virtual int AddSkidMark (Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		var curr = new markSection();
		curr.pos = pos;
		curr.normal = normal;
		curr.intensity = Mathf.Clamp01(intensity);
		curr.lastIndex = lastIndex;
		if (lastIndex != -1)
		{
			// The edges lie across the direction travelled from the previous section.
			var xDir = Vector3.Cross(pos - skidmarks[lastIndex].pos, normal).normalized;
			curr.posl = pos + xDir * markWidth * 0.5f;
			curr.posr = pos - xDir * markWidth * 0.5f;
			curr.tangent = new Vector4(xDir.x, xDir.y, xDir.z, 1);
		}
		var index = numMarks % maxMarks;
		skidmarks[index] = curr;
		numMarks++;
		return index;
	}
}
