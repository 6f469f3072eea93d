// Stand-in for the game engine's UnityEngine API (Unity 4 era), written from what src/ calls: objects and
// scripts with their messages, frames, time, input, screen, GUI drawing, raycasts, scene loading,
// Resources and PlayerPrefs. It renders nothing: what OnGUI draws is recorded as text for the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = "";
		/// <summary>
		/// An object counts as true whenever the reference isn't null in this stub; Unity also
		/// gives false for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		// Builds the prefab that Resources.Load named afresh, as "name(Clone)".
		public static Object Instantiate(Object original)
		{
			// This stub builds the prefab registered under the original's name again, so a name
			// missing from Resources.prefabs throws KeyNotFoundException; Unity copies the given
			// object itself.
			var made = Resources.prefabs[original.name]();
			made.name = original.name + "(Clone)";
			Engine.AwakeNew();
			return made;
		}
	}

	public class GameObject : Object
	{
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// Awake waits here until Engine.AwakeNew runs, at the next frame, scene load or
			// Instantiate, unlike Unity, which calls it inside AddComponent on an active object.
			Engine.pendingAwake.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// A parent does not move position in this stub, unlike Unity, where a child's position
		/// follows its parents' transforms.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return up; }
			set { if (up != null) up.children.Remove(this); up = value; if (up != null) up.children.Add(this); }
		}
		/// <summary>
		/// Only the y angle counts in this stub; Unity's forward takes the whole rotation.
		/// </summary>
		public Vector3 forward { get { float r = eulerAngles.y * Mathf.Deg2Rad; return new Vector3(Mathf.Sin(r), 0, Mathf.Cos(r)); } }
		/// <summary>
		/// This stub adds to the Euler angles and keeps y from 0 up to 360 (350 plus 20 gives 10);
		/// Unity composes rotations in local space, which differs once x or z are turned.
		/// </summary>
		public void Rotate(float x, float y, float z) { eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y + 360) % 360, (eulerAngles.z + z) % 360); }
	}

	// Every camera looks along +z at the screen's pixels, as a UI camera does.
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 point) { return new Ray(new Vector3(point.x, point.y, -10000), new Vector3(0, 0, 1)); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object { public Texture mainTexture; }
	public class Shader : Object { }
	public class GUISkin : Object { }

	public class PhysicMaterial : Object
	{
		public float staticFriction, staticFriction2, dynamicFriction, dynamicFriction2;
	}

	public class Collider : Component
	{
		public PhysicMaterial material = new PhysicMaterial();
		public Vector3 size = new Vector3(1, 1, 1);
		/// <summary>
		/// An axis-aligned box of size around position, with rotation and parents ignored in this
		/// stub; Unity's bounds enclose the collider's actual shape in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }

		public bool IntersectRay(Ray ray, out float distance)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) { distance = 0; return false; } continue; }
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = Math.Max(near, 0);
			return near <= far && far >= 0;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest collider of an active object that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && o.collider != null))
			{
				float d;
				if (o.collider.bounds.IntersectRay(ray, out d) && d < hit.distance) hit = new RaycastHit { collider = o.collider, distance = d };
			}
			return hit.collider != null;
		}
	}

	public class Texture : Object { public int width, height; }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
	}

	public enum TextureFormat { RGB24, ARGB32 }

	// Placed by its transform's x and y as fractions of the screen, plus pixelInset, in pixels from the bottom left.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Rect screenRect { get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); } }
		public bool HitTest(Vector2 point) { return screenRect.Contains(point); }
	}

	public class GUIText : Behaviour { public string text = ""; }

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum ScreenOrientation { Unknown, Portrait, LandscapeLeft }

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static ScreenOrientation orientation;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Application
	{
		/// <summary>
		/// Fixed at false in this stub; Unity gives true when run inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(int index) { Engine.sceneToLoad = index; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		/// <summary>
		/// Gives a bare Object that carries only the path as its name, which Instantiate uses to
		/// build the prefab, unlike Unity, which returns the loaded asset itself.
		/// </summary>
		public static Object Load(string path) { return prefabs.ContainsKey(path) ? new Object { name = path } : null; }
	}

	// Kept in the file that PLAYERPREFS_FILE names (PlayerPrefs.txt by default), one key=value a line.
	public static class PlayerPrefs
	{
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
		static Dictionary<string, int> kept;

		static Dictionary<string, int> Kept()
		{
			return kept ?? (kept = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>());
		}
		public static int GetInt(string key, int defaultValue) { int v; return Kept().TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Kept()[key] = value; }
		public static void Save() { File.WriteAllLines(file, Kept().Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##} {1:0.##} {2:0.##})", x, y, z); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "[{0:0.#} {1:0.#} {2:0.#} {3:0.#}]", x, y, width, height); }
	}

	public struct Quaternion { public static Quaternion identity { get { return new Quaternion(); } } }

	// A turn, scale and move in the screen's plane: (x, y) goes to (m00 x + m01 y + m03, m10 x + m11 y + m13).
	public struct Matrix4x4
	{
		public float m00, m01, m03, m10, m11, m13;
		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1 }; } }
		/// <summary>
		/// The rotation and z are ignored in this stub; Unity's TRS applies the rotation and all
		/// three axes.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { m00 = s.x, m11 = s.y, m03 = pos.x, m13 = pos.y }; }
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			return new Matrix4x4 {
				m00 = a.m00 * b.m00 + a.m01 * b.m10, m01 = a.m00 * b.m01 + a.m01 * b.m11, m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m03,
				m10 = a.m10 * b.m00 + a.m11 * b.m10, m11 = a.m10 * b.m01 + a.m11 * b.m11, m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m13 };
		}
		public Vector3 MultiplyPoint(Vector3 p) { return new Vector3(m00 * p.x + m01 * p.y + m03, m10 * p.x + m11 * p.y + m13, p.z); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			var p = GUI.matrix.MultiplyPoint(new Vector3(pivot.x, pivot.y, 0));
			float c = Mathf.Cos(angle * Mathf.Deg2Rad), s = Mathf.Sin(angle * Mathf.Deg2Rad);
			var turn = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c, m03 = p.x - c * p.x + s * p.y, m13 = p.y - s * p.x - c * p.y };
			GUI.matrix = turn * GUI.matrix;
		}
	}

	public static class GUILayout
	{
		/// <summary>
		/// No layout group is opened in this stub; Unity starts a vertical group for later
		/// GUILayout calls.
		/// </summary>
		public static void BeginVertical() { }
		public static void EndVertical() { }
	}

	// GUI rects count from the top left; what is drawn is recorded in screen pixels from the bottom left,
	// as Input counts them, after GUI.matrix, with the angle where the matrix turns it.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();

		static Rect OnScreen(Rect r)
		{
			var c = matrix.MultiplyPoint(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
			float w = r.width * (float)Math.Sqrt(matrix.m00 * matrix.m00 + matrix.m10 * matrix.m10);
			float h = r.height * (float)Math.Sqrt(matrix.m01 * matrix.m01 + matrix.m11 * matrix.m11);
			return new Rect(c.x - w / 2, Screen.height - c.y - h / 2, w, h);
		}

		static void Record(string what, Rect r)
		{
			float angle = Mathf.Atan2(matrix.m10, matrix.m00) * Mathf.Rad2Deg;
			drawn.Add(what + " " + OnScreen(r) + (Math.Abs(angle) > 0.01 ? string.Format(CultureInfo.InvariantCulture, " turned {0:0.#}", angle) : ""));
		}

		public static void Label(Rect position, string text) { Record("label \"" + text + "\"", position); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture " + (image ? image.name : "none"), position); }
		public static bool RepeatButton(Rect position, Texture image)
		{
			Record("button " + (image ? image.name : "none"), position);
			// True only in a frame where tap set mouseDown over the drawn rect, since Frame clears
			// mouseDown; Unity's RepeatButton is true in every frame the button is held.
			return Input.mouseDown && OnScreen(position).Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
		}
	}

	// The engine's loop: scenes, messages by name, coroutines and frames.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> pendingAwake = new List<Component>();
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		internal static int sceneToLoad = -1;
		public static Action<int> buildScene;
		public static bool quit;

		public static void LoadScene(int index)
		{
			foreach (var b in Scripts(false)) Send(b, "OnDestroy");
			objects.Clear();
			coroutines.Clear();
			Console.WriteLine("scene " + index + " loaded");
			buildScene(index);
			AwakeNew();
		}

		public static void AwakeNew()
		{
			var made = pendingAwake.OfType<MonoBehaviour>().ToList();
			pendingAwake.Clear();
			foreach (var b in made) Send(b, "Awake");
		}

		static List<MonoBehaviour> Scripts(bool live)
		{
			return objects.Where(o => !live || o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !live || b.enabled).ToList();
		}

		// Calls the named method, if the script has one; an exception is printed and the frame goes on.
		public static void Send(MonoBehaviour b, string message, params object[] args)
		{
			var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(b, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException, b, message); }
		}

		public static void SendToObject(GameObject o, string message, params object[] args)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
		}

		static void Report(Exception e, MonoBehaviour b, string where)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + ")");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine);
			coroutines.Add(c);
			Step(c);
		}

		static void Step(KeyValuePair<MonoBehaviour, IEnumerator> c)
		{
			bool more;
			try { more = c.Value.MoveNext(); }
			catch (Exception e) { Report(e, c.Key, "coroutine"); more = false; }
			if (!more) coroutines.Remove(c);
		}

		// One frame of the given length: input events, Start, Update, coroutines, OnGUI, then any scene load.
		// Returns whether a scene was loaded at its end.
		public static bool Frame(float seconds, Action events)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			AwakeNew();
			foreach (var b in Scripts(true)) if (!b.started) { b.started = true; Send(b, "Start"); }
			if (events != null) events();
			foreach (var b in Scripts(true)) Send(b, "Update");
			foreach (var c in coroutines.ToList()) Step(c);
			GUI.matrix = Matrix4x4.identity;
			GUI.drawn.Clear();
			foreach (var b in Scripts(true)) Send(b, "OnGUI");
			Input.touches = new Touch[0];
			Input.mouseDown = false;
			if (sceneToLoad < 0) return false;
			int index = sceneToLoad;
			sceneToLoad = -1;
			LoadScene(index);
			return true;
		}
	}
}
