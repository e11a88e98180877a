// Stand-in for the Unity engine, which can't be had here: a plain runtime of objects, components,
// frames at a fixed step, coroutines, invokes and scene loads, with the members that the game's
// scripts and the console host in example/ call. It draws, plays and simulates nothing.
// Host side (no Unity member): Application.Boot, Application.Frame, Application.hasQuit and
// GameObject.Prefab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only this conversion treats a destroyed object as missing; == null stays false for it,
		/// whereas Unity's == counts destroyed objects as null.
		/// </summary>
		public static implicit operator bool (Object obj) { return obj != null && !obj.destroyed; }

		public override string ToString () { return name; }

		/// <summary>Copies the original's tree into the scene; the copy is named "NAME(Clone)".</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate (original, position, rotation);
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float t)
		{
			if (obj != null)
				Engine.destroys.Add (new KeyValuePair<Object, double> (obj, Engine.clock + t));
		}

		public static void DontDestroyOnLoad (Object obj) { Engine.GameObjectOf (obj).transform.root.gameObject.keep = true; }

		/// <summary>The components of type T on active objects of the loaded scene.</summary>
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return Engine.Live ().SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool prefab, keep;
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			Attach (new Transform ());
		}

		/// <summary>Host side: an object kept outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab (string name)
		{
			GameObject obj = new GameObject (name);
			obj.prefab = true;
			return obj;
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		/// <summary>
		/// Activation only calls Awake and deactivation only clears coroutines; Unity also sends
		/// OnEnable and OnDisable.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value)
				Engine.AwakeTree (this);
			else
				foreach (MonoBehaviour b in Engine.Tree (this).SelectMany (g => g.components).OfType<MonoBehaviour> ())
					b.coroutines.Clear ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			Attach (component);
			// During a scene build Awake is put off until Load has made the whole scene, whereas
			// Unity calls it inside AddComponent.
			if (!Engine.building)
				Engine.AwakeTree (this);
			return component;
		}

		internal void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type)
		{
			return components.FirstOrDefault (c => c.GetType ().Name == type);
		}

		/// <summary>Calls the method on each component that has it, whatever its visibility.</summary>
		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				if (Engine.Method (c.GetType (), methodName) != null) {
					received = true;
					Engine.Call (c, methodName);
				}
			}
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The whole name is compared, so a path with '/' finds nothing here, while Unity walks it
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.Live ().FirstOrDefault (g => g.name == name);
		}

		/// <summary>
		/// An unknown tag gives null here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Live ().FirstOrDefault (g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so turning it on or off sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine (this, routine);
			coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Engine.Call (this, methodName));
		}

		public void StopAllCoroutines () { coroutines.Clear (); }

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invocation { owner = this, method = methodName, due = Engine.clock + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}
	}

	public sealed class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		double until;
		Coroutine waitFor;
		internal int lastFrame;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>Runs the routine to its next yield, unless what it waits for is still going.</summary>
		internal void Step ()
		{
			lastFrame = Engine.frame;
			if (done || !Engine.Due (until) || (waitFor != null && !waitFor.done))
				return;
			waitFor = null;
			try {
				done = !routine.MoveNext ();
			} catch (Exception e) {
				done = true;
				Debug.LogError (e);
			}
			if (done)
				return;
			object current = routine.Current;
			if (current is WaitForSeconds)
				until = Engine.clock + ((WaitForSeconds)current).seconds;
			else if (current is Coroutine)
				waitFor = (Coroutine)current;
			else if (current is IEnumerator)
				waitFor = owner.StartCoroutine ((IEnumerator)current);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>World position; a child keeps its offset from its parent.</summary>
		public Vector3 position {
			// Children keep only an offset, so turning a parent moves nothing, whereas Unity turns
			// its children with it.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 forward { get { return rotation.facing.normalized; } }
		public Vector3 right { get { return new Vector3 (forward.z, 0, -forward.x).normalized; } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		/// <summary>The direct child of that name, active or not.</summary>
		public Transform Find (string name) { return children.FirstOrDefault (c => c.name == name); }

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0)
				rotation = new Quaternion (direction);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : this; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			return a + (b - a) * t;
		}

		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	/// <summary>Keeps only the direction it faces; identity faces +z.</summary>
	public struct Quaternion
	{
		internal readonly Vector3 facing;

		internal Quaternion (Vector3 facing) { this.facing = facing; }

		public static Quaternion identity { get { return new Quaternion (new Vector3 (0, 0, 1)); } }
	}

	public static class Mathf
	{
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>The bound max is left out, also when min is above max.</summary>
		public static int Range (int min, int max)
		{
			if (min < max)
				return random.Next (min, max);
			return min > max ? random.Next (max + 1, min + 1) : min;
		}

		/// <summary>
		/// Max is never returned here, while Unity's float Range includes it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }

		public static void LogError (object message) { Console.Error.WriteLine ("Error: " + message); }
	}

	public static class Time
	{
		internal const float step = 1 / 30f;
		public static float timeScale = 1;
		/// <summary>
		/// Each frame is 1/30 s of game time scaled by timeScale, whatever the real time; Unity
		/// measures the frame that passed.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
	}

	/// <summary>Kept in memory while the program runs.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) { values [key] = value; }

		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get { return Engine.scenes [loadedLevel].Item1; } }
		public static bool isLoadingLevel { get { return Engine.pending >= 0; } }
		public static bool hasQuit { get; private set; }

		public static void LoadLevel (string name)
		{
			int index = Engine.scenes.FindIndex (s => s.Item1 == name);
			if (index < 0)
				Debug.LogError ("Level '" + name + "' is not in the build settings");
			else
				LoadLevel (index);
		}

		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel (int index) { Engine.pending = index; }

		/// <summary>
		/// Prints the link instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine (url); }

		public static void Quit () { hasQuit = true; }

		/// <summary>Host side: forgets every object and loads the first of these scenes.</summary>
		public static void Boot (params Tuple<string, Action>[] scenes)
		{
			foreach (GameObject g in Engine.objects.ToArray ())
				Engine.DestroyNow (g);
			Engine.scenes = scenes.ToList ();
			Engine.invokes.Clear ();
			Engine.destroys.Clear ();
			Time.timeScale = 1;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			hasQuit = false;
			Load (0);
		}

		/// <summary>Host side: runs one frame.</summary>
		public static void Frame ()
		{
			Engine.Frame ();
			if (Engine.pending >= 0)
				Load (Engine.pending);
		}

		static void Load (int index)
		{
			foreach (GameObject g in Engine.objects.ToArray ())
				if (!g.transform.root.gameObject.keep)
					Engine.DestroyNow (g);
			loadedLevel = index;
			Engine.building = true;
			try {
				Engine.scenes [index].Item2 ();
			} finally {
				Engine.building = false;
				Engine.pending = -1;
			}
			foreach (GameObject g in Engine.objects.ToArray ())
				Engine.AwakeTree (g);
		}
	}

	/// <summary>The runtime behind the members above.</summary>
	static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double due;
			internal float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		internal static List<Tuple<string, Action>> scenes = new List<Tuple<string, Action>> ();
		internal static double clock;
		internal static int frame, pending = -1;
		internal static bool building;

		internal static IEnumerable<GameObject> Live ()
		{
			return objects.Where (g => g.inScene && g.activeInHierarchy);
		}

		internal static GameObject GameObjectOf (Object obj)
		{
			return obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
		}

		/// <summary>Whether a moment on the scaled clock has come.</summary>
		internal static bool Due (double moment) { return moment <= clock + 1e-6; }

		internal static IEnumerable<GameObject> Tree (GameObject g)
		{
			return new [] { g }.Concat (g.transform.Cast<Transform> ().SelectMany (t => Tree (t.gameObject)));
		}

		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();

		internal static MethodInfo Method (Type type, string name)
		{
			Tuple<Type, string> key = Tuple.Create (type, name);
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				for (Type t = type; method == null && t != null; t = t.BaseType)
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name);
				methods [key] = method;
			}
			return method;
		}

		/// <summary>Calls a message by name; an exception is logged, as Unity does, and the frame goes on.</summary>
		internal static object Call (Component target, string name, params object[] args)
		{
			MethodInfo method = Method (target.GetType (), name);
			if (method == null)
				return null;
			try {
				return method.Invoke (target, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}

		static bool Alive (MonoBehaviour b) { return !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy; }

		/// <summary>Awakes the behaviours of the active objects under g that are not awake yet.</summary>
		internal static void AwakeTree (GameObject g)
		{
			if (!g.inScene || !g.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in Tree (g).Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ()) {
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
			}
		}

		internal static void Frame ()
		{
			// A frame runs Start, Update, due invokes, coroutines, OnRenderImage and due destroys
			// in that order; FixedUpdate, LateUpdate and OnGUI, which Unity calls, never run here.
			frame++;
			clock += Time.deltaTime;
			List<MonoBehaviour> behaviours = objects.Where (g => g.inScene).SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && b.awoken && b.enabled && Alive (b)) {
					b.started = true;
					IEnumerator routine = Call (b, "Start") as IEnumerator;
					if (routine != null)
						b.StartCoroutine (routine);
				}
			}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.enabled && Alive (b))
					Call (b, "Update");
			foreach (Invocation i in invokes.ToList ()) {
				if (!Due (i.due) || !invokes.Contains (i))
					continue;
				if (i.rate < 0)
					invokes.Remove (i);
				else
					i.due += i.rate;
				Call (i.owner, i.method);
			}
			foreach (MonoBehaviour b in behaviours)
				foreach (Coroutine c in b.coroutines.ToList ())
					if (c.lastFrame != frame && Alive (b) && b.coroutines.Contains (c)) {
						c.Step ();
						if (c.done)
							b.coroutines.Remove (c);
					}
			RenderTexture source = new RenderTexture ("frame " + frame), screen = new RenderTexture ("screen");
			foreach (MonoBehaviour b in behaviours)
				if (b.enabled && Alive (b))
					Call (b, "OnRenderImage", source, screen);
			foreach (KeyValuePair<Object, double> d in destroys.ToList ()) {
				if (Due (d.Value)) {
					destroys.Remove (d);
					DestroyNow (d.Key);
				}
			}
		}

		internal static void DestroyNow (Object obj)
		{
			// No OnDisable or OnDestroy is sent, as Unity would send them.
			if (obj.destroyed || obj is Transform)
				return;
			GameObject g = obj as GameObject;
			if (g != null) {
				foreach (Transform child in g.transform)
					DestroyNow (child.gameObject);
				foreach (Component c in g.components.Skip (1).ToList ())
					DestroyNow (c);
				g.transform.parent = null;
				g.transform.destroyed = true;
				objects.Remove (g);
			} else {
				Component c = (Component)obj;
				c.gameObject.components.Remove (c);
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) {
					b.coroutines.Clear ();
					invokes.RemoveAll (i => i.owner == b);
				}
			}
			obj.destroyed = true;
		}

		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject source = GameObjectOf (original);
			GameObject copy = CopyTree (source, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies.Where (p => p.Key is Component && !(p.Key is Transform)))
				CopyFields ((Component)pair.Key, (Component)pair.Value, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			AwakeTree (copy);
			return copies [original];
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.active = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copies [source] = copy;
			copies [source.transform] = copy.transform;
			foreach (Component c in source.components.Skip (1)) {
				Component component = (Component)Activator.CreateInstance (c.GetType ());
				copy.Attach (component);
				copies [c] = component;
			}
			foreach (Transform child in source.transform)
				CopyTree (child.gameObject, copy.transform, copies);
			return copy;
		}

		/// <summary>Copies the fields of the script and the stand-in classes, pointing references inside the tree at the copies.</summary>
		static void CopyFields (Component source, Component copy, Dictionary<Object, Object> copies)
		{
			// Private fields are copied too, while Unity's Instantiate copies only serialized
			// ones; readonly fields keep what the new component's constructor set.
			for (Type t = source.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly)
						continue;
					object value = f.GetValue (source);
					Array array = value as Array;
					if (array != null && typeof(Object).IsAssignableFrom (array.GetType ().GetElementType ())) {
						Array mapped = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
						for (int i = 0; i < array.Length; i++)
							mapped.SetValue (Map (array.GetValue (i), copies), i);
						value = mapped;
					}
					f.SetValue (copy, Map (value, copies));
				}
			}
			if (source is Behaviour)
				((Behaviour)copy).enabled = ((Behaviour)source).enabled;
		}

		static object Map (object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			return value is Object && copies.TryGetValue ((Object)value, out copy) ? copy : value;
		}
	}
}
