// Stand-in for the Unity engine (UnityEngine.dll, Unity 4): the player loop, and the host's own calls that Unity has and
// the game's scripts do not (register a scene, load it, run frames). Everything here runs on one thread, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<float, Object>> timedDestroys = new List<KeyValuePair<float, Object>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Action> wirings = new Dictionary<string, Action>();
		static List<Component> pendingAwake;
		static string pendingLevel;
		/// <summary>Exceptions thrown by scripts: logged as Unity does, and kept here for the host to read.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		/// <summary>The fixed time of one frame, in seconds.</summary>
		public static float frameStep = 1f / 30f;
		/// <summary>How deep the blank fill of a scene goes into the blank objects it makes.</summary>
		public static int fillDepth = 4;
		/// <summary>Host: the concrete type the blank fill makes for a field of an abstract type (the scene file's choice).</summary>
		public static readonly Dictionary<Type, Type> blankTypes = new Dictionary<Type, Type>();

		public class Invocation { public string method; public float time; public float repeat; }

		// ---------- host calls ----------
		/// <summary>build makes the scene's objects; wire, if given, runs after the blank fill and before Awake, as the last
		/// touch of a scene file (callbacks set in the editor on objects the fill made).</summary>
		public static void RegisterScene(string name, Action build, Action wire = null) { scenes[name] = build; wirings[name] = wire; }

		/// <summary>Loads a registered scene now: destroys what was not kept, builds the scene, fills its blank references, wakes it.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			foreach (GameObject go in roots.ToArray()) if (!go.keep) DestroyNow(go);
			Application.loadedLevelName = name;
			pendingAwake = new List<Component>();
			List<Component> woken = pendingAwake;
			try
			{
				build();
				List<Component> scene = new List<Component>();
				foreach (GameObject go in AllGameObjects()) if (!go.keep || woken.Exists(c => c.gameObject == go)) scene.AddRange(go.components);
				Fill(scene);
				if (wirings[name] != null) wirings[name]();
			}
			finally { pendingAwake = null; }
			foreach (Component c in woken)
			{
				if (c.destroyed || !c.gameObject.activeInHierarchy) continue;
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken) Wake(mb);
			}
		}

		/// <summary>Runs one frame: Start, Update, Invoke, coroutines, LateUpdate, OnGUI, then the end of the frame.</summary>
		public static void Frame()
		{
			// Time moves on by the fixed frameStep each frame, however long the frame took to run,
			// so deltaTime is 1/30 second by default; Unity measures the real time that passed
			// between frames instead.
			Time.Advance(frameStep);
			Input.NextFrame();
			// Frame sends no FixedUpdate, whereas Unity calls it on its fixed physics step, zero
			// or more times before each Update.
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.awoken && Live(mb) && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.started && Live(mb) && mb.isActiveAndEnabled && !destroyQueue.Contains(mb)) Call(mb, "Update"); // a destroyed one runs no further Update
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (Live(mb) && mb.go.activeInHierarchy) RunInvokes(mb);
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (Live(mb)) RunCoroutines(mb, false);
			Animator.TickAll(Time.deltaTime);
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.started && Live(mb) && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
			// OnGUI is called once a frame here, whereas Unity calls it at least twice a frame
			// (for its Layout and Repaint events) and once more for each input event.
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.started && Live(mb) && mb.isActiveAndEnabled) Call(mb, "OnGUI");
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (Live(mb)) RunCoroutines(mb, true);
			for (int i = timedDestroys.Count - 1; i >= 0; i--)
				if (timedDestroys[i].Key <= Time.time) { destroyQueue.Add(timedDestroys[i].Value); timedDestroys.RemoveAt(i); }
			foreach (Object o in destroyQueue.ToArray()) if (!o.destroyed) DestroyNow(o);
			destroyQueue.Clear();
			PlayerPrefs.Flush();
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadScene(level); }
		}
		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void Seconds(float seconds) { Frames(Mathf.CeilToInt(seconds / frameStep)); }
		/// <summary>Runs frames until the condition holds; false if it did not within maxFrames.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++) { if (condition()) return true; Frame(); }
			return condition();
		}
		/// <summary>Destroys every object, kept ones too, and starts time and the random sequence again (PlayerPrefs stay).</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			roots.Clear(); behaviours.Clear(); destroyQueue.Clear(); timedDestroys.Clear(); errors.Clear();
			pendingLevel = null; pendingAwake = null;
			Time.ResetClock(); Input.Clear(); Random.seed = 12345;
			Application.loadedLevelName = "";
		}
		internal static void RequestLoad(string name) { pendingLevel = name; }
		/// <summary>Makes a prefab: an object outside the scene, whose scripts wake only in the copies Instantiate makes.</summary>
		internal static Object MakePrefab(Func<Object> make)
		{
			List<Component> saved = pendingAwake;
			pendingAwake = new List<Component>();
			try
			{
				Object o = make();
				GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
				if (go != null)
				{
					roots.Remove(go.transform.root.gameObject);
					foreach (Component c in pendingAwake) behaviours.Remove(c as MonoBehaviour);
				}
				return o;
			}
			finally { pendingAwake = saved; }
		}

		// ---------- objects ----------
		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		public static IEnumerable<GameObject> AllGameObjects()
		{
			foreach (GameObject r in roots.ToArray()) foreach (GameObject g in Walk(r)) yield return g;
		}
		static IEnumerable<GameObject> Walk(GameObject go)
		{
			if (go.destroyed) yield break;
			yield return go;
			foreach (Transform c in go.transform.children.ToArray()) foreach (GameObject g in Walk(c.gameObject)) yield return g;
		}
		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/'); int cut = path.IndexOf('/');
				foreach (GameObject r in roots.ToArray())
					if (r.activeInHierarchy && r.name == path.Substring(0, cut)) { Transform t = r.transform.Find(path.Substring(cut + 1)); if (t != null && t.gameObject.activeInHierarchy) return t.gameObject; }
				return null;
			}
			foreach (GameObject g in AllGameObjects()) if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
		static bool Live(Component c) { return !c.destroyed && c.go != null && !c.go.destroyed; }

		internal static Component CreateComponent(Type type)
		{
			if (type.IsAbstract) throw new ArgumentException("Cannot add an abstract component: " + type.Name);
			return (Component)Activator.CreateInstance(type, true);
		}
		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Add(mb);
			if (pendingAwake != null) { pendingAwake.Add(c); return; }
			if (c.gameObject.activeInHierarchy) Wake(mb);
		}
		static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake");
			if (Live(mb) && mb.isActiveAndEnabled) Call(mb, "OnEnable");
		}
		internal static void HierarchyActiveChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || c.destroyed) continue;
				if (active)
				{
					if (pendingAwake != null && !mb.awoken) continue;
					if (!mb.awoken) Wake(mb);
					else if (mb.enabledValue) Call(mb, "OnEnable");
				}
				else
				{
					if (mb.awoken && mb.enabledValue) Call(mb, "OnDisable");
					mb.coroutines.Clear();
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelfValue && !child.gameObject.destroyed) HierarchyActiveChanged(child.gameObject, active);
		}
		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.awoken || b.go == null || !b.go.activeInHierarchy) return;
			Call(mb, b.enabledValue ? "OnEnable" : "OnDisable");
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (t > 0) { timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); return; }
			if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) HierarchyActiveChanged(go, false);
				DestroyTree(go);
				Transform p = go.transform.parentValue;
				if (!ReferenceEquals(p, null)) p.children.Remove(go.transform); else roots.Remove(go);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken)
				{
					if (mb.isActiveAndEnabled) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				if (c.go != null) c.go.components.Remove(c);
				if (mb != null) { behaviours.Remove(mb); mb.coroutines.Clear(); mb.invokes.Clear(); }
				return;
			}
			obj.destroyed = true;
		}
		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
				if (mb != null) { behaviours.Remove(mb); mb.coroutines.Clear(); mb.invokes.Clear(); }
				c.destroyed = true;
			}
			go.destroyed = true;
		}

		// ---------- Instantiate ----------
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null) return original.CloneAsset();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> wake = new List<Component>();
			GameObject copy = CloneTree(srcGo, null, map, wake);
			copy.name = srcGo.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (KeyValuePair<Object, Object> kv in map)
			{
				Component c = kv.Value as Component;
				if (c != null && !(c is Transform)) CopyFields(kv.Key, c, map);
				if (c is Animation) foreach (AnimationState s in ((Animation)kv.Key).states.Values) ((Animation)c).AddClip(s.clip, s.name);
				if (c is Renderer) ((Renderer)c).sharedMaterials = ((Renderer)kv.Key).sharedMaterials;
			}
			foreach (Component c in wake) ComponentAdded(c);
			return map[original];
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> wake)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			map[src.transform] = go.transform;
			go.activeSelfValue = src.activeSelfValue;
			go.layer = src.layer; go.tag = src.tag;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = CreateComponent(c.GetType());
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
				wake.Add(n);
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map, wake);
			return go;
		}
		static void CopyFields(Object src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Fields declared by the engine's own classes are skipped, except
					// enabledValue, so a copied engine component keeps its constructor's defaults
					// apart from the clips and materials that Clone copies; Unity's Instantiate
					// copies the serialized settings of every component.
					if (f.DeclaringType.Assembly == typeof(Engine).Assembly && f.DeclaringType.Namespace == "UnityEngine" && f.Name != "enabledValue") continue;
					if (f.IsInitOnly || f.IsLiteral) continue;
					// Every other field is copied, including private ones without SerializeField
					// and NonSerialized ones, whereas Unity's Instantiate gives those fields the
					// values that the new object's initializers set.
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			// Any other reference, such as an instance of a Serializable class or a Dictionary,
			// ends up shared by the original and the copy; Unity gives the copy its own copy of a
			// serializable class, and it does not copy a Dictionary at all.
			return v;
		}

		// ---------- the blank fill of a scene's unassigned references ----------
		static void Fill(List<Component> scene)
		{
			List<Component> present = new List<Component>(scene);
			foreach (Component c in scene) FillFields(c, present, 0);
		}
		static void FillFields(Component c, List<Component> present, int depth)
		{
			if (c is Transform || c.destroyed || c.GetType().Namespace == "UnityEngine") return;
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (f.IsDefined(typeof(HideInInspector), true) || f.Name.Contains("<")) continue;
					if (f.GetValue(c) != null && !(f.GetValue(c) is Object && !(Object)f.GetValue(c))) continue;
					object v = Blank(f.FieldType, f.Name, c, present, depth);
					if (v != null) f.SetValue(c, v);
				}
			}
		}
		static object Blank(Type type, string fieldName, Component owner, List<Component> present, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			// A null GameObject field gets a new child object named after the field, down to
			// fillDepth; Unity makes no objects for unassigned references, which stay null at
			// runtime.
			if (type == typeof(GameObject))
			{
				if (depth >= fillDepth) return null;
				GameObject go = new GameObject(fieldName);
				go.transform.SetParent(owner.transform, false);
				return go;
			}
			// A null component field takes another present component of that type if the type is a
			// game class; otherwise it gets a new child object carrying a new component whose own
			// fields are filled one level deeper. Unity does neither.
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract && blankTypes.ContainsKey(type)) type = blankTypes[type];
				foreach (Component p in present) if (!p.destroyed && type.IsInstanceOfType(p) && p != owner && IsGameType(type)) return p;
				if (type.IsAbstract || depth >= fillDepth) return null;
				GameObject go = new GameObject(fieldName);
				go.transform.SetParent(owner.transform, false);
				Component made = go.AddComponent(type);
				FillFields(made, present, depth + 1);
				return made;
			}
			// A null asset field gets a new, empty asset named after the field, whereas in Unity
			// an unassigned asset reference stays null.
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
				Object asset = (Object)Activator.CreateInstance(type, true);
				asset.name = fieldName;
				return asset;
			}
			if (type.IsClass && !type.IsAbstract && (type.Attributes & TypeAttributes.Serializable) != 0 && type.Namespace == null && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
				return Activator.CreateInstance(type);
			return null;
		}
		/// <summary>A game class of its own (a menu, a controller, a singleton), not a game tween or widget built on a library's.</summary>
		static bool IsGameType(Type t)
		{
			for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType) if (b.Assembly == typeof(Engine).Assembly) return false;
			return true;
		}

		// ---------- messages ----------
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) { found = m; break; }
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}
		internal static bool Call(MonoBehaviour mb, string name) { return Invoke(mb, FindMethod(mb.GetType(), name), null); }
		static bool Invoke(MonoBehaviour mb, MethodInfo m, object value)
		{
			if (m == null) return false;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value });
				IEnumerator e = r as IEnumerator;
				if (e != null && (m.Name == "Start" || m.ReturnType == typeof(IEnumerator))) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex); }
			catch (ArgumentException ex) { Report(ex); }
			return true;
		}
		internal static void Report(Exception ex) { errors.Add(ex); Debug.LogException(ex); }
		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				MethodInfo m = FindMethod(mb.GetType(), name);
				if (m != null) { any = true; Invoke(mb, m, value); }
			}
			return any;
		}

		// ---------- Invoke ----------
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) { mb.invokes.Add(new Invocation { method = method, time = Time.time + time, repeat = repeat }); }
		static void RunInvokes(MonoBehaviour mb)
		{
			foreach (Invocation i in mb.invokes.ToArray())
			{
				if (i.time > Time.time || !mb.invokes.Contains(i)) continue;
				if (i.repeat > 0) i.time += i.repeat; else mb.invokes.Remove(i);
				Call(mb, i.method);
				if (mb.destroyed) return;
			}
		}

		// ---------- coroutines ----------
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = mb };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			mb.coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutine(Coroutine co) { co.done = true; co.stack.Clear(); co.owner.coroutines.Remove(co); }
		static void RunCoroutines(MonoBehaviour mb, bool endOfFrame)
		{
			foreach (Coroutine co in mb.coroutines.ToArray())
			{
				if (co.done || !mb.coroutines.Contains(co)) continue;
				if ((co.waitingOn is WaitForEndOfFrame) != endOfFrame || co.steppedFrame == Time.frameCount && !endOfFrame) continue;
				if (!Ready(co)) continue;
				Step(co);
				if (mb.destroyed) return;
			}
		}
		static bool Ready(Coroutine co)
		{
			object w = co.waitingOn;
			if (w is WaitForSeconds) return Time.time >= co.waitUntil;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}
		static void Step(Coroutine co)
		{
			co.steppedFrame = Time.frameCount;
			while (co.stack.Count > 0)
			{
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex); Finish(co); return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); continue; }
				object y = e.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { co.stack.Push(nested); continue; }
				co.waitingOn = y;
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			Finish(co);
		}
		static void Finish(Coroutine co) { co.done = true; co.owner.coroutines.Remove(co); }
	}
}
