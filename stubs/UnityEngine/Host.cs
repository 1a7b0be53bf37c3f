// Stand-in for the Unity engine (the host program): its player loop, headless. Not Unity's API: the part
// that the engine does around the scripts (scenes, frames, input), driven by example/ and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object what, float at)> destroys = new List<(Object, float)>();
		static readonly SortedDictionary<int, (string name, Action build)> scenes = new SortedDictionary<int, (string, Action)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		static int pending = -1;

		// What OnGUI drew in the last frame, a line an item.
		public static readonly List<string> drawn = new List<string>();
		public static bool quit { get; internal set; }

		static Host() { CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

		// A scene is code that builds its objects; it is woken once the whole scene is built.
		public static void AddScene(int index, string name, Action build) { scenes[index] = (name, build); }
		public static string SceneName(int index) { return scenes[index].name; }

		// Keeps a GameObject and its children out of the scene until Instantiate copies it in.
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { g.prefab = true; objects.Remove(g); }
			return go;
		}

		internal static void LoadLater(int index) { pending = index; }
		internal static int IndexOf(string name) { return scenes.First(s => s.Value.name == name).Key; }

		// A click at a screen point (pixels, origin bottom left) for one frame.
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.up = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Input.key = key;
			Frame();
		}

		/// <summary>
		/// Each frame runs only Start, Update, coroutines, invokes, a single OnGUI pass and due
		/// destroys, whereas Unity also runs FixedUpdate and LateUpdate and may call OnGUI several
		/// times a frame.
		/// </summary>
		public static void Frame()
		{
			if (pending >= 0) Load();
			foreach (MonoBehaviour b in Live())
				if (!b.started && Alive(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Live())
				if (b.started && Alive(b)) Call(b, "Update");
			foreach (Coroutine c in routines.ToArray())
				if (c.owner.destroyed || (Time.frameCount >= c.frame && Time.time >= c.at && !Step(c)))
					routines.Remove(c);
			foreach (var i in invokes.ToArray())
				if (Time.time >= i.at)
				{
					invokes.Remove(i);
					MethodInfo m = Method(i.who.GetType(), i.method, 0);
					if (m == null) Debug.LogError("Trying to Invoke method: " + i.who.GetType().Name + "." + i.method + " couldn't be called.");
					else if (!i.who.destroyed) Run(i.who, m, null);
				}
			drawn.Clear();
			foreach (MonoBehaviour b in Live())
				if (Alive(b)) { GUI.Begin(); Call(b, "OnGUI"); }
			foreach (var d in destroys.ToArray())
				if (Time.time >= d.at) { destroys.Remove(d); DestroyNow(d.what); }
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.up = false;
			Input.key = KeyCode.None;
		}

		static void Load()
		{
			int index = pending;
			pending = -1;
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			Application.loadedLevel = index;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray()) Wake(g);
		}

		static List<MonoBehaviour> Live()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.woken).ToList();
		}
		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));
		}

		internal static void Wake(GameObject go)
		{
			foreach (GameObject g in Tree(go))
				foreach (Component c in g.components.ToArray()) Wake(c);
		}
		internal static void Wake(Component c)
		{
			if (building || c.gameObject.prefab || !(c is MonoBehaviour b) || b.woken || !c.gameObject.activeInHierarchy) return;
			b.woken = true;
			Call(b, "Awake");
		}

		static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name, 0);
			if (m != null) Run(b, m, null);
		}

		static object Run(MonoBehaviour b, MethodInfo m, object[] args)
		{
			// With DoNotWrapExceptions, an exception from a script escapes Frame and stops the
			// rest of that frame, whereas Unity logs the exception and carries on with the other
			// scripts.
			object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (result is IEnumerator routine) StartCoroutine(b, routine);
			return result;
		}

		static MethodInfo Method(Type type, string name, int parameters)
		{
			if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		// Calls the method on every MonoBehaviour of the object that has it, with or without the argument.
		internal static void Send(GameObject go, string name, object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo m = Method(b.GetType(), name, args.Length);
				if (m == null && args.Length == 1) m = Method(b.GetType(), name, 0);
				if (m == null) continue;
				received = true;
				Run(b, m, m.GetParameters().Length == 0 ? null : args);
			}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Invoke(MonoBehaviour who, string method, float delay) { invokes.Add((who, method, Time.time + delay)); }

		// Runs the iterator at once up to its first yield; then each frame, or after WaitForSeconds of game time.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Step(c)) routines.Add(c);
			return c;
		}
		static bool Step(Coroutine c)
		{
			if (!c.routine.MoveNext()) return false;
			c.frame = Time.frameCount + 1;
			// Any yielded value other than WaitForSeconds, a yielded Coroutine included, resumes
			// on the next frame, whereas Unity waits for a yielded Coroutine to finish.
			c.at = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		internal static void DestroyAfter(Object obj, float t) { destroys.Add((obj, Time.time + t)); }
		internal static void DestroyNow(Object obj)
		{
			// OnDestroy is never called on the destroyed scripts here, unlike in Unity.
			if (!obj) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
		}

		// Copies a GameObject with its children and components, points the copy's fields that referred
		// into the original at the copies, and wakes it.
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToArray())
				Remap(c, map);
			Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<object, object> map)
		{
			GameObject to = new GameObject(from.name) { tag = from.tag, active = from.active };
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localScale = from.transform.localScale;
			to.transform.rotation = from.transform.rotation;
			foreach (Component c in from.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)c.Copy();
				if (k is MonoBehaviour b) b.woken = b.started = false;
				to.Attach(k);
				map[c] = k;
			}
			foreach (Transform t in from.transform.children)
				Copy(t.gameObject, to.transform, map);
			return to;
		}

		static readonly MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static void Remap(object o, Dictionary<object, object> map)
		{
			for (Type t = o.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(o, Remapped(f.GetValue(o), map));
		}

		// Unity copies serialized arrays and [Serializable] classes by value.
		static object Remapped(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object copy)) return copy;
			Type t = value.GetType();
			if (value is Array a && !t.GetElementType().IsValueType)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remapped(a.GetValue(i), map), i);
				return n;
			}
			if (value is Object || t.Assembly == typeof(object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false))
				return value;
			object c = clone.Invoke(value, null);
			Remap(c, map);
			return c;
		}
	}
}
