// Stand-in for the Unity engine (the host program), headless: the object model, GameObjects,
// components and MonoBehaviour coroutines and messages. Unity itself is not rebuilt; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object is false and equals null.
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0) { Host.DestroyAfter(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and a Component throws InvalidCastException,
			// whereas Unity copies the component's GameObject and returns the copied component.
			return Host.Instantiate((GameObject)original, position, rotation);
		}
		// The components of type T on active objects of the loaded scene.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			// T must be a Component here, whereas Unity's FindObjectsOfType also finds other
			// Object types.
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only Awake is run when the object becomes active, whereas Unity also calls OnEnable, and
		/// OnDisable on deactivation.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Host.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Host.Wake(c);
			return c;
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => {
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return true;
				return false;
			});
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, new[] { value }); }

		/// <summary>
		/// The name must match whole, whereas Unity's Find also takes a path through parents
		/// separated by slashes.
		/// </summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Awake, Start (void or IEnumerator), Update and OnGUI are found by name, as Unity does.
	public class MonoBehaviour : Behaviour
	{
		internal bool woken, started;
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float at;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Position, scale and parent; no rotation maths.
	public class Transform : Component
	{
		Vector3 local, scale = new Vector3(1, 1, 1);
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 lossyScale { get { return up == null ? scale : Mul(up.lossyScale, scale); } }
		public Vector3 position
		{
			get { return up == null ? local : up.position + Mul(up.lossyScale, local); }
			set
			{
				Vector3 d = up == null ? value : value - up.position, s = up == null ? new Vector3(1, 1, 1) : up.lossyScale;
				local = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
		// Setting the parent keeps the world position.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
				position = world;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }

		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
	}
}
