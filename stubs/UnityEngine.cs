// Stand-in for the Unity engine's object model (UnityEngine): not the engine, a plain replacement
// that lets the game's scripts run in a .NET process. Objects, components, the lifecycle calls,
// SendMessage and coroutines are played here; EngineHost is what a host drives frames with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		public static void Destroy(Object o)
		{
			var g = (GameObject)o;
			var tree = g.Tree().ToList();
			g.transform.parent = null;
			foreach (var x in tree)
			{
				x.destroyed = true;
				GameObject.scene.Remove(x);
				foreach (var c in x.components.ToList())
				{
					c.destroyed = true;
					c.Refresh();
				}
			}
		}

		// Marks the root of the object's hierarchy to outlive Application.LoadLevel.
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).transform.root.gameObject.kept = true;

		public static Object FindObjectOfType(Type type) =>
			GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			scene.Add(this);
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		internal IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Tree()));

		// Components whose object becomes active or inactive in the hierarchy get their calls.
		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (var g in Tree().ToList())
				foreach (var c in g.components.ToList())
					c.Refresh();
		}

		// Like a scene's serializer, fills null public arrays and strings before Awake can run.
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(c) == null))
			{
				if (f.FieldType.IsArray)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType == typeof(string))
					f.SetValue(c, "");
			}
			components.Add(c);
			c.Refresh();
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T[] GetComponentsInChildren<T>() =>
			Tree().Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		// Calls the named method on every component that has it; an IEnumerator result runs as a coroutine.
		public void SendMessage(string methodName, object value = null)
		{
			var found = false;
			foreach (var c in components.ToList())
				found |= value == null ? EngineHost.Call(c, methodName) : EngineHost.Call(c, methodName, value) || EngineHost.Call(c, methodName);
			if (!found)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal bool awake, live;
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		internal virtual bool isEnabled => true;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

		// Awake once the object is first active; OnEnable/OnDisable when that and enabled change.
		internal void Refresh()
		{
			var active = gameObject.activeInHierarchy;
			if (active && !awake)
			{
				awake = true;
				EngineHost.Call(this, "Awake");
			}
			if (!active)
				EngineHost.StopCoroutines(this);
			var on = active && isEnabled;
			if (on == live)
				return;
			live = on;
			EngineHost.Call(this, on ? "OnEnable" : "OnDisable");
		}
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;
		internal override bool isEnabled => _enabled;
		public bool enabled
		{
			get => _enabled;
			set
			{
				_enabled = value;
				if (gameObject != null)
					Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine to its first yield now; EngineHost resumes it when its wait is over.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			EngineHost.coroutines.Add(co);
			EngineHost.Advance(co);
			return co;
		}
	}

	public sealed class Coroutine
	{
		internal Component owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal bool stopped;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		// World position and rotation; a child does not move with its parent here.
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Transform root => parent == null ? this : parent.root;

		public Transform parent
		{
			get => _parent;
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
			}
		}

		public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host's frame driver: Step runs one frame as the engine would, Clear empties the scene.
	/// </summary>
	public static class EngineHost
	{
		private const float fixedStep = 0.02f;
		internal static double now, fixedNow;
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static (float x, float y)? click;
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Pending Start, FixedUpdate in 0.02 s steps, Update, due coroutines, then OnGUI.
		public static void Step(float deltaTime = fixedStep)
		{
			Application.FinishLoad();
			foreach (var b in Behaviours().Where(b => b.live && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			now += deltaTime;
			Time.deltaTime = fixedStep;
			for (; fixedNow + fixedStep <= now + 1e-6; fixedNow += fixedStep)
				Each("FixedUpdate");
			Time.deltaTime = deltaTime;
			Each("Update");
			foreach (var co in coroutines.ToList().Where(co => !co.stopped && co.wakeAt <= now + 1e-6))
				Advance(co);
			Each("OnGUI");
			click = null;
		}

		public static void Run(float seconds)
		{
			for (var i = 0; i < Math.Round(seconds / fixedStep); i++)
				Step();
		}

		// A click at a screen point, seen by GUI.Button in the next OnGUI pass.
		public static void Click(float x, float y) => click = (x, y);

		public static void Clear()
		{
			GameObject.scene.Clear();
			coroutines.Clear();
			now = fixedNow = 0;
			click = null;
		}

		private static IEnumerable<MonoBehaviour> Behaviours() =>
			GameObject.scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();

		private static void Each(string method)
		{
			foreach (var b in Behaviours())
				if (b.live && b.started)
					Call(b, method);
		}

		internal static bool Call(Component c, string name, params object[] args)
		{
			var key = (c.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
			if (m == null)
				return false;
			if (m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine && c is MonoBehaviour b)
				b.StartCoroutine(routine);
			return true;
		}

		internal static void Advance(Coroutine co)
		{
			if (co.routine.MoveNext() && !co.stopped)
				co.wakeAt = now + (co.routine.Current is WaitForSeconds w ? w.seconds : 0);
			else
			{
				co.stopped = true;
				coroutines.Remove(co);
			}
		}

		internal static void StopCoroutines(Component owner)
		{
			foreach (var co in coroutines.Where(co => co.owner == owner))
				co.stopped = true;
			coroutines.RemoveAll(co => co.owner == owner);
		}
	}
}
