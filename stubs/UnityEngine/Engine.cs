// Stand-in for Unity's player loop, with Application, Time, Input, Screen, Camera and Debug: the start registers
// the levels and runs frames; each frame sends the mouse events, then Start, Update and the coroutines, and at
// its end destroys what is due (calling OnDestroy) and loads the level asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float until; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static int levelAsked = -1;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static GameObject pressed;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Registers a level's builder; levels are numbered in the order they are added.</summary>
		public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Forgets every object, level and coroutine, as a new start of the program.</summary>
		public static void Reset()
		{
			objects.Clear(); levels.Clear(); routines.Clear(); doomed.Clear();
			levelAsked = -1; pressed = null; Time.frameCount = 0; Application.loadedLevel = 0;
			Input.mouseHeld = Input.wasHeld = false; Input.keysHeld.Clear(); Input.keysWere.Clear();
		}

		public static void Frame()
		{
			Time.frameCount++;
			if (Input.GetMouseButtonDown(0))
			{
				pressed = ObjectAt(Input.mousePosition);
				if (pressed != null)
				{
					pressed.SendMessage("OnMouseDown");
					foreach (IPointerDownHandler handler in pressed.components.OfType<IPointerDownHandler>().ToList())
						handler.OnPointerDown(new PointerEventData());
				}
			}
			else if (pressed != null && Input.GetMouseButtonUp(0)) pressed.SendMessage("OnMouseUp");
			else if (pressed != null && Input.mouseHeld) pressed.SendMessage("OnMouseDrag");

			List<MonoBehaviour> running = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
			{
				behaviour.started = true;
				Awake(behaviour);
				Run(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in running)
				if (!behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");

			foreach (Routine routine in routines.ToList())
				if (routine.frame < Time.frameCount && Time.time + 1e-4f >= routine.until) Step(routine);

			foreach (KeyValuePair<Object, float> due in doomed.Where(d => d.Value <= Time.time + 1e-4f).ToList())
			{
				doomed.Remove(due);
				Kill(due.Key);
			}
			if (levelAsked >= 0) Load(levelAsked);
			if (Input.GetMouseButtonUp(0)) pressed = null;
			Input.wasHeld = Input.mouseHeld;
			Input.keysWere.Clear();
			Input.keysWere.UnionWith(Input.keysHeld);
		}

		/// <summary>The top-most active object whose BoxCollider holds the screen point: the smallest z, then the one made last.</summary>
		public static GameObject ObjectAt(Vector3 screenPoint)
		{
			Vector3 point = Camera.main.ScreenToWorldPoint(screenPoint);
			GameObject top = null;
			foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
			{
				BoxCollider box = o.GetComponent<BoxCollider>();
				Vector3 at = o.transform.position, scale = o.transform.lossyScale;
				if (box != null && Math.Abs(point.x - at.x) * 2 <= Math.Abs(box.size.x * scale.x)
					&& Math.Abs(point.y - at.y) * 2 <= Math.Abs(box.size.y * scale.y)
					&& (top == null || at.z <= top.transform.position.z))
					top = o;
			}
			return top;
		}

		/// <summary>Calls a method by name, private too, with no arguments; an exception is printed as Unity logs it.</summary>
		internal static object Call(object target, string name)
		{
			string key = target.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = target.GetType(); method == null && type != null; type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
				methods[key] = method;
			}
			try { return method == null ? null : method.Invoke(target, null); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); return null; }
		}

		/// <summary>Calls the method; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Run(MonoBehaviour behaviour, string name)
		{
			IEnumerator routine = Call(behaviour, name) as IEnumerator;
			if (routine != null) StartCoroutine(behaviour, routine);
		}

		internal static void Awake(MonoBehaviour behaviour)
		{
			if (behaviour.awoken) return;
			behaviour.awoken = true;
			Call(behaviour, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			bool more = false;
			if (!routine.owner.destroyed && routine.owner.gameObject.activeInHierarchy)
			{
				try { more = routine.steps.MoveNext(); }
				catch (Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
			}
			if (!more) { routines.Remove(routine); return; }
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.until = Time.time + (wait == null ? 0 : wait.seconds);
			routine.frame = Time.frameCount;
		}

		internal static void Destroy(Object obj, float delay) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay)); }

		static void Kill(Object obj)
		{
			if (obj == null || obj.destroyed) return;
			obj.destroyed = true;
			Component component = obj as Component;
			if (component != null) { component.gameObject.components.Remove(component); Call(component, "OnDestroy"); return; }
			GameObject gone = (GameObject)obj;
			foreach (Transform child in gone.transform.children.ToList()) Kill(child.gameObject);
			foreach (Component part in gone.components) { part.destroyed = true; Call(part, "OnDestroy"); }
			if (gone.transform.parent != null) gone.transform.parent.children.Remove(gone.transform);
			objects.Remove(gone);
		}

		static void Load(int index)
		{
			levelAsked = -1;
			foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Kill(root);
			Application.loadedLevel = index;
			Console.WriteLine("level " + index + " " + levels[index].Key + " loaded");
			levels[index].Value();
		}

		/// <summary>Copies an object with its components' field values and its children (Instantiate).</summary>
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.self = original.self;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component part in original.components.Where(c => !(c is Transform))) copy.Attach(part.Clone());
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) { Engine.levelAsked = index; }

		/// <summary>
		/// An unknown name gives index -1, which leaves levelAsked at -1, so nothing loads and
		/// nothing is printed. Unity logs an error for a level missing from the build.
		/// </summary>
		public static void LoadLevel(string name) { LoadLevel(Engine.levels.FindIndex(l => l.Key == name)); }

		public static void OpenURL(string url) { Console.WriteLine("open url " + url); }
	}

	public static class Time
	{
		/// <summary>
		/// This stub uses a fixed step: every frame advances time by exactly 0.02 s, and Time.time
		/// is frameCount times that. Unity measures real elapsed time.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static int frameCount;

		public static float time { get { return frameCount * deltaTime; } }
	}

	/// <summary>
	/// Only Escape exists here; Unity's KeyCode has a member for every key.
	/// </summary>
	public enum KeyCode { Escape }

	/// <summary>The start sets the pointer (screen pixels), the left button and the keys held before each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool wasHeld;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysWere = new HashSet<KeyCode>();

		/// <summary>
		/// The button index is ignored, so any index reports the one held button. Unity tracks
		/// left, right and middle separately.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keysHeld.Contains(key) && !keysWere.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// This stub has a fixed portrait size; Unity reports the real window or device.
		/// </summary>
		public static int width = 720, height = 1280;
		public static bool showCursor = true;
	}

	/// <summary>An orthographic camera at the origin: 5 world units from the centre to the top edge.</summary>
	public class Camera
	{
		/// <summary>
		/// This stub has a single camera that always exists. Unity's Camera.main looks up the
		/// camera tagged MainCamera and is null without one.
		/// </summary>
		public static readonly Camera main = new Camera();
		public float orthographicSize = 5;

		float Unit { get { return orthographicSize * 2 / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) * Unit, (p.y - Screen.height / 2f) * Unit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x / Unit + Screen.width / 2f, p.y / Unit + Screen.height / 2f, p.z);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
