// Stand-in for the Unity engine (UnityEngine.dll, Unity 4): cameras, renderers, meshes, materials, animation, audio,
// particles, lights, colliders and immediate GUI. They keep the values set on them and draw or sound nothing; where a
// script reads a computed answer (a camera projection, a raycast, whether a sound or an animation still plays) it is
// computed from the values held.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		float? aspectValue;
		public float aspect { get { return aspectValue ?? (float)Screen.width / Screen.height; } set { aspectValue = value; } }
		public void ResetAspect() { aspectValue = null; }
		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public static Camera main
		{
			get
			{
				Camera first = null;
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
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 v) { return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			if (orthographic) { Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)); return new Ray(o, transform.forward); }
			Vector3 far = ScreenToWorldPoint(new Vector3(p.x, p.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
		public Ray ViewportPointToRay(Vector3 v) { return ScreenPointToRay(ViewportToScreenPoint(v)); }
		public void Render() { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		public int sortingOrder, sortingLayerID, lightmapIndex = -1;
		public string sortingLayerName = "Default";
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
		public Material[] materials { get { Material m = material; return shared; } set { shared = value; instanced = true; } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class TrailRenderer : Renderer { public float time = 5f, startWidth = 1f, endWidth = 1f; public bool autodestruct; }
	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public void SetVertexCount(int n) { } public void SetPosition(int i, Vector3 p) { } public void SetWidth(float a, float b) { } public void SetColors(Color a, Color b) { }
	}
	public class ParticleRenderer : Renderer { }

	public class MeshFilter : Component
	{
		Mesh shared = new Mesh(); // the scene's mesh asset: a blank placeholder
		bool instanced;
		public Mesh sharedMesh { get { return shared; } set { shared = value; instanced = false; } }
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
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv2 = new Vector2[0];
		public Color[] colors = new Color[0];
		public Color32[] colors32 = new Color32[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		public int vertexCount { get { return vertices.Length; } }
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Vector3 a = vertices[0], b = vertices[0];
			foreach (Vector3 v in vertices) { a = Vector3.Min(a, v); b = Vector3.Max(b, v); }
			bounds = new Bounds((a + b) * 0.5f, b - a);
		}
		public void RecalculateNormals() { normals = new Vector3[vertices.Length]; for (int i = 0; i < normals.Length; i++) normals[i] = Vector3.back; }
		public void MarkDynamic() { }
		public void Optimize() { }
		internal override Object CloneAsset()
		{
			Mesh m = (Mesh)base.CloneAsset();
			m.vertices = (Vector3[])vertices.Clone(); m.normals = (Vector3[])normals.Clone(); m.uv = (Vector2[])uv.Clone();
			m.uv2 = (Vector2[])uv2.Clone(); m.colors = (Color[])colors.Clone(); m.triangles = (int[])triangles.Clone();
			return m;
		}
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
		public int renderQueue = 2000;
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = 2000;
		public Material() : this((Shader)null) { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(string contents) { }
		public Material(Material source)
		{
			shader = source.shader; renderQueue = source.renderQueue; name = source.name;
			foreach (KeyValuePair<string, object> kv in source.props) props[kv.Key] = kv.Value;
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { object v; return props.TryGetValue("_MainTex_ST", out v) ? (Vector2)v : Vector2.one; } set { props["_MainTex_ST"] = value; } }
		public bool HasProperty(string n) { return true; }
		public void SetColor(string n, Color c) { props[n] = c; }
		public Color GetColor(string n) { object v; return props.TryGetValue(n, out v) && v is Color ? (Color)v : Color.white; }
		public void SetFloat(string n, float f) { props[n] = f; }
		public float GetFloat(string n) { object v; return props.TryGetValue(n, out v) && v is float ? (float)v : 0f; }
		public void SetInt(string n, int i) { props[n] = (float)i; }
		public int GetInt(string n) { return (int)GetFloat(n); }
		public void SetVector(string n, Vector4 v) { props[n] = v; }
		public Vector4 GetVector(string n) { object v; return props.TryGetValue(n, out v) && v is Vector4 ? (Vector4)v : Vector4.zero; }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		public Texture GetTexture(string n) { object v; return props.TryGetValue(n, out v) ? v as Texture : null; }
		public void SetTextureOffset(string n, Vector2 o) { props[n + "_Offset"] = o; }
		public Vector2 GetTextureOffset(string n) { object v; return props.TryGetValue(n + "_Offset", out v) ? (Vector2)v : Vector2.zero; }
		public void SetTextureScale(string n, Vector2 o) { props[n + "_Scale"] = o; }
		public void CopyPropertiesFromMaterial(Material m) { foreach (KeyValuePair<string, object> kv in m.props) props[kv.Key] = kv.Value; }
	}

	public enum TextureWrapMode { Repeat, Clamp }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32 }
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode;
		public FilterMode filterMode = FilterMode.Bilinear;
		public int anisoLevel = 1;
	}
	public sealed class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[Math.Max(0, width * height)]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] c) { pixels = (Color[])c.Clone(); }
		public void Apply() { }
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public byte[] EncodeToPNG() { return new byte[0]; }
	}
	public sealed class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active;
		public bool Create() { return true; }
		public void Release() { }
	}
	public class Font : Object { public Material material; }

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers, BasedOnClipBounds, BasedOnUserBounds }
	public enum AnimationBlendMode { Blend, Additive }

	public sealed class AnimationEvent
	{
		public string functionName = "";
		public float time;
		public string stringParameter = "";
		public float floatParameter;
		public int intParameter;
		public Object objectReferenceParameter;
	}
	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public float length;
		public float frameRate = 30f;
		public WrapMode wrapMode;
		public void AddEvent(AnimationEvent e) { events.Add(e); events.Sort((a, b) => a.time.CompareTo(b.time)); }
	}
	public sealed class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public bool enabled;
		public float time, speed = 1f, weight = 1f;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length { get { return clip == null ? 0 : clip.length; } }
		public float normalizedTime { get { return length > 0 ? time / length : 1f; } set { time = value * length; } }
	}

	/// <summary>Clips play over time and fire their events; a clip the object does not hold does not play, as in Unity.</summary>
	public sealed class Animation : Behaviour, IEnumerable
	{
		internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		public bool animatePhysics;
		public AnimationCullingType cullingType;
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void AddClip(AnimationClip c, string name) { states[name] = new AnimationState { clip = c, name = name, wrapMode = c.wrapMode }; }
		public void RemoveClip(string name) { states.Remove(name); }
		public int GetClipCount() { return states.Count; }
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool Play() { return clip != null ? Play(clip.name) : false; }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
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
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade) { Play(name); }
		public void CrossFade(string name, float fade, PlayMode mode) { Play(name); }
		public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
		public AnimationState PlayQueued(string name, QueueMode q) { Play(name); return this[name]; }
		public void Blend(string name) { Play(name); }
		public void Stop() { foreach (AnimationState s in states.Values) s.enabled = false; }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.enabled = false; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0; }
		public void Sample() { }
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
		public float normalizedTime { get; internal set; }
		public float length { get { return 0; } }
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
		public RuntimeAnimatorController runtimeAnimatorController { get { return controller; } set { controller = value; currentState = value.entry; stateTime = 0; running.Add(this); } }
		public float speed = 1f;
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { object v; return parameters.TryGetValue(n, out v) && (bool)v; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { object v; return parameters.TryGetValue(n, out v) ? (float)v : 0f; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public int GetInteger(string n) { object v; return parameters.TryGetValue(n, out v) ? (int)v : 0; }
		public void SetTrigger(string n) { parameters[n] = true; }
		public void Play(string state) { currentState = state; }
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
		public int samples, channels = 1, frequency = 44100;
		public bool isReadyToPlay = true;
	}
	/// <summary>A sound plays for its clip's length (a blank clip has none); nothing is heard.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, minDistance = 1f, maxDistance = 500f, panLevel, pan, dopplerLevel = 1f;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume, ignoreListenerPause, bypassEffects;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		float startedAt = -1f;
		bool paused;
		public float time { get { return isPlaying ? Time.time - startedAt : 0f; } set { } }
		public bool isPlaying { get { return startedAt >= 0 && !paused && (loop || Time.time - startedAt <= (clip == null ? 0 : clip.length)); } }
		public void Play() { startedAt = Time.time; paused = false; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { startedAt = Time.time + delay; paused = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Stop() { startedAt = -1f; }
		public void Pause() { paused = true; }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p, float v) { }
	}
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public sealed class AudioListener : Behaviour { public static float volume = 1f; public static bool pause; }

	public sealed class ParticleSystem : Component
	{
		bool playing;
		public float emissionRate = 10f, gravityModifier, startSpeed = 5f, startSize = 1f, startLifetime = 5f, startDelay, duration = 5f, playbackSpeed = 1f, time, startRotation;
		public Color startColor = Color.white;
		public bool playOnAwake = true, loop = true, enableEmission = true;
		public int particleCount, maxParticles = 1000;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public bool isPaused { get { return false; } }
		public bool IsAlive() { return playing; }
		public bool IsAlive(bool withChildren) { return playing; }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { playing = true; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = true; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { playing = false; if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { particleCount = 0; }
		public void Clear(bool withChildren) { particleCount = 0; }
		public void Emit(int count) { particleCount += count; }
		public void Simulate(float t) { }
	}
	public enum LightType { Spot, Directional, Point }
	public sealed class Light : Behaviour { public float intensity = 1f, range = 10f, spotAngle = 30f; public Color color = Color.white; public LightType type = LightType.Point; }
	public sealed class LensFlare : Behaviour { public float brightness = 1f; public Color color = Color.white; }
	public sealed class Projector : Behaviour { public Material material; }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal virtual bool Hit(Ray ray, float max, out float dist) { dist = 0; return false; }
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			float d; hit = new RaycastHit();
			if (!Hit(ray, distance, out d)) return false;
			hit = new RaycastHit { collider = this, point = ray.GetPoint(d), distance = d, normal = -ray.direction };
			return true;
		}
	}
	public sealed class PhysicMaterial : Object { }
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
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
		public override Bounds bounds { get { float r = radius * Math.Max(transform.lossyScale.x, transform.lossyScale.y); return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2); } }
		internal override bool Hit(Ray ray, float max, out float dist)
		{
			Bounds b = bounds; float r = b.extents.x; Vector3 oc = ray.origin - b.center;
			float bb = Vector3.Dot(oc, ray.direction), cc = Vector3.Dot(oc, oc) - r * r, disc = bb * bb - cc;
			dist = 0; if (disc < 0) return false;
			float t = -bb - (float)Math.Sqrt(disc); if (t < 0) t = -bb + (float)Math.Sqrt(disc);
			dist = t; return t >= 0 && t <= max;
		}
	}
	public class MeshCollider : Collider { public Mesh sharedMesh; }
	public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; }
	public class Rigidbody : Component { public bool isKinematic, useGravity = true; public Vector3 velocity; public float mass = 1f; public void AddForce(Vector3 f) { } }

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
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
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit(); bool any = false;
			foreach (RaycastHit h in RaycastAll(ray, distance, layerMask)) if (!any || h.distance < hit.distance) { hit = h; any = true; }
			return any;
		}
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawSphere(Vector3 c, float r) { }
		public static void DrawWireSphere(Vector3 c, float r) { }
		public static void DrawCube(Vector3 c, Vector3 s) { }
		public static void DrawWireCube(Vector3 c, Vector3 s) { }
	}
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
		public static void DrawTexture(Rect r, Texture t) { }
	}

	public class GUIStyle { public int fontSize; public Color normalTextColor; public GUIStyle() { } public GUIStyle(GUIStyle other) { } }
	public class GUIContent { public string text; public Texture image; public GUIContent() { } public GUIContent(string t) { text = t; } }
	public sealed class GUILayoutOption { internal float value; }
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(); }
	/// <summary>Immediate-mode GUI: draws nothing; the labels drawn in the last OnGUI calls are kept for the host to read.</summary>
	public static class GUI
	{
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static int depth;
		public static bool enabled = true;
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static readonly List<string> labels = new List<string>();
		static void Note(string t) { if (labels.Count > 200) labels.RemoveAt(0); labels.Add(t); }
		public static void Label(Rect r, string text) { Note(text); }
		public static void Label(Rect r, string text, GUIStyle style) { Note(text); }
		public static void Label(Rect r, Texture t) { }
		public static void Box(Rect r, string text) { Note(text); }
		public static void Box(Rect r, string text, GUIStyle style) { Note(text); }
		public static bool Button(Rect r, string text) { Note(text); return false; }
		public static bool Button(Rect r, string text, GUIStyle style) { Note(text); return false; }
		public static bool Button(Rect r, Texture t) { return false; }
		public static bool Button(Rect r, Texture t, GUIStyle style) { return false; }
		public static void DrawTexture(Rect r, Texture t) { }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) { }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alphaBlend) { }
		public static string TextField(Rect r, string text) { return text; }
		public static float HorizontalSlider(Rect r, float v, float min, float max) { return v; }
	}
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public static class GUILayout
	{
		public static GUILayoutOption Width(float w) { return new GUILayoutOption { value = w }; }
		public static GUILayoutOption Height(float h) { return new GUILayoutOption { value = h }; }
		public static float HorizontalSlider(float v, float min, float max, params GUILayoutOption[] o) { return v; }
		public static void Label(string text, params GUILayoutOption[] o) { GUI.labels.Add(text); }
		public static bool Button(string text, params GUILayoutOption[] o) { return false; }
		public static void BeginHorizontal(params GUILayoutOption[] o) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] o) { }
		public static void EndVertical() { }
		public static void Space(float p) { }
	}

	/// <summary>No network here: a web request ends at once with an error; a file:// address reads the file.</summary>
	public sealed class WWW : IDisposable
	{
		public readonly string url;
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public AssetBundle assetBundle { get { return new AssetBundle { name = url }; } }
		public Texture2D texture { get { return new Texture2D(); } }
		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, (byte[])null) { }
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			if (url != null && url.StartsWith("file://") && File.Exists(url.Substring(7))) bytes = File.ReadAllBytes(url.Substring(7));
			else { bytes = new byte[0]; error = "Could not resolve host (no network)"; }
		}
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
		public void Dispose() { }
	}
	public sealed class WWWForm { public void AddField(string k, string v) { } public void AddField(string k, int v) { } }
	public sealed class AssetBundle : Object
	{
		public Object mainAsset { get { return Load(name); } }
		public Object Load(string n) { return Resources.Load(n); }
		public Object Load(string n, Type t) { return Resources.Load(n, t); }
		public AssetBundleRequest LoadAsync(string n, Type t) { return new AssetBundleRequest { asset = Resources.Load(n, t) }; }
		public void Unload(bool all) { }
	}
	public sealed class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }

	public static class Handheld { public static void Vibrate() { } public static void PlayFullScreenMovie(string path) { } }
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return AndroidJavaClass.DeviceUuid(); } }
		public static string deviceModel { get { return "Stand-in device"; } }
		public static string operatingSystem { get { return "Android OS 4.4 (stand-in)"; } }
		public static int systemMemorySize { get { return 2048; } }
	}
	public static class QualitySettings { public static int vSyncCount; public static int antiAliasing; }
	public static class RenderSettings { public static bool fog; public static Color fogColor, ambientLight; }
}
