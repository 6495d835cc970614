// Stand-in for the Unity engine (UnityEngine.dll, Unity 4): Time, Input, Screen, Application, Debug, PlayerPrefs, Resources
// and the attributes the scripts carry. Time advances by a fixed step per frame; input comes only from the host.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Unlike Unity, which smooths it over recent frames, this stub returns the last frame's
		/// deltaTime unchanged.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
		internal static void Advance(float step)
		{
			frameCount++;
			unscaledTime += step;
			realtimeSinceStartup += step;
			deltaTime = step * scale;
			time += deltaTime;
		}
		internal static void ResetClock() { time = deltaTime = unscaledTime = realtimeSinceStartup = 0; frameCount = 0; scale = 1f; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Escape = 27, A = 97, S = 115, Mouse0 = 323 }

	/// <summary>No device: no touches or keys unless the host queues them for the next frame, and no axes.</summary>
	public static class Input
	{
		static readonly Queue<Touch[]> touchFrames = new Queue<Touch[]>();
		static readonly Queue<KeyCode[]> keyFrames = new Queue<KeyCode[]>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];
		public static Vector3 mousePosition;
		/// <summary>Host: the touches of one coming frame (each call queues one frame).</summary>
		public static void QueueTouches(params Touch[] touches) { touchFrames.Enqueue(touches); }
		/// <summary>Host: the keys pressed down in one coming frame; they are released the frame after.</summary>
		public static void QueueKeys(params KeyCode[] keys) { keyFrames.Enqueue(keys); }
		internal static void NextFrame()
		{
			current = touchFrames.Count > 0 ? touchFrames.Dequeue() : new Touch[0];
			up.Clear(); up.UnionWith(held); held.Clear(); down.Clear();
			if (keyFrames.Count > 0) { foreach (KeyCode k in keyFrames.Dequeue()) { down.Add(k); held.Add(k); up.Remove(k); } }
		}
		internal static void Clear() { touchFrames.Clear(); keyFrames.Clear(); held.Clear(); down.Clear(); up.Clear(); current = new Touch[0]; }
		public static Touch[] touches { get { return current; } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int i) { return current[i]; }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
		public static bool GetButton(string name) { return false; }
		public static float GetAxis(string name) { return 0f; }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		/// <summary>The platform the scripts see; the host may set it (Android is what the game was built for).</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>The project's Assets folder, where the editor's data-authoring tools write; the host may set it.</summary>
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Assets");
		/// <summary>The URLs the game asked to open (no browser here).</summary>
		public static readonly List<string> openedUrls = new List<string>();
		public static bool quitRequested;
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
	}

	/// <summary>
	/// isDone is true from the start here, whereas in Unity an operation reports done only once it
	/// has finished.
	/// </summary>
	public class AsyncOperation : YieldInstruction { public bool isDone { get { return true; } } }

	public static class Debug
	{
		/// <summary>Each line the game logs, as "Log: ...", "Warning: ..." or "Error: ...".</summary>
		public static event Action<string> logged;
		/// <summary>Whether the log is printed on the console.</summary>
		public static bool echo = true;
		static void Write(string kind, object message)
		{
			string line = kind + ": " + (message == null ? "Null" : message.ToString());
			if (echo) Console.WriteLine(line);
			if (logged != null) logged(line);
		}
		public static void Log(object message) { Write("Log", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogException(Exception ex) { Write("Error", ex); }
	}

	/// <summary>Kept in a JSON file: the path in the environment variable UNITY_PLAYERPREFS, else playerprefs.json in the working folder.</summary>
	public static class PlayerPrefs
	{
		public const string PathVariable = "UNITY_PLAYERPREFS";
		static Dictionary<string, object> values;
		static string loadedFrom;
		static bool dirty;
		static string FilePath { get { string p = Environment.GetEnvironmentVariable(PathVariable); return string.IsNullOrEmpty(p) ? Path.GetFullPath("playerprefs.json") : p; } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				Flush();
				loadedFrom = FilePath;
				values = new Dictionary<string, object>();
				if (File.Exists(loadedFrom))
				{
					Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JObject>(File.ReadAllText(loadedFrom), new Newtonsoft.Json.JsonSerializerSettings { DateParseHandling = Newtonsoft.Json.DateParseHandling.None }); // strings come back as stored, dates too
					foreach (var p in o)
					{
						if (p.Value.Type == Newtonsoft.Json.Linq.JTokenType.Integer) values[p.Key] = (int)p.Value;
						else if (p.Value.Type == Newtonsoft.Json.Linq.JTokenType.Float) values[p.Key] = (float)p.Value;
						else values[p.Key] = (string)p.Value;
					}
				}
				return values;
			}
		}
		/// <summary>Forgets what was read, so that the next call reads the file again (as a new start of the program would).</summary>
		public static void Reload() { Flush(); values = null; }
		internal static void Flush()
		{
			if (!dirty || values == null) return;
			dirty = false;
			string dir = Path.GetDirectoryName(loadedFrom);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(loadedFrom, Newtonsoft.Json.JsonConvert.SerializeObject(values, Newtonsoft.Json.Formatting.Indented));
		}
		static void Set(string key, object v) { Values[key] = v; dirty = true; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void DeleteAll() { Values.Clear(); dirty = true; }
		public static void Save() { Flush(); }
	}

	/// <summary>Text files under Assets/Resources in the build output load as TextAssets; art, sound and prefabs are blank placeholders.</summary>
	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".xml", ".json" };
		static readonly Dictionary<string, Func<Object>> prefabs = new Dictionary<string, Func<Object>>();
		public static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); } }
		/// <summary>Host: what a prefab path holds (the components its scripts need), made on each load.</summary>
		public static void RegisterPrefab(string path, Func<Object> make) { prefabs[path] = make; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			foreach (string ext in textExtensions)
			{
				string file = Path.Combine(Root, path + ext);
				if ((type == typeof(Object) || type == typeof(TextAsset)) && File.Exists(file))
					return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			Func<Object> make;
			if (prefabs.TryGetValue(path, out make)) return Engine.MakePrefab(make);
			if (type == typeof(TextAsset)) return null;
			// Where Unity's Resources.Load returns null for a path with no asset, this stub makes
			// a blank object instead (a GameObject when Object is asked for), and gives null only
			// for TextAsset, abstract and Component types.
			Object blank;
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				GameObject go = new GameObject(Path.GetFileName(path));
				Engine.RemoveRoot(go);
				go.activeSelfValue = true;
				blank = go;
			}
			else if (type.IsAbstract || typeof(Component).IsAssignableFrom(type)) return null;
			else blank = (Object)Activator.CreateInstance(type, true);
			blank.name = Path.GetFileName(path);
			return blank;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset() : this("") { }
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type t) { m_Type0 = t; }
		public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// An unknown name is added as a new layer and gets that index, while Unity returns -1 for
		/// a layer that is not defined.
		/// </summary>
		public static int NameToLayer(string name) { int i = names.IndexOf(name); if (i >= 0) return i; names.Add(name); return names.Count - 1; }
	}
}
