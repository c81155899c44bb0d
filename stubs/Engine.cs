// Plain stand-in for Unity's engine: objects, messages, coroutines, levels, prefabs and a frame loop driven
// by the example host. Not Unity; only what the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Time moves exactly 1/30 s per frame, so Time.deltaTime is constant, unlike Unity's
		/// measured frame time.
		/// </summary>
		public const float FrameTime = 1f / 30;
		static int frame;
		public static bool quit;
		public static List<GameObject> live = new List<GameObject>();
		static List<(string name, Action build)> levels = new List<(string, Action)>();
		static List<Routine> routines = new List<Routine>();
		static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static List<GameObject> doomed = new List<GameObject>();
		static bool building;
		static int pendingLevel = -1;
		static float levelStart;

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public Func<bool> ready;
			public bool done;
		}

		public static void AddLevel(string name, Action build) => levels.Add((name, build));

		/// <summary>Takes an object and its children out of the running level; path makes it a Resources entry.</summary>
		public static void Prefab(GameObject prefab, string path = null)
		{
			live.Remove(prefab);
			prefab.prefab = true;
			foreach (var child in prefab.transform.children)
				Prefab(child.gameObject);
			if (path != null)
				Resources.prefabs[path] = prefab;
		}

		public static void Load(int index)
		{
			// The old level's objects are only flagged destroyed; Unity would send them OnDisable
			// and OnDestroy.
			foreach (var g in live)
				g.destroyed = true;
			live.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			pendingLevel = -1;
			Application.loadedLevel = index;
			levelStart = Time.time;
			Console.WriteLine("level " + index + " " + levels[index].name);
			building = true;
			levels[index].build();
			building = false;
			foreach (var g in live.Where(g => g.transform.parent == null && g.activeSelf).ToList())
				Switch(g, true);
		}

		internal static void Request(int index) => pendingLevel = index;

		public static int Index(string name) => levels.FindIndex(l => l.name == name);

		public static void Frame()
		{
			frame++;
			Time.time = frame * FrameTime;
			Time.timeSinceLevelLoad = Time.time - levelStart;
			// Only OnMouseDown is sent, to every script on the hit object; Unity also sends
			// OnMouseUp, OnMouseDrag, OnMouseEnter and OnMouseExit.
			if (Input.down && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				hit.collider.gameObject.SendMessage("OnMouseDown");
			var scripts = live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in scripts.Where(b => !b.started && Runs(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in scripts.Where(b => b.started && Runs(b)))
				Call(b, "Update");
			foreach (var r in routines.ToList())
				if (!r.done && r.ready())
					Step(r);
			routines.RemoveAll(r => r.done);
			foreach (var b in scripts.Where(b => b.started && Runs(b)))
				Call(b, "LateUpdate");
			foreach (var i in invokes.Where(i => i.due <= Time.time + 1e-4f).ToList())
			{
				invokes.Remove(i);
				Call(i.owner, i.method);
			}
			foreach (var g in doomed)
				Kill(g);
			doomed.Clear();
			Input.down = Input.up = false;
			Input.key = null;
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		static bool Runs(MonoBehaviour b) => b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

		/// <summary>Calls a message by name whatever its access; like Unity, an exception is logged and play goes on.</summary>
		internal static void Call(object target, string method, object arg = null)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Safe(() => m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }));
		}

		static void Safe(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				var inner = e is TargetInvocationException t ? t.InnerException : e;
				Console.WriteLine(inner.GetType().Name + ": " + inner.Message);
			}
		}

		/// <summary>Awake (once) and OnEnable, or OnDisable, for an object whose active state changed, and its active children.</summary>
		internal static void Switch(GameObject g, bool on)
		{
			if (building || g.prefab || g.destroyed)
				return;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (on && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				if (b.enabled && b.awoken)
					Call(b, on ? "OnEnable" : "OnDisable");
			}
			if (!on)
				StopAll(g);
			foreach (var child in g.transform.children.ToList())
				if (child.gameObject.activeSelf)
					Switch(child.gameObject, on);
		}

		static void StopAll(GameObject g) => routines.ForEach(r => r.done |= r.owner.gameObject == g);

		internal static void Destroy(GameObject g) => doomed.Add(g);

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			live.Remove(g);
			StopAll(g);
			invokes.RemoveAll(i => i.owner.gameObject == g);
			foreach (var child in g.transform.children.ToList())
				Kill(child.gameObject);
			g.transform.parent = null;
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body, string name = null) => Step(new Routine { owner = owner, body = body, name = name });

		internal static void Stop(MonoBehaviour owner, string name) => routines.ForEach(r => r.done |= r.owner == owner && r.name == name);

		internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Time.time + delay));

		static void Step(Routine r)
		{
			bool more = false;
			Safe(() => more = r.body.MoveNext());
			if (!more)
			{
				r.done = true;
				return;
			}
			int since = frame;
			if (r.body.Current is WaitForSeconds wait)
			{
				float due = Time.time + wait.seconds;
				r.ready = () => Time.time >= due - 1e-4f;
			}
			else if (r.body.Current is CustomYieldInstruction c)
				r.ready = () => !c.keepWaiting;
			else
				r.ready = () => frame > since;
			if (!routines.Contains(r))
				routines.Add(r);
		}
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			// Anything but a GameObject throws InvalidCastException here; Unity clones a passed
			// component's whole object and returns the copied component.
			var g = (GameObject)original;
			return Instantiate(g, g.transform.position, g.transform.rotation);
		}

		/// <summary>A live copy named "NAME(Clone)"; fields that pointed into the original point at the matching copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copy = Copy((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Clones are shallow copies of every instance field, private ones too; only a field
			// holding an Object of the copied tree is repointed, so arrays and lists stay shared
			// with the original, unlike Unity.
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var match))
							f.SetValue(c, match);
			if (copy.activeSelf)
				Engine.Switch(copy, true);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject is destroyed, with no OnDisable or OnDestroy; Unity would also
			// remove a passed component and send both messages.
			if (obj is GameObject g)
				Engine.Destroy(g);
		}

		public override string ToString() => GetType().Name;
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;
		internal bool prefab, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public GameObject gameObject => this;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (transform.parent == null || transform.parent.gameObject.activeInHierarchy)
				Engine.Switch(this, value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Adding a script runs no Awake or OnEnable; Unity calls them at once on an active
			// object, but here they wait until Switch turns the object on.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public void SendMessage(string methodName, object value = null)
		{
			// A message no script implements is skipped silently; Unity's SendMessage logs an
			// error by default.
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);

		public void StartCoroutine(string methodName)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) => Engine.Stop(this, methodName);

		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			// Only the parent's position is added; parent rotation and scale are ignored, unlike
			// Unity.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public class WaitUntil : CustomYieldInstruction
	{
		Func<bool> predicate;

		public WaitUntil(Func<bool> predicate) => this.predicate = predicate;

		public override bool keepWaiting => !predicate();
	}

	public static class Time
	{
		public static float time, timeSinceLevelLoad;

		public static float deltaTime => Engine.FrameTime;
	}

	/// <summary>Set by the host: the press, hold and release of the one pointer, the tilt and a key.</summary>
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool down, held, up;
		public static KeyCode? key;

		/// <summary>
		/// The button number is ignored, so every button reports the one pointer; Unity tracks each
		/// button separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => down;

		public static bool GetMouseButton(int button) => held;

		public static bool GetMouseButtonUp(int button) => up;

		public static bool GetKeyDown(KeyCode code) => key == code;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	/// <summary>One orthographic mapping: 100 pixels to a world unit, the screen's middle at the camera.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first live object with any Camera, enabled or not; Unity wants the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.live.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(transform.position.x + (p.x - Screen.width / 2f) / 100, transform.position.y + (p.y - Screen.height / 2f) / 100, p.z);

		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3((p.x - transform.position.x) * 100 + Screen.width / 2f, (p.y - transform.position.y) * 100 + Screen.height / 2f, p.z);

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p));
	}

	/// <summary>Straight into the screen from its origin.</summary>
	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin) => this.origin = origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>A box around its object's position, 1 by 1 unless its size is set.</summary>
	public class Collider : Component
	{
		public Vector2 size = Vector2.one;

		internal bool Holds(Vector3 p) => Math.Abs(p.x - transform.position.x) <= size.x / 2 && Math.Abs(p.y - transform.position.y) <= size.y / 2;
	}

	public static class Physics
	{
		/// <summary>Hits the nearest active object whose collider holds the ray's point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit
			{
				collider = Engine.live.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>())
					.Where(c => c != null && c.Holds(ray.origin)).OrderBy(c => c.transform.position.z).FirstOrDefault()
			};
			return hitInfo.collider != null;
		}
	}

	public static class Application
	{
		public static bool isEditor;
		public static int loadedLevel;
		public static string openedURL;

		public static void LoadLevel(int index) => Engine.Request(index);

		public static void LoadLevel(string name) => Engine.Request(Engine.Index(name));

		public static void OpenURL(string url)
		{
			openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path) => prefabs.GetValueOrDefault(path);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept for the run only.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out var v) ? (int)v : 0;

		public static void SetInt(string key, int value) => values[key] = value;

		public static string GetString(string key) => values.TryGetValue(key, out var v) ? (string)v : "";

		public static void SetString(string key, string value) => values[key] = value;

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void Save() { }
	}
}
