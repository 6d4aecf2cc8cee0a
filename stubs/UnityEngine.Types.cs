// Stand-in for the rest of the Unity engine's API that the scripts call (UnityEngine): math types,
// PlayerPrefs held in memory, animation and audio state, materials, physics values the host sets,
// level loads, GUI buttons and gizmos. Nothing is rendered, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		// In degrees, 0 to 180.
		public static float Angle(Vector3 from, Vector3 to)
		{
			var d = from.magnitude * to.magnitude;
			return d < 1e-10f ? 0 : (float)(Math.Acos(Math.Clamp(Dot(from, to) / d, -1f, 1f)) * 180 / Math.PI);
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Vector4 zero => new Vector4(0, 0, 0, 0);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		// Degrees about z, then x, then y, as the engine applies them.
		public static Quaternion Euler(float x, float y, float z) => Axis(0, y, 0) * Axis(x, 0, 0) * Axis(0, 0, z);

		private static Quaternion Axis(float x, float y, float z)
		{
			var half = (x + y + z) * Math.PI / 360;
			var s = (float)Math.Sin(half);
			return new Quaternion(x != 0 ? s : 0, y != 0 ? s : 0, z != 0 ? s : 0, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			var t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();
		// The maximum is excluded.
		public static int Range(int min, int max) => max > min ? source.Next(min, max) : min;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	// Held in memory; a key keeps the type it was last set with, and reads 0 or "" otherwise.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		private static string pending;
		/// <summary>
		/// Null until a LoadLevel completes in this stub; in Unity it names the open scene from the
		/// start.
		/// </summary>
		public static string loadedLevelName { get; private set; }

		// The load completes at the start of the next frame, as in the engine.
		public static void LoadLevel(string name) => pending = name;

		internal static void FinishLoad()
		{
			if (pending == null)
				return;
			loadedLevelName = pending;
			pending = null;
			foreach (var g in GameObject.scene.Where(g => g.transform.parent == null && !g.kept).ToList())
				Object.Destroy(g);
		}

		/// <summary>
		/// Quit and OpenURL only log here; Unity closes the running player and opens the address in
		/// the system browser.
		/// </summary>
		public static void Quit() => Debug.Log("Application.Quit");
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		private static int level;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => level = index;
	}

	public static class GUI
	{
		// True when the host's click of this frame falls inside the button.
		public static bool Button(Rect position, string text) => EngineHost.click is { } c && position.Contains(c.x, c.y);
	}

	public static class Gizmos
	{
		public static Color color;
		public static readonly List<(Vector3 center, Vector3 size, Color color)> drawn = new List<(Vector3, Vector3, Color)>();
		public static void DrawCube(Vector3 center, Vector3 size) => drawn.Add((center, size, color));
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : default;
	}

	public class AudioClip : Object
	{
	}

	// With playOnAwake, its clip plays each time it is enabled; disabling stops it.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool mute;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only logs the clip's name; Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot " + clip?.name);
		private void OnEnable() => isPlaying = playOnAwake && clip;
		private void OnDisable() => isPlaying = false;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float normalizedTime;
		public float length;
		internal double endsAt;
	}

	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private AnimationState playing;

		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;

		// For the host: a clip's state, as an imported clip of that length gives it.
		public void AddClip(string name, float length) => states[name] = new AnimationState { name = name, length = length };

		// Plays from normalizedTime at speed; it runs until it reaches the start or the end.
		public bool Play(string name)
		{
			if (!states.TryGetValue(name, out playing))
			{
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			var left = playing.speed >= 0 ? 1 - playing.normalizedTime : playing.normalizedTime;
			playing.endsAt = EngineHost.now + (playing.speed == 0 ? double.MaxValue : left * playing.length / Math.Abs(playing.speed));
			return true;
		}

		public bool IsPlaying(string name) => live && playing?.name == name && EngineHost.now < playing.endsAt;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.scene.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
		public Vector3 point;
		public Vector3 normal;
	}

	public class WheelCollider : Collider
	{
		// Set by the host's physics each step.
		public WheelHit groundHit;
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = groundHit;
			// Always reports contact here; Unity's GetGroundHit returns false when the wheel
			// touches nothing.
			return true;
		}
	}
}
