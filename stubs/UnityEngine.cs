// Stand-in for the UnityEngine runtime (a plain stand-in: Unity is not rebuilt). Objects, components
// and a single-threaded frame loop with Unity's order: Awake on load, Start before a component's first
// Update, Update, coroutines and Invokes, OnGUI. No rendering and no real physics: a Rigidbody moves
// by its velocity and stops on the road at y 0. Only the members the game calls are here; the host's
// own API is the class Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool noA = !a, noB = !b;
			return noA || noB ? noA && noB : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

		/// <summary>A new copy of a prefab from Resources.Load, made by the host's builder for it.</summary>
		public static Object Instantiate(Object original)
		{
			// In this stub Instantiate works only on a GameObject registered as a prefab, which it
			// rebuilds with its builder; Unity copies any Object, with its current state.
			var made = ((GameObject)original).maker();
			made.name = original.name + "(Clone)";
			Engine.AwakeAll();
			return made;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal Func<GameObject> maker;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was && !activeInHierarchy) Engine.StopInactiveRoutines();
			if (!was && activeInHierarchy) Engine.AwakeAll();
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			// AddComponent here runs no Awake; a new script wakes only at the next AwakeAll (a
			// load, an activation or an Instantiate), whereas Unity calls Awake at once on an
			// active object.
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Find here matches the exact name only, while Unity also takes a path with slashes. A tag
		/// that is not defined gives null or an empty array in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }

		/// <summary>Calls the named method, whatever its access, on each script of an active object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// When no script has the method this stub does nothing, while Unity's SendMessage by
			// default logs an error for a message with no receiver.
			if (!activeInHierarchy) return;
			foreach (var mb in components.OfType<MonoBehaviour>().ToList())
				if (value == null) Engine.Call(mb, methodName); else Engine.Call(mb, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName)); }
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, at = Time.now + time }); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool done; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(1, 1, 1, 1);

		/// <summary>The position's x and y as fractions of the screen, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			var p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUIStyle { public int fontSize; }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying turns true and stays so, while Unity clears it when the clip ends; PlayOneShot
		/// plays nothing here.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip shot) { }
	}

	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string animation) { playing = animation; }
	}

	public class Camera : Behaviour { }

	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		/// <summary>A force on a body of mass 1, for this frame: velocity changes by force times deltaTime.</summary>
		public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * Time.deltaTime; }

		/// <summary>One frame's move; a body at or above the road at y 0 stays on it.</summary>
		internal void Step(float dt)
		{
			if ((constraints & RigidbodyConstraints.FreezePosition) != 0) return;
			var p = transform.position;
			var n = p + velocity * dt;
			if (p.y >= 0 && n.y < 0) n.y = 0;
			transform.position = n;
		}
	}

	public class Collider : Component { public bool isTrigger; }

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	internal static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public object wait; public int frame; public double until; public Coroutine handle = new Coroutine(); }
		internal class Pending { public MonoBehaviour owner; public string method; public double at; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static string scene, pendingScene;
		internal static int frame;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		const double Epsilon = 1e-6;

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		static List<MonoBehaviour> Scripts() { return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a method by name, whatever its access; a value of another type than its parameter's is an error, as in Unity.</summary>
		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			var m = Find(mb.GetType(), name);
			if (m == null) return null;
			var ps = m.GetParameters();
			var a = ps.Select((p, i) => i >= args.Length ? null : args[i]).ToArray();
			try { return m.Invoke(mb, a); }
			catch (TargetInvocationException e) { Report(e.InnerException, mb, name); return null; }
			catch (ArgumentException e) { Report(e, mb, name); return null; }
		}

		/// <summary>A script's exception, as Unity's console shows it; the caller goes on.</summary>
		static void Report(Exception e, MonoBehaviour mb, string method)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + mb.GetType().Name + "." + method + ")");
		}

		internal static void AwakeAll()
		{
			foreach (var mb in Scripts())
				if (!mb.awoken && mb.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			if (!owner.gameObject.activeInHierarchy) { r.handle.done = true; return r.handle; }
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.it.MoveNext(); }
			catch (Exception e) { Report(e, r.owner, r.it.GetType().Name.Split('<', '>')[1]); more = false; }
			if (!more) { r.handle.done = true; return; }
			r.wait = r.it.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w) r.until = Time.now + w.seconds;
		}

		static bool Ready(Routine r)
		{
			switch (r.wait)
			{
				case WaitForSeconds _: return Time.now + Epsilon >= r.until;
				case WWW www: return www.isDone;
				case Coroutine c: return c.done;
				default: return frame > r.frame;
			}
		}

		internal static void StopInactiveRoutines()
		{
			foreach (var r in routines)
				if (!r.owner.gameObject.activeInHierarchy) r.handle.done = true;
		}

		internal static void Load(string name)
		{
			pendingScene = null;
			foreach (var g in objects)
			{
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			iTween.Clear();
			scene = name;
			scenes[name]();
			AwakeAll();
		}

		internal static void Frame()
		{
			frame++;
			// deltaTime is always timeScale over 60 here, unlike Unity's, which follows each
			// frame's real time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.now += Time.deltaTime;
			bool starting = true;
			while (starting)
			{
				starting = false;
				foreach (var mb in Scripts())
					if (!mb.started && mb.awoken && Runs(mb)) { mb.started = starting = true; Call(mb, "Start"); }
			}
			foreach (var rb in Active().Select(g => g.GetComponent<Rigidbody>()).Where(rb => rb != null))
				rb.Step(Time.deltaTime);
			foreach (var mb in Scripts())
				if (mb.started && Runs(mb)) Call(mb, "Update");
			iTween.Tick();
			foreach (var r in routines.ToList())
				if (!r.handle.done && (!r.owner || !r.owner.gameObject.activeInHierarchy)) r.handle.done = true;
				else if (!r.handle.done && Ready(r)) Step(r);
			routines.RemoveAll(r => r.handle.done);
			foreach (var p in invokes.Where(p => Time.now + Epsilon >= p.at).OrderBy(p => p.at).ToList())
			{
				invokes.Remove(p);
				if (p.owner) Call(p.owner, p.method);
			}
			foreach (var mb in Scripts())
				if (mb.started && Runs(mb)) Call(mb, "OnGUI");
			Input.EndFrame();
			if (pendingScene != null) Load(pendingScene);
		}
	}
}
