// Stand-in for the Unity engine, which cannot be had here. It is not the engine: no renderer, audio
// device or physics simulation, only the part of its surface that the game's scripts and the example
// call, with scenes built in code by the host (the Engine class at the end).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.ActiveComponents().FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public static Object Instantiate(Object original)
		{
			Transform transform = ((GameObject)original).transform;
			return Instantiate(original, transform.position, transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Fields are copied by MemberwiseClone, so an array or list field is shared by the
			// copy and the prefab. Unity's Instantiate gives the copy its own values. A Component
			// passed as original throws here, whereas Unity accepts one.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			// The Transform is not put in the components list, so GetComponent<Transform>() gives
			// null in this stub. Unity returns the transform.
			this.transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public bool activeSelf
		{
			get { return this.active; }
		}

		public bool activeInHierarchy
		{
			get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public ParticleSystem particleSystem
		{
			get { return this.GetComponent<ParticleSystem>(); }
		}

		public void SetActive(bool value)
		{
			if (this.active == value)
			{
				return;
			}
			if (!value)
			{
				Engine.Sleep(this);
			}
			this.active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)this.components.FirstOrDefault(c => c is T);
		}

		/// <summary>
		/// A method that no component has is skipped silently here, while Unity's SendMessage logs
		/// a no-receiver error by default.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in this.components.ToList())
			{
				Engine.Send(component, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		// Instantiate's copy: the components with their fields, and the children, in the scene.
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(this.name);
			copy.active = this.active;
			copy.transform.position = this.transform.position;
			copy.transform.rotation = this.transform.rotation;
			copy.transform.localScale = this.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component component in this.components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			foreach (Transform child in this.transform)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool woke;
		internal bool live;
		internal bool started;

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public Collider collider
		{
			get { return this.GetComponent<Collider>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)this.MemberwiseClone();
			copy.gameObject = owner;
			copy.woke = copy.live = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Returns nothing, whereas Unity returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine run = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(run);
			Engine.Step(run);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Routine { owner = this, method = methodName, until = Time.time + time });
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				if (this.parentTransform != null)
				{
					this.parentTransform.children.Remove(this);
				}
				this.parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform Find(string name)
		{
			// Only direct children are matched, by exact name; Unity also takes slash-separated
			// paths.
			return this.children.FirstOrDefault(child => child.gameObject.name == name);
		}

		public Transform FindChild(string name)
		{
			return this.Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			return this.children.ToList().GetEnumerator();
		}
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public int pixelWidth = 1920;
		public int pixelHeight = 1080;

		public static Camera main
		{
			get { return Object.FindObjectOfType(typeof(Camera)) as Camera; }
		}

		// World units per screen pixel.
		private float unit
		{
			get { return 2f * this.orthographicSize / this.pixelHeight; }
		}

		/// <summary>
		/// The camera is always treated as orthographic and unrotated, and only its position is
		/// used. Unity also applies the projection and the camera's rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = this.transform.position;
			return new Vector3(eye.x + (position.x - this.pixelWidth / 2f) * this.unit, eye.y + (position.y - this.pixelHeight / 2f) * this.unit, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = this.transform.position;
			return new Vector3((position.x - eye.x) / this.unit + this.pixelWidth / 2f, (position.y - eye.y) / this.unit + this.pixelHeight / 2f, position.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(this.ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}

	public class Collider : Component
	{
		public virtual Bounds bounds
		{
			// A MeshCollider gets a box the size of the transform's scale, not the bounds of its
			// mesh as in Unity.
			get { return new Bounds(this.transform.position, this.transform.localScale); }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = this.transform.localScale;
				// Rotation is ignored, while Unity's bounds enclose the rotated box.
				return new Bounds(this.transform.position + this.center, new Vector3(this.size.x * scale.x, this.size.y * scale.y, this.size.z * scale.z));
			}
		}
	}

	public class MeshCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			PlayClipAtPoint(this.clip, this.transform.position);
		}

		// There is no audio device: playing a clip prints its name.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("Audio: " + clip.name);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Texture2D : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;

		public override string ToString()
		{
			return this.text;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool IntersectRay(Ray ray)
		{
			float distance;
			return this.IntersectRay(ray, out distance);
		}

		// Slab test: the distance along the ray at which it enters the box.
		internal bool IntersectRay(Ray ray, out float distance)
		{
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float origin = ray.origin[i], direction = ray.direction[i];
				float low = this.center[i] - this.size[i] / 2f, high = this.center[i] + this.size[i] / 2f;
				if (direction == 0f)
				{
					if (origin < low || origin > high)
					{
						return false;
					}
					continue;
				}
				float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = Math.Max(near, 0f);
			return near <= far && far >= 0f;
		}
	}

	public static class Physics
	{
		// The nearest active collider whose bounds the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Collider collider in Engine.ActiveComponents().OfType<Collider>())
			{
				float distance;
				if (collider.bounds.IntersectRay(ray, out distance) && distance < best)
				{
					best = distance;
					hitInfo.point = ray.origin + ray.direction * distance;
				}
			}
			return best < float.PositiveInfinity;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 one = new Vector3(1f, 1f, 1f);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int index]
		{
			get { return index == 0 ? this.x : (index == 1 ? this.y : this.z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion(0f, 0f, 0f, 1f);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Degrees about z, then x, then y, as Unity turns them.
		public static Quaternion Euler(float x, float y, float z)
		{
			double r = Math.PI / 360.0;
			double cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static float Clamp01(float value)
		{
			return Math.Min(Math.Max(value, 0f), 1f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static bool mouseDown;

		public static Touch[] touches
		{
			// Always empty, so only the mouse path of the game's input runs.
			get { return new Touch[0]; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			// Only button 0 can be down, and only in the frame after Engine.Press. Unity also
			// reports buttons 1 and 2.
			return button == 0 && mouseDown;
		}
	}

	public enum SystemLanguage
	{
		English,
		Russian,
		Unknown
	}

	public static class Application
	{
		public static string persistentDataPath = ".";

		// Read from the process's culture (LANG on this machine).
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				SystemLanguage language;
				string name = (culture.IsNeutralCulture ? culture : culture.Parent).EnglishName;
				// Only English and Russian are recognised; every other culture gives Unknown,
				// where Unity would name the language.
				return Enum.TryParse(name, out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			// The whole scene loads at the end of the next Engine.Frame, and isDone turns true
			// only then. Unity loads over several frames and reports progress.
			Engine.pendingScene = name;
			Engine.pendingLoad = new AsyncOperation();
			return Engine.pendingLoad;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The host's side: scenes registered as builders, frames, input and quitting.
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public float until;
			public int frame;
			public AsyncOperation operation;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Routine> invokes = new List<Routine>();
		internal static string pendingScene;
		internal static AsyncOperation pendingLoad;
		private static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static bool loading;
		private static int frame;

		public static void Reset()
		{
			foreach (GameObject go in scene.ToList())
			{
				Kill(go);
			}
			doomed.Clear();
			routines.Clear();
			invokes.Clear();
			builders.Clear();
			pendingScene = null;
			Input.mouseDown = false;
			Time.time = 0f;
			frame = 0;
		}

		public static void AddScene(string name, Action builder)
		{
			builders[name] = builder;
		}

		// Drops every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in scene.Where(go => !Root(go).keep).ToList())
			{
				Kill(go);
			}
			loading = true;
			builders[name]();
			loading = false;
			foreach (GameObject go in scene.ToList())
			{
				Wake(go);
			}
		}

		// Takes a built object and its children out of the scene: a prefab for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			scene.Remove(go);
			foreach (Transform child in go.transform)
			{
				Prefab(child.gameObject);
			}
			return go;
		}

		// Any object of the scene by name, inactive ones too.
		public static GameObject FindAny(string name)
		{
			return scene.FirstOrDefault(go => go.name == name);
		}

		// A mouse press at a screen point, seen by the next frame only.
		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.mouseDown = true;
		}

		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<Component> live = scene.SelectMany(go => go.components).Where(c => c.live).ToList();
			foreach (Component component in live.Where(c => !c.started))
			{
				component.started = true;
				Send(component, "Start", null);
			}
			foreach (Component component in live.Where(c => c.live))
			{
				Send(component, "Update", null);
			}
			Input.mouseDown = false;
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.owner)
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && Time.time >= routine.until && (routine.operation == null || routine.operation.isDone))
				{
					Step(routine);
				}
			}
			foreach (Routine invoke in invokes.Where(i => i.until <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.owner)
				{
					Send(invoke.owner, invoke.method, null);
				}
			}
			foreach (KeyValuePair<Object, float> entry in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(entry);
				Kill(entry.Key);
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadLevel(name);
				pendingLoad.isDone = true;
			}
		}

		// OnApplicationQuit to every component of the scene.
		public static void Quit()
		{
			foreach (Component component in scene.SelectMany(go => go.components).ToList())
			{
				Send(component, "OnApplicationQuit", null);
			}
		}

		// A message by name, private methods included; an exception is logged, as Unity does.
		public static object Send(object target, string method, object value)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
			{
				return null;
			}
			try
			{
				object result = info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator)
				{
					((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
				}
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static void Step(Routine routine)
		{
			routine.frame = frame;
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = wait == null ? 0f : Time.time + wait.seconds;
			routine.operation = routine.body.Current as AsyncOperation;
		}

		// Awake and OnEnable for the components of an active object not yet woken, children too.
		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy || go.destroyed)
			{
				return;
			}
			foreach (Component component in go.components.ToList())
			{
				if (!component.woke)
				{
					component.woke = true;
					Send(component, "Awake", null);
				}
				if (!component.live)
				{
					component.live = true;
					Send(component, "OnEnable", null);
				}
			}
			foreach (Transform child in go.transform)
			{
				Wake(child.gameObject);
			}
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Component component in go.components.Where(c => c.live).ToList())
			{
				component.live = false;
				Send(component, "OnDisable", null);
			}
			foreach (Transform child in go.transform)
			{
				Sleep(child.gameObject);
			}
		}

		private static void Kill(Object obj)
		{
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				Sleep(go);
				foreach (Transform child in go.transform)
				{
					Kill(child.gameObject);
				}
				go.components.ForEach(c => c.destroyed = true);
				go.transform.parent = null;
				scene.Remove(go);
			}
			else if (component != null)
			{
				if (component.live)
				{
					component.live = false;
					Send(component, "OnDisable", null);
				}
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		// The components of the objects active in the scene, woken or not.
		internal static IEnumerable<Component> ActiveComponents()
		{
			return scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components);
		}

		private static GameObject Root(GameObject go)
		{
			return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
		}
	}
}
