// Stand-in for the Unity engine's player loop: the frame loop that the start and the tests drive, time, input,
// levels, resources, saved prefs and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60;

		internal class Pending { public string method; public float due, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static HashSet<string> touching = new HashSet<string>();
		static HashSet<GameObject> visible = new HashSet<GameObject>();
		static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static int levelToLoad = -1;

		public static List<string> log = new List<string>();
		public static bool echo = true;

		public static IEnumerable<GameObject> Live() { return objects.Where(g => g.activeInHierarchy); }

		// Keeps an object and its children out of the scene until it is instantiated.
		public static void MakePrefab(GameObject root)
		{
			root.prefab = true;
			foreach (Transform child in root.transform) MakePrefab(child.gameObject);
			objects.Remove(root);
		}

		// Empties the scene and the clock; prefabs stay registered.
		public static void Clear()
		{
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			objects.Clear();
			destroyQueue.Clear();
			touching.Clear();
			visible.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			levelToLoad = -1;
			Input.EndFrame();
			Physics.ignored.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime); i++) Step();
		}

		public static void Step()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Scripts(true);
			foreach (MonoBehaviour b in scripts)
				if (!b.started && b && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in scripts)
				if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null);
			RunInvokes();
			// Physics runs once here, after every Update; in Unity it runs in the fixed step
			// before Update, which may come several times or not at all in a frame.
			Physics.Step(touching);
			SendMouseOver();
			SendVisibility();
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			if (levelToLoad >= 0) LoadLevelNow();
		}

		static List<MonoBehaviour> Scripts(bool liveOnly)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (!liveOnly || g.activeInHierarchy) list.AddRange(g.components.OfType<MonoBehaviour>());
			return list;
		}

		static void RunInvokes()
		{
			foreach (MonoBehaviour b in Scripts(false))
			{
				foreach (Pending p in b.invokes.ToArray())
				{
					if (p.due > Time.time || !b || !b.invokes.Contains(p)) continue;
					if (p.rate > 0) p.due += p.rate; else b.invokes.Remove(p);
					Call(b, p.method, null);
				}
			}
		}

		static void SendMouseOver()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, cam.farClipPlane))
				hit.collider.gameObject.Send("OnMouseOver", null, false);
		}

		static void SendVisibility()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			foreach (GameObject g in Live().Where(o => o.GetComponent<Renderer>() != null).ToArray())
			{
				// Only the main camera and the object's position count here; Unity goes by the
				// renderer's bounds against any camera.
				bool seen = cam.Sees(g.transform.position);
				if (seen && visible.Add(g)) g.Send("OnBecameVisible", null, false);
				else if (!seen && visible.Remove(g)) g.Send("OnBecameInvisible", null, false);
			}
			visible.RemoveWhere(g => !g);
		}

		internal static void LoadLevel(int level) { levelToLoad = level; }

		static void LoadLevelNow()
		{
			int level = levelToLoad;
			float scale = Time.timeScale;
			// Clear sets Time.time back to zero on every level load, unlike Unity, where Time.time
			// keeps running across loads.
			Clear();
			Time.timeScale = scale;
			if (Application.levelBuilder != null) Application.levelBuilder(level);
			foreach (MonoBehaviour b in Scripts(true)) Call(b, "OnLevelWasLoaded", level);
		}

		// Calls every method of that name on the script, public or not; the value goes to a method that takes one.
		internal static bool Call(object target, string method, object arg)
		{
			Type type = target.GetType();
			MethodInfo[] found;
			string key = type.FullName + "." + method;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == method && m.GetParameters().Length <= 1));
				found = list.ToArray();
				methods[key] = found;
			}
			foreach (MethodInfo m in found)
			{
				try
				{
					// A Start or other method returning IEnumerator only yields an unstarted
					// iterator here, while Unity runs it as a coroutine.
					m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + method + ")");
				}
			}
			return found.Length > 0;
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform) DestroyNow(child.gameObject);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			if (obj is Component comp) comp.gameObject.components.Remove(comp);
		}

		internal static void Log(string line)
		{
			string text = string.Format(CultureInfo.InvariantCulture, "[{0,7:F2}] {1}", Time.time, line);
			log.Add(text);
			if (echo) Console.WriteLine(text);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
		/// <summary>
		/// A fixed sixtieth of a second times timeScale, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
	}

	public enum KeyCode { Space, R, P }

	// The start and the tests set the input for one frame at a time; the frame's ups are cleared after it.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseUp;
		public static float horizontal;
		public static HashSet<string> keysUp = new HashSet<string>();

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp(string key) { return keysUp.Contains(key); }
		/// <summary>
		/// Returns the set value at once, unlike Unity, where a keyboard axis ramps toward its
		/// target by its sensitivity and gravity.
		/// </summary>
		public static float GetAxis(string axis) { return axis == "Horizontal" ? horizontal : 0; }

		internal static void EndFrame()
		{
			mouseUp = false;
			keysUp.Clear();
		}
	}

	public static class Application
	{
		// The start builds the scene of a level and plays the page that hosts the game.
		public static Action<int> levelBuilder;
		public static Action<string, object[]> externalCall;

		public static void LoadLevel(int index) { Engine.LoadLevel(index); }

		public static void ExternalCall(string functionName, params object[] args)
		{
			if (externalCall != null) externalCall(functionName, args);
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static void Register(string name, GameObject prefab)
		{
			Engine.MakePrefab(prefab);
			registered[name] = prefab;
		}

		public static Object Load(string name)
		{
			Object found;
			return registered.TryGetValue(name, out found) ? found : null;
		}
	}

	// Saved to a file at every change; a key read with the other type gives the default.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bike-runner", "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split('\t');
						if (parts.Length != 3) continue;
						values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : float.Parse(parts[2], CultureInfo.InvariantCulture);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetInt(string key, int value) { Values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message + ""); }
		public static void LogError(object message) { Engine.Log("Error: " + message); }
	}
}
