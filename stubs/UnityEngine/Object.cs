// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
// Objects live in Engine's list; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }

		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		/// <summary>
		/// The cast accepts only a GameObject; Unity also takes a component and keeps its whole
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

		/// <summary>
		/// The rotation argument is ignored here; Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, self = true;
		public readonly Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here. Unity also runs OnEnable or OnDisable, and Awake on first
		/// activation.
		/// </summary>
		public void SetActive(bool value) { self = value; }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent need in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(need.type.IsInstanceOfType))
					Attach((Component)Activator.CreateInstance(need.type));
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				behaviour.awoken = behaviour.started = false;
				if (activeInHierarchy) Engine.Awake(behaviour);
			}
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls the method on each behaviour; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName)
		{
			// When no behaviour has the method, nothing happens here. Unity's SendMessage by
			// default logs an error.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Run(behaviour, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName));
		}
	}

	/// <summary>Position and scale follow the parent's (rotation aside); the rotation is the z angle alone.</summary>
	public class Transform : Component
	{
		public Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float angle;

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Times(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Times(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 offset = value - parent.position, scale = parent.lossyScale;
				localPosition = new Vector3(Over(offset.x, scale.x), Over(offset.y, scale.y), Over(offset.z, scale.z));
			}
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(0, 0, angle); }
			set { angle = (value.z % 360 + 360) % 360; }
		}

		public Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public int childCount { get { return children.Count; } }

		public void Rotate(Vector3 euler) { eulerAngles = new Vector3(0, 0, angle + euler.z); }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (parent != null) parent.children.Add(this);
			position = world;
		}

		static Vector3 Times(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		static float Over(float value, float scale) { return scale == 0 ? 0 : value / scale; }
	}
}
