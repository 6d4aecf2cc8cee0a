using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, and builds objects as a scene
/// load would: inactive, fields filled, then activated.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		EngineHost.Clear();
		PlayerPrefs.DeleteAll();
	}

	protected static GameObject Inactive(string name = "Object")
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	protected static T Add<T>(string name = "Object") where T : Component, new() => Inactive(name).AddComponent<T>();

	protected static UILabel Label(string text = "")
	{
		var label = new GameObject("Label").AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	protected static GameObject[] Objects(int count, bool active = true)
	{
		var objects = new GameObject[count];
		for (var i = 0; i < count; i++)
		{
			objects[i] = new GameObject("Object" + i);
			objects[i].SetActive(active);
		}
		return objects;
	}

	protected static bool[] Active(GameObject[] objects) => objects.Select(o => o.activeSelf).ToArray();

	// An inactive main camera with clips of 1 s.
	protected static Camera MainCamera(params string[] clips)
	{
		var cam = Inactive("Camera");
		cam.tag = "MainCamera";
		var animation = cam.AddComponent<Animation>();
		foreach (var clip in clips)
			animation.AddClip(clip, 1);
		return cam.AddComponent<Camera>();
	}

	// What the engine's console shows while the action runs.
	protected static string Logged(Action action)
	{
		var saved = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(saved);
		}
		return log.ToString();
	}
}
