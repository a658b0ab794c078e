// Stand-in for UnityEngine's static services (a plain stand-in: Unity is not rebuilt): input fed by
// the host, scaled time, a fixed screen, layer rules, scene loading through the host's builders,
// PlayerPrefs in memory (optionally kept in a file), a real HTTP GET for WWW, and the host's API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum RuntimePlatform { LinuxPlayer, Android }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Input
	{
		internal static bool held, down;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		internal static void EndFrame() { down = false; keysDown.Clear(); keysUp.Clear(); }
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class Physics
	{
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignored.Add(pair); else ignored.Remove(pair);
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2))); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>The scene changes after the current frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.prefabs.TryGetValue(path, out var make) ? new GameObject(path, false) { maker = make } : null;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		/// <summary>Writes every key to the host's file, if it named one: key, tab, i or s, tab, value.</summary>
		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}

		internal static void Read(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
				values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : (object)parts[2];
		}
	}

	/// <summary>An asynchronous HTTP GET; error is set when it fails.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		public WWW(string url) { request = client.GetStringAsync(url); }
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return !isDone ? null : request.IsCompletedSuccessfully ? null : request.Exception?.GetBaseException().Message ?? "cancelled"; } }
		public string text { get { return isDone && request.IsCompletedSuccessfully ? request.Result : ""; } }
	}

	/// <summary>
	/// The host's side of the stand-in: it plays Unity's part for a program or a test. It registers
	/// scene builders and prefabs, runs frames and feeds the input and contacts.
	/// </summary>
	public static class Host
	{
		public static string SceneName { get { return Engine.scene; } }
		public static IEnumerable<GameObject> Objects { get { return Engine.objects; } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		/// <summary>Forgets every scene, prefab, object, key and setting.</summary>
		public static void Reset()
		{
			Engine.objects.Clear(); Engine.routines.Clear(); Engine.invokes.Clear();
			Engine.scenes.Clear(); Engine.prefabs.Clear();
			Engine.scene = Engine.pendingScene = null;
			iTween.Clear();
			Time.now = 0; Time.timeScale = 1; Time.deltaTime = 0;
			Input.held = Input.down = false; Input.keys.Clear(); Input.EndFrame();
			Input.mousePosition = Input.acceleration = Vector3.zero;
			Physics.ignored.Clear();
			PlayerPrefs.values.Clear(); PlayerPrefs.file = null;
		}

		public static void Scene(string name, Action build) { Engine.scenes[name] = build; }
		public static void Prefab(string name, Func<GameObject> make) { Engine.prefabs[name] = make; }
		public static void PrefsFile(string path) { PlayerPrefs.Read(path); }
		public static void Load(string name) { Engine.Load(name); }
		/// <summary>The player quits: as Unity does, PlayerPrefs are saved.</summary>
		public static void Quit() { PlayerPrefs.Save(); }
		public static void Frame() { Engine.Frame(); }
		public static void Run(float seconds) { for (int i = Mathf.RoundToInt(seconds * 60); i > 0; i--) Engine.Frame(); }

		public static void Press(Vector2 at) { Input.mousePosition = new Vector3(at.x, at.y, 0); Input.held = Input.down = true; }
		public static void Release() { Input.held = false; }
		public static void KeyDown(KeyCode key) { Input.keys.Add(key); Input.keysDown.Add(key); }
		public static void KeyUp(KeyCode key) { Input.keys.Remove(key); Input.keysUp.Add(key); }
		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }

		/// <summary>OnCollisionEnter on a's scripts; false where the two layers ignore each other.</summary>
		public static bool Collide(GameObject a, GameObject b)
		{
			return Contact(a, b, "OnCollisionEnter", new Collision { gameObject = b, collider = b.GetComponent<Collider>() });
		}

		/// <summary>OnTriggerEnter on a's scripts with b's collider; false where the layers ignore each other.</summary>
		public static bool Trigger(GameObject a, GameObject b) { return Contact(a, b, "OnTriggerEnter", b.GetComponent<Collider>()); }

		static bool Contact(GameObject a, GameObject b, string message, object with)
		{
			if (Physics.GetIgnoreLayerCollision(a.layer, b.layer)) return false;
			foreach (var mb in a.components.OfType<MonoBehaviour>().ToList()) Engine.Call(mb, message, with);
			return true;
		}
	}
}
