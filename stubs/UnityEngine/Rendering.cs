// Stand-in for the Unity engine (UnityEngine.dll, Unity 4): cameras, renderers, meshes, materials, animation, audio,
// particles, lights, colliders and immediate GUI. They keep the values set on them and draw or sound nothing; where a
// script reads a computed answer (a camera projection, a raycast, whether a sound or an animation still plays) it is
// computed from the values held.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public Rect rect = new Rect(0, 0, 1, 1);
		float? aspectValue;
		public float aspect { get { return aspectValue ?? (float)Screen.width / Screen.height; } set { aspectValue = value; } }
		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public static Camera main
		{
			get
			{
				Camera first = null;
				// Unity returns null when no enabled camera is tagged MainCamera. This stub
				// instead falls back to the first camera found, and it does not check whether a
				// camera is enabled.
				foreach (Camera c in allCameras) { if (c.tag == "MainCamera") return c; if (first == null) first = c; }
				return first;
			}
		}
		public static Camera mainCamera { get { return main; } }
		public static Camera[] allCameras { get { return FindObjectsOfType<Camera>(); } }
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			Vector3 s = transform.lossyScale; l = new Vector3(l.x * s.x, l.y * s.y, l.z * s.z);
			float h = HalfHeight(l.z); if (h == 0) h = 1e-6f;
			return new Vector3((l.x / (h * aspect) + 1f) * 0.5f, (l.y / h + 1f) * 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			Vector3 l = new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
			Vector3 s = transform.lossyScale;
			return transform.TransformPoint(new Vector3(l.x / s.x, l.y / s.y, l.z / s.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z)); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			if (orthographic) { Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)); return new Ray(o, transform.forward); }
			Vector3 far = ScreenToWorldPoint(new Vector3(p.x, p.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] shared = new Material[0];
		bool instanced;
		public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { shared = new[] { value }; instanced = false; } }
		public Material[] sharedMaterials { get { return shared; } set { shared = value ?? new Material[0]; instanced = false; } }
		public Material material
		{
			get
			{
				if (shared.Length == 0) shared = new[] { new Material((Shader)null) };
				if (!instanced) { shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m)); instanced = true; }
				return shared[0];
			}
			set { sharedMaterial = value; instanced = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class ParticleRenderer : Renderer { }

	public class MeshFilter : Component
	{
		Mesh shared = new Mesh(); // the scene's mesh asset: a blank placeholder
		bool instanced;
		public Mesh sharedMesh { get { return shared; } }
		public Mesh mesh
		{
			get
			{
				if (shared == null) { shared = new Mesh(); instanced = true; }
				if (!instanced) { shared = (Mesh)shared.CloneAsset(); instanced = true; }
				return shared;
			}
			set { shared = value; instanced = true; }
		}
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];
		public int[] triangles = new int[0];
		public void RecalculateBounds() { } // nothing reads the bounds
		internal override Object CloneAsset()
		{
			Mesh m = (Mesh)base.CloneAsset();
			m.vertices = (Vector3[])vertices.Clone(); m.uv = (Vector2[])uv.Clone();
			m.colors = (Color[])colors.Clone(); m.triangles = (int[])triangles.Clone();
			return m;
		}
	}

	public sealed class Shader : Object
	{
		/// <summary>
		/// Unity returns null for a shader name it cannot find, but here every name gives a new
		/// Shader.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material() { }
		/// <summary>
		/// The shader argument is ignored, unlike Unity, where the new material uses that shader.
		/// </summary>
		public Material(Shader shader) { }
		public Material(Material source)
		{
			name = source.name;
			foreach (KeyValuePair<string, object> kv in source.props) props[kv.Key] = kv.Value;
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string n, Color c) { props[n] = c; }
		public Color GetColor(string n) { object v; return props.TryGetValue(n, out v) && v is Color ? (Color)v : Color.white; }
		public void SetFloat(string n, float f) { props[n] = f; }
		public float GetFloat(string n) { object v; return props.TryGetValue(n, out v) && v is float ? (float)v : 0f; }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		public Texture GetTexture(string n) { object v; return props.TryGetValue(n, out v) ? v as Texture : null; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
	public sealed class Texture2D : Texture
	{
		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public sealed class RenderTexture : Texture { }

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers, BasedOnClipBounds, BasedOnUserBounds }

	public sealed class AnimationEvent
	{
		public string functionName = "";
		public float time;
		public string stringParameter = "";
		public float floatParameter;
	}
	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public float length;
		public WrapMode wrapMode;
		public void AddEvent(AnimationEvent e) { events.Add(e); events.Sort((a, b) => a.time.CompareTo(b.time)); }
	}
	public sealed class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public bool enabled;
		public float time, speed = 1f;
		public WrapMode wrapMode;
		public float length { get { return clip == null ? 0 : clip.length; } }
		public float normalizedTime { get { return length > 0 ? time / length : 1f; } set { time = value * length; } }
	}

	/// <summary>Clips play over time and fire their events; a clip the object does not hold does not play, as in Unity.</summary>
	public sealed class Animation : Behaviour, IEnumerable
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip c, string name) { states[name] = new AnimationState { clip = c, name = name, wrapMode = c.wrapMode }; }
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		/// <summary>
		/// The mode is ignored and every other state is stopped, whereas Unity's StopSameLayer
		/// stops only the states on the same layer.
		/// </summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null && clip != null && clip.name == name) { AddClip(clip, name); s = this[name]; }
			if (s == null) return false;
			foreach (AnimationState o in states.Values) if (o != s) o.enabled = false;
			s.time = 0; s.enabled = true;
			Animator.playing.Add(this);
			return true;
		}
		/// <summary>
		/// Switches to the clip at once with no blend, unlike Unity, which fades it in over a
		/// default of 0.3 seconds.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void Stop() { foreach (AnimationState s in states.Values) s.enabled = false; }
		internal void Tick(float dt)
		{
			foreach (AnimationState s in new List<AnimationState>(states.Values))
			{
				if (!s.enabled) continue;
				float before = s.time;
				s.time += dt * s.speed;
				if (s.clip != null)
					foreach (AnimationEvent e in s.clip.events.ToArray())
						if (e.time >= before && e.time < s.time || (e.time >= before && s.time >= s.length && e.time <= s.length))
							gameObject.SendMessage(e.functionName, e.stringParameter != "" ? (object)e.stringParameter : e.floatParameter, SendMessageOptions.DontRequireReceiver);
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length)
				{
					// PingPong wraps the same way as Loop and never plays backward, unlike Unity.
					if (w == WrapMode.Loop || w == WrapMode.PingPong) s.time = s.length > 0 ? s.time % s.length : 0;
					else if (w != WrapMode.ClampForever) { s.enabled = false; s.time = 0; }
				}
			}
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}
	/// <summary>An animator controller asset as the host describes it: states (the first one is the entry), each playing a
	/// clip (its length and events), and transitions on a bool parameter or, without a parameter, at the end of the clip.</summary>
	public class RuntimeAnimatorController : Object
	{
		internal class Transition { public string from, to, parameter; public bool value; }
		internal readonly Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
		internal readonly List<Transition> transitions = new List<Transition>();
		internal string entry = "";
		public void AddState(string name, AnimationClip clip) { if (states.Count == 0) entry = name; states[name] = clip; }
		public void AddTransition(string from, string to, string parameter, bool value) { transitions.Add(new Transition { from = from, to = to, parameter = parameter, value = value }); }
	}
	/// <summary>Mecanim: holds its parameters and its state; with a controller, each frame it plays the state's clip (sending
	/// its events to the object) and follows the first transition that holds.</summary>
	public class Animator : Behaviour
	{
		internal static readonly HashSet<Animation> playing = new HashSet<Animation>();
		static readonly HashSet<Animator> running = new HashSet<Animator>();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		RuntimeAnimatorController controller;
		float stateTime;
		public string currentState = "";
		public RuntimeAnimatorController runtimeAnimatorController { set { controller = value; currentState = value.entry; stateTime = 0; running.Add(this); } }
		public float speed = 1f;
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { object v; return parameters.TryGetValue(n, out v) && (bool)v; }
		/// <summary>
		/// The layer is ignored, and IsName compares only against the bare state name, so a
		/// layer-qualified name that Unity accepts does not match here.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = currentState }; }
		internal static void TickAll(float dt)
		{
			foreach (Animation a in new List<Animation>(playing))
			{
				if (a.destroyed || a.gameObject == null || a.gameObject.destroyed) { playing.Remove(a); continue; }
				if (!a.isPlaying) { playing.Remove(a); continue; }
				if (a.enabled && a.gameObject.activeInHierarchy) a.Tick(dt);
			}
			foreach (Animator a in new List<Animator>(running))
			{
				if (a.destroyed || a.gameObject == null || a.gameObject.destroyed) { running.Remove(a); continue; }
				if (a.enabled && a.gameObject.activeInHierarchy) a.Tick(dt);
			}
		}
		void Tick(float dt)
		{
			AnimationClip clip = controller.states[currentState];
			float before = stateTime;
			stateTime += dt * speed;
			foreach (AnimationEvent e in clip.events.ToArray())
				if (e.time >= before && e.time < stateTime) gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
			foreach (RuntimeAnimatorController.Transition t in controller.transitions)
				if (t.from == currentState && (t.parameter == null ? stateTime >= clip.length : GetBool(t.parameter) == t.value)) { currentState = t.to; stateTime = 0; break; }
		}
	}

	public sealed class AudioClip : Object
	{
		public float length;
	}
	/// <summary>A sound plays for its clip's length (a blank clip has none); nothing is heard.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, mute;
		float startedAt = -1f;
		/// <summary>
		/// Pitch does not change how long a clip counts as playing here, unlike Unity, where a
		/// higher pitch ends the clip sooner.
		/// </summary>
		public bool isPlaying { get { return startedAt >= 0 && (loop || Time.time - startedAt <= (clip == null ? 0 : clip.length)); } }
		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1f; }
	}

	public sealed class ParticleSystem : Component
	{
		bool playing;
		public float emissionRate = 10f, gravityModifier, startSpeed = 5f;
		public bool playOnAwake = true;
		public int particleCount;
		public bool isStopped { get { return !playing; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { playing = true; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { playing = false; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }
		public void Clear() { particleCount = 0; }
		public void Emit(int count) { particleCount += count; }
	}
	public sealed class Light : Behaviour { public float intensity = 1f; }
	public sealed class LensFlare : Behaviour { public float brightness = 1f; }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}
	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		/// <summary>
		/// Colliders other than BoxCollider and SphereCollider are never hit in this stub.
		/// </summary>
		internal virtual bool Hit(Ray ray, float max, out float dist) { dist = 0; return false; }
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			float d; hit = new RaycastHit();
			if (!Hit(ray, distance, out d)) return false;
			hit = new RaycastHit { collider = this, point = ray.GetPoint(d) };
			return true;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
		/// <summary>
		/// The box tested is the axis-aligned bounds, so rotation is ignored, and a ray starting
		/// inside reports a hit at distance 0. Unity tests the rotated box and reports no hit for a
		/// collider the ray starts inside.
		/// </summary>
		internal override bool Hit(Ray ray, float max, out float dist)
		{
			Bounds b = bounds; Vector3 mn = b.min, mx = b.max;
			float t0 = 0, t1 = max; dist = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-8f) { if (o < mn[i] || o > mx[i]) return false; continue; }
				float a = (mn[i] - o) / d, c = (mx[i] - o) / d;
				if (a > c) { float s = a; a = c; c = s; }
				t0 = Math.Max(t0, a); t1 = Math.Min(t1, c);
				if (t0 > t1) return false;
			}
			dist = t0; return true;
		}
	}
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		/// <summary>
		/// Only the x and y scale count here, while Unity takes the largest scale of all three
		/// axes.
		/// </summary>
		public override Bounds bounds { get { float r = radius * Math.Max(transform.lossyScale.x, transform.lossyScale.y); return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2); } }
		internal override bool Hit(Ray ray, float max, out float dist)
		{
			Bounds b = bounds; float r = b.extents.x; Vector3 oc = ray.origin - b.center;
			float bb = Vector3.Dot(oc, ray.direction), cc = Vector3.Dot(oc, oc) - r * r, disc = bb * bb - cc;
			dist = 0; if (disc < 0) return false;
			// A ray starting inside the sphere hits at the far side here, while Unity reports no
			// hit.
			float t = -bb - (float)Math.Sqrt(disc); if (t < 0) t = -bb + (float)Math.Sqrt(disc);
			dist = t; return t >= 0 && t <= max;
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				RaycastHit h;
				if (c.enabled && ((1 << c.gameObject.layer) & layerMask) != 0 && c.Raycast(ray, out h, distance)) hits.Add(h);
			}
			return hits.ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return RaycastAll(new Ray(origin, direction), distance); }
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawSphere(Vector3 c, float r) { }
	}
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public sealed class GUILayoutOption { }
	/// <summary>Immediate-mode GUI: draws nothing.</summary>
	public static class GUI
	{
		public static void Label(Rect r, string text) { }
		public static void DrawTexture(Rect r, Texture t) { }
	}
	public static class GUILayout
	{
		public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
		public static float HorizontalSlider(float v, float min, float max, params GUILayoutOption[] o) { return v; }
	}

	/// <summary>No network here: a request is done at once; its asset bundle loads from Resources.</summary>
	public sealed class WWW : IDisposable
	{
		public readonly string url;
		public bool isDone { get { return true; } }
		public AssetBundle assetBundle { get { return new AssetBundle { name = url }; } }
		public WWW(string url) { this.url = url; }
		public void Dispose() { }
	}
	public sealed class AssetBundle : Object
	{
		public AssetBundleRequest LoadAsync(string n, Type t) { return new AssetBundleRequest { asset = Resources.Load(n, t) }; }
		public void Unload(bool all) { }
	}
	public sealed class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
}
