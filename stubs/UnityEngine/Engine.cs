// Stand-in for the Unity engine (UnityEngine): the frame loop, lifecycle callbacks, Invoke,
// coroutines, scene loading, time, input, PlayerPrefs and the web calls. Frames are 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>What the Unity player does for the scripts: it calls their lifecycle methods by name,
	/// runs the frames and loads the scenes that the host program lists in build order.</summary>
	public static class Engine
	{
		internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		/// <summary>
		/// Every frame advances scaled time by exactly this step times timeScale in this stub.
		/// Unity's frame time follows the real frame rate instead.
		/// </summary>
		public const float FrameTime = 1 / 60f;
		public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)> ();
		/// <summary>Exceptions thrown by callbacks, Invokes and coroutines, printed and counted.</summary>
		public static int Errors;
		public static bool Quit;
		internal static readonly List<GameObject> Live = new List<GameObject> ();
		internal static int scene = -1;
		static int? nextScene;
		static bool building, unloading;
		static readonly List<Component> toStart = new List<Component> ();
		static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<(GameObject go, float at)> doomed = new List<(GameObject, float)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		class Routine { public MonoBehaviour owner; public IEnumerator it; public object wait; public float until; public bool done; }

		/// <summary>Ends every object as a scene unload does and starts the engine afresh, PlayerPrefs empty.</summary>
		public static void Reset ()
		{
			Unload (Live.ToList ());
			toStart.Clear (); invokes.Clear (); routines.Clear (); doomed.Clear ();
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = Time.smoothDeltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Errors = 0; Quit = false; nextScene = null; scene = -1;
			PlayerPrefs.DeleteAll ();
		}

		/// <summary>Builds the scene at once, as the player does for its first scene.</summary>
		public static void Open (int index)
		{
			scene = index;
			Time.timeSinceLevelLoad = 0;
			int first = Live.Count;
			building = true;
			try { Scenes [index].build (); } finally { building = false; }
			foreach (var g in Live.Skip (first).ToList ())
				if (g.activeInHierarchy) foreach (var c in g.components.ToList ()) Wake (c);
		}

		internal static void Load (string name) => Load (Scenes.FindIndex (s => s.name == name));
		internal static void Load (int index) => nextScene = index;

		/// <summary>Marks a built object as a prefab: kept out of the scene, for Instantiate.</summary>
		public static void Prefab (GameObject go)
		{
			Live.Remove (go);
			foreach (var t in go.transform.children) Prefab (t.gameObject);
		}

		public static void Frame ()
		{
			// smoothDeltaTime equals deltaTime here, unlike Unity, which smooths it over recent
			// frames. realtimeSinceStartup also grows by the fixed step rather than by wall-clock
			// time.
			Time.deltaTime = Time.smoothDeltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			Input.Next ();
			while (toStart.Count > 0) {
				var c = toStart [0];
				toStart.RemoveAt (0);
				if (!c.started && Running (c)) { c.started = true; Message (c, "Start"); }
			}
			foreach (var c in Live.Where (g => g.activeInHierarchy).SelectMany (g => g.components).ToList ())
				if (c.started && Running (c)) { Message (c, "Update"); c.updated = true; }
			foreach (var i in invokes.Where (i => i.at <= Time.time).ToList ()) {
				invokes.Remove (i);
				if (!i.owner.destroyed) Message (i.owner, i.method);
			}
			foreach (var r in routines.ToList ())
				if (!r.done && (r.wait is WaitForSeconds s ? s.now >= r.until : !(r.wait is WWW w) || w.isDone)) Step (r);
			routines.RemoveAll (r => r.done);
			foreach (var d in doomed.Where (d => d.at <= Time.time).ToList ()) {
				doomed.Remove (d);
				if (!d.go.destroyed) Unload (d.go.transform.GetComponentsInChildren<Transform> ().Select (t => t.gameObject).ToList ());
			}
			if (nextScene is int next) {
				nextScene = null;
				Unload (Live.Where (g => !Root (g).kept).ToList ());
				Open (next);
			}
		}

		static bool Running (Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		internal static GameObject Root (GameObject g) => g.transform.parent == null ? g : Root (g.transform.parent.gameObject);

		/// <summary>OnDisable for all that is active while every object can still be found, then OnDestroy.</summary>
		static void Unload (List<GameObject> old)
		{
			unloading = true;
			foreach (var c in old.Where (g => g.activeInHierarchy).SelectMany (g => g.components).ToList ()) Sleep (c);
			foreach (var c in old.SelectMany (g => g.components).Where (c => c.awoken).ToList ()) Message (c, "OnDestroy");
			foreach (var g in old) {
				foreach (var c in g.components) c.destroyed = true;
				g.destroyed = true;
				Live.Remove (g);
			}
			unloading = false;
		}

		internal static void Activated (GameObject go, bool on)
		{
			if (building || unloading) return;
			foreach (var c in go.components.ToList ()) if (on) Wake (c); else Sleep (c);
			foreach (var t in go.transform.children.ToList ()) if (t.gameObject.activeSelf) Activated (t.gameObject, on);
		}

		internal static void Wake (Component c)
		{
			if (building || unloading || c.destroyed) return;
			if (!c.awoken) { c.awoken = true; Message (c, "Awake"); }
			if (Running (c)) Enabled (c, true);
		}

		static void Sleep (Component c)
		{
			foreach (var r in routines.Where (r => r.owner == c)) r.done = true;
			if (c.awoken && (!(c is Behaviour b) || b.enabled)) Message (c, "OnDisable");
		}

		internal static void Enabled (Component c, bool on)
		{
			Message (c, on ? "OnEnable" : "OnDisable");
			if (on && !c.started) toStart.Add (c);
		}

		/// <summary>Calls the component's own method of that name with no parameters, private ones included.</summary>
		static void Message (Component c, string method)
		{
			var key = (c.GetType (), method);
			if (!methods.TryGetValue (key, out var m)) {
				for (var t = c.GetType (); m == null && t != typeof (Component); t = t.BaseType)
					m = t.GetMethod (method, All | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods [key] = m;
			}
			if (m != null) Call (c, m, null);
		}

		internal static void Call (object target, MethodInfo m, object[] args)
		{
			try { m.Invoke (target, args); }
			catch (TargetInvocationException e) { Fault (e.InnerException); }
		}

		static void Fault (Exception e)
		{
			Errors++;
			Console.WriteLine ("Exception: " + e);
		}

		internal static void Invoke (MonoBehaviour owner, string method, float time) => invokes.Add ((owner, method, Time.time + time));

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			try {
				r.done = !r.it.MoveNext ();
				r.wait = r.done ? null : r.it.Current;
				if (r.wait is WaitForSeconds w) r.until = w.now + w.seconds;
			} catch (Exception e) {
				r.done = true;
				Fault (e);
			}
		}

		internal static void Destroy (GameObject go, float t) => doomed.Add ((go, Time.time + t));

		internal static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var go = Copy (original, null);
			go.transform.position = position;
			go.transform.rotation = rotation;
			if (go.activeInHierarchy) Activated (go, true);
			return go;
		}

		static GameObject Copy (GameObject src, Transform parent)
		{
			var go = new GameObject (parent == null ? src.name + "(Clone)" : src.name) { activeSelf = src.activeSelf };
			go.transform.SetParent (parent);
			go.transform.position = src.transform.position;
			go.transform.rotation = src.transform.rotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.components.Skip (1)) {
				var k = (Component)c.Clone ();
				k.gameObject = go;
				k.awoken = k.started = k.updated = false;
				go.components.Add (k);
			}
			foreach (var t in src.transform.children) Copy (t.gameObject, go.transform);
			return go;
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, smoothDeltaTime, time, timeSinceLevelLoad, realtimeSinceStartup;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
		/// <summary>The clock that it counts on: scaled time.</summary>
		internal virtual float now => Time.time;
	}

	/// <summary>Waits in real time, which goes on while timeScale is 0.</summary>
	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime (float seconds) : base (seconds) { }
		internal override float now => Time.realtimeSinceStartup;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.scene;
		public static string loadedLevelName => Engine.Scenes [Engine.scene].name;
		public static void LoadLevel (string name) => Engine.Load (name);
		public static void LoadLevel (int index) => Engine.Load (index);
		/// <summary>
		/// Prints the URL instead of opening it in a browser, as Unity does.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL: " + url);
		/// <summary>
		/// Only sets Engine.Quit, which ends Program.Main's loop and cuts short a running wait
		/// command, whereas Unity closes the player.
		/// </summary>
		public static void Quit () => Engine.Quit = true;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	/// <summary>
	/// Only F is defined in this stub, whereas Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode { F = 102 }

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> (), down = new HashSet<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
		/// <summary>The device's part: the key counts as pressed in the next frame.</summary>
		public static void Press (KeyCode key) => pressed.Add (key);
		internal static void Next ()
		{
			down.Clear ();
			down.UnionWith (pressed);
			pressed.Clear ();
		}
	}

	/// <summary>Kept in memory; once the host names a file, every change is written to it.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		static string file;

		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => prefs.TryGetValue (key, out var v) && v is float f ? f : defaultValue;
		public static void SetInt (string key, int value) => Set (key, value);
		public static void SetFloat (string key, float value) => Set (key, value);
		public static bool HasKey (string key) => prefs.ContainsKey (key);
		public static void DeleteAll () => prefs.Clear ();

		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + (p.Value is float ? "f\t" : "i\t") + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		public static void Load (string path)
		{
			file = path;
			if (!File.Exists (path)) return;
			foreach (var f in File.ReadAllLines (path).Select (l => l.Split ('\t')).Where (f => f.Length == 3))
				prefs [f [0]] = f [1] == "f" ? float.Parse (f [2], CultureInfo.InvariantCulture) : (object)int.Parse (f [2]);
		}

		static void Set (string key, object value)
		{
			prefs [key] = value;
			Save ();
		}
	}

	/// <summary>A real HTTP GET. No image decoder: the texture is a blank one.</summary>
	public class WWW
	{
		readonly Task<byte[]> get;
		public WWW (string url) { get = new HttpClient ().GetByteArrayAsync (url); }
		public bool isDone => get.IsCompleted;
		public string error => get.IsFaulted ? get.Exception.GetBaseException ().Message : get.IsCanceled ? "cancelled" : null;
		public string text => System.Text.Encoding.UTF8.GetString (get.Result);
		public Texture2D texture => new Texture2D (0, 0);
	}

	/// <summary>These machines have no network, and no run may reach the address that the code names:
	/// the ping never finishes.</summary>
	public class Ping
	{
		public Ping (string address) { }
		public bool isDone => false;
	}
}
