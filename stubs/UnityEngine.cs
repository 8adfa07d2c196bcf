// Stand-in for the game engine (UnityEngine), which is not here and is not rebuilt: only the
// members that the scripts, the start in example/ and the tests call, and a small frame loop
// (Engine) that the start drives in place of the engine's player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None, HideAndDontSave = 61 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum WrapMode { Default, Loop = 2 }

	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		static int lastId;
		readonly int id = ++lastId;
		internal bool destroyed;
		public string name;
		public HideFlags hideFlags;

		public int GetInstanceID() { return id; }

		/// <summary>
		/// Only a bool conversion is defined, not ==, so comparing a destroyed object with null
		/// gives false here, whereas Unity's overloaded == reports it equal to null.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>Copies the whole hierarchy of a GameObject, re-pointing references into it at the copies.</summary>
		public static Object Instantiate(Object original)
		{
			// The original is cast to GameObject, so passing a component throws
			// InvalidCastException here, while Unity copies the component's object and returns the
			// copied component.
			var map = new Dictionary<Object, Object>();
			var copy = Copy((GameObject)original, null, map);
			copy.name += "(Clone)";
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to))
							f.SetValue(c, to);
			Engine.Activate(copy);
			return copy;
		}

		static GameObject Copy(GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(go.name) { tag = go.tag, active = go.active };
			copy.transform.parent = parent;
			copy.transform.position = go.transform.position;
			copy.transform.forward = go.transform.forward;
			map[go] = copy;
			map[go.transform] = copy.transform;
			foreach (var c in go.components.Where(c => !(c is Transform)))
			{
				var cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				if (cc is Renderer r)
					r.material = new Material { mainTexture = r.material.mainTexture };
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in go.transform.children.ToArray())
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		public static void Destroy(Object o) { Destroy(o, 0); }

		/// <summary>Takes effect at the end of the frame t seconds on; the earliest of repeated calls counts.</summary>
		public static void Destroy(Object o, float t)
		{
			// Only GameObjects can be destroyed here: a component throws InvalidCastException at
			// this cast, while Unity removes just that component.
			var go = (GameObject)o;
			if (go == null)
				return;
			float at = Engine.clock + t;
			if (!Engine.doomed.TryGetValue(go, out var was) || at < was)
				Engine.doomed[go] = at;
		}

		public static void DestroyImmediate(Object o) { Engine.Kill((GameObject)o); }

		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, asset;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			this.components.Add(transform);
			Engine.objects.Add(this);
			foreach (var t in components)
				AddComponent(t);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Engine.Activate(this);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && !asset && activeInHierarchy)
				Engine.Wake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds a script by its class name.</summary>
		public Component AddComponent(string className)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		/// <summary>Calls the named method on every script of this object; no receiver is logged.</summary>
		public void SendMessage(string method)
		{
			if (!Call(method))
				Debug.Log("SendMessage " + method + " has no receiver on " + name + "!");
		}

		public void SendMessageUpwards(string method)
		{
			bool any = false;
			for (var t = transform; t != null; t = t.parent)
				any |= t.gameObject.Call(method);
			if (!any)
				Debug.Log("SendMessageUpwards " + method + " has no receiver from " + name + "!");
		}

		internal bool Call(string method, bool enabledOnly = false)
		{
			bool any = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
			{
				if (!enabledOnly || b.enabled)
					any |= Engine.Call(b, method);
			}
			return any;
		}

		/// <summary>
		/// The name must match exactly here; Unity also accepts a path such as parent/child, which
		/// finds nothing in this stub.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void SendMessageUpwards(string method) { gameObject.SendMessageUpwards(method); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				// Turning a script back on calls no OnEnable here, and waking calls none either,
				// unlike Unity, which calls OnEnable each time a script becomes enabled and
				// active.
				if (on && !value && this is MonoBehaviour b && b.awake)
					Engine.Call(b, "OnDisable");
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 at;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 forward = new Vector3(0, 0, 1);

		/// <summary>World position; a move carries the children along.</summary>
		public Vector3 position
		{
			get { return at; }
			set
			{
				var by = value - at;
				at = value;
				foreach (var c in children)
					c.position = c.position + by;
			}
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}

		public void LookAt(Transform target)
		{
			var d = target.position - position;
			float l = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (l > 0)
				forward = d * (1 / l);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) { return Math.Min(Math.Max(v, min), max); }
		public static int Clamp(int v, int min, int max) { return Math.Min(Math.Max(v, min), max); }
		public static float Abs(float v) { return Math.Abs(v); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int FloorToInt(float v) { return (int)Math.Floor(v); }
		public static int CeilToInt(float v) { return (int)Math.Ceiling(v); }

		/// <summary>A critically damped spring over Time.deltaTime, settling in about smoothTime.</summary>
		public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
		{
			double w = 2 / smoothTime, t = Time.deltaTime, c = current - target, k = velocity + w * c, e = Math.Exp(-w * t);
			velocity = (float)((velocity - w * k * t) * e);
			return (float)(target + (c + k * t) * e);
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return rng.Next(min, max); }
		public static float Range(float a, float b) { return a + (b - a) * value; }
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1, realtimeSinceStartup;
	}

	public static class Input
	{
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.press; }
		public static bool GetKeyUp(string name) { return Engine.key == name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		/// <summary>The scene of that name is built at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.next = name; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool playOnAwake;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Debug.Log(gameObject.name + " plays its sound"); }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volume = 1) { isPlaying = true; Debug.Log(gameObject.name + " plays " + clip?.name); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public float length;
		public WrapMode wrapMode;
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class Animation : Behaviour
	{
		class Playing { public AnimationClip clip; public float time; }

		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		List<Playing> playing;
		public AnimationClip clip;
		public bool playAutomatically;

		public void AddClip(AnimationClip c, string name) { c.name = name; clips[name] = c; }

		public bool isPlaying { get { return playing != null && playing.Count > 0; } }

		public void Play() { Play(clip.name); }
		public void Play(string name, PlayMode mode)
		{
			if (mode == PlayMode.StopAll)
				playing?.Clear();
			Play(name);
		}
		/// <summary>
		/// The clip starts at once here, while Unity queues it (with CompleteOthers, until the
		/// other clips end) and fades it in.
		/// </summary>
		public void CrossFadeQueued(string name, float fadeLength, QueueMode mode) { Play(name); }

		/// <summary>
		/// Playing a clip leaves the other playing clips running here, whereas Unity's default
		/// PlayMode.StopSameLayer stops those on the same layer.
		/// </summary>
		public void Play(string name)
		{
			if (!clips.TryGetValue(name, out var c))
			{
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return;
			}
			playing = playing ?? new List<Playing>();
			playing.RemoveAll(p => p.clip == c);
			playing.Add(new Playing { clip = c });
			Debug.Log(gameObject.name + " plays " + name);
		}

		/// <summary>Moves each playing clip on by deltaTime, calling the events it passes as SendMessage does.</summary>
		internal void Advance()
		{
			foreach (var p in playing?.ToArray() ?? new Playing[0])
			{
				if (!playing.Contains(p))
					continue;
				float from = p.time;
				p.time += Time.deltaTime;
				bool end = p.clip.wrapMode != WrapMode.Loop && p.time >= p.clip.length;
				if (end)
					playing.Remove(p);
				else if (p.time >= p.clip.length)
					p.time -= p.clip.length;
				foreach (var e in p.clip.events)
					if (e.time >= from && (e.time < from + Time.deltaTime || end))
						gameObject.SendMessage(e.functionName);
			}
		}
	}

	public class Texture : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The stand-in's player: the scenes the start names, the live objects, the mouse and keys the
	/// start types in, and one frame at a time.
	/// </summary>
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }

		public const float step = 1f / 60;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The object under the mouse, a left button press and release this frame, a key released this frame.</summary>
		public static GameObject mouse;
		public static bool press;
		public static string key;
		internal static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static float clock;
		internal static bool loading;
		internal static string next;
		static GameObject over;
		static long frames;

		/// <summary>Removes every object not kept through loads, then builds the scene and wakes it.</summary>
		public static void Load(string name)
		{
			foreach (var go in objects.ToArray())
			{
				var root = go.transform;
				while (root.parent != null)
					root = root.parent;
				if (!root.gameObject.kept && root.gameObject.hideFlags != HideFlags.HideAndDontSave)
					Kill(go);
			}
			int kept = objects.Count;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (var go in objects.Skip(kept).ToArray())
				if (go.transform.parent == null)
					Activate(go);
		}

		/// <summary>Keeps a prefab as an asset: out of the scene, never run.</summary>
		public static void Asset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (var c in go.transform.children)
				Asset(c.gameObject);
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.realtimeSinceStartup = ++frames * step;
			clock += Time.deltaTime;

			var now = mouse && mouse.activeInHierarchy ? mouse : null;
			if (now != over)
			{
				if (over && over.activeInHierarchy)
					over.Call("OnMouseExit", true);
				now?.Call("OnMouseEnter", true);
				over = now;
			}
			now?.Call("OnMouseOver", true);
			if (press)
				now?.Call("OnMouseDown", true);

			foreach (var go in objects.ToArray())
				foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (b.destroyed || !b.enabled || !go.activeInHierarchy)
						continue;
					if (!b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
					Call(b, "Update");
				}

			foreach (var r in routines.ToArray())
			{
				routines.Remove(r);
				if (r.owner && r.owner.gameObject.activeInHierarchy)
				{
					if (clock >= r.until - step / 2)
						Resume(r);
					else
						routines.Add(r);
				}
			}

			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var a in go.components.OfType<Animation>().ToArray())
						a.Advance();

			press = false;
			key = null;
			foreach (var d in doomed.Where(d => d.Value <= clock).ToArray())
			{
				doomed.Remove(d.Key);
				Kill(d.Key);
			}
			if (next != null)
			{
				var n = next;
				next = null;
				Load(n);
			}
		}

		internal static void Resume(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			r.until = clock + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(r);
		}

		/// <summary>An object coming to life: clips that play automatically start, sounds that play on awake play, scripts never woken get Awake.</summary>
		internal static void Activate(GameObject go)
		{
			if (go.asset || !go.activeInHierarchy)
				return;
			foreach (var c in go.components.ToArray())
				Wake(c);
			foreach (var t in go.transform.children.ToArray())
				Activate(t.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (c is Animation a && a.playAutomatically && a.clip != null)
				a.Play();
			if (c is AudioSource s && s.playOnAwake)
				s.Play();
			if (c is MonoBehaviour b && !b.awake)
			{
				b.awake = true;
				Call(b, "Awake");
			}
		}

		internal static void Kill(GameObject go)
		{
			if (go == null || go.destroyed)
				return;
			go.destroyed = true;
			foreach (var t in go.transform.children.ToArray())
				Kill(t.gameObject);
			go.transform.parent = null;
			objects.Remove(go);
			foreach (var c in go.components)
			{
				if (c is MonoBehaviour b && b.awake && b.enabled)
					Call(b, "OnDisable");
				c.destroyed = true;
			}
		}

		/// <summary>Calls a script's method if it has one; what it throws is logged, as the engine does.</summary>
		internal static bool Call(MonoBehaviour b, string method)
		{
			// GetMethod with these arguments finds only public parameterless methods, so a
			// script's private Start, Update or message method is never called here, unlike Unity,
			// which calls them whatever their access.
			var m = b.GetType().GetMethod(method, Type.EmptyTypes);
			try
			{
				m?.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
			return m != null;
		}
	}
}

namespace UnityEngine.Assertions
{
	/// <summary>Named by the effects library; nothing in it is called.</summary>
	public static class Assert { }
}
