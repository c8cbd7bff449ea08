// Stand-in for the Unity engine, which can't run here: the host's side of it. It builds scenes through
// the host's builders, wakes objects, sends the messages (Awake, Start, Update), runs coroutines and
// frames, destroys objects at the end of a frame and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static bool building;
		static int frameCount;
		internal static double now;
		internal static int levelRequested = -1;
		internal static bool quitRequested;

		/// <summary>The exceptions that the scripts threw; the engine logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>True once Application.Quit was called.</summary>
		public static bool QuitRequested => quitRequested;

		/// <summary>Empties the scene, the builders, the clock and PlayerPrefs.</summary>
		public static void Reset()
		{
			Clear();
			scenes.Clear();
			levelRequested = -1;
			quitRequested = false;
			now = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Application.loadedLevel = 0;
			Errors.Clear();
			PlayerPrefs.DeleteAll();
		}

		/// <summary>The builder that Application.LoadLevel(level) runs.</summary>
		public static void Register(int level, Action builder) => scenes[level] = builder;

		public static void Load(int level)
		{
			if (!scenes.TryGetValue(level, out Action builder))
			{
				Console.WriteLine("LoadLevel " + level + " requested: no scene is registered for it");
				return;
			}
			Application.loadedLevel = level;
			Load(builder);
		}

		/// <summary>Destroys every object of the scene, runs the builder, then wakes what it made: every Awake before any Start.</summary>
		public static void Load(Action builder)
		{
			Clear();
			building = true;
			try
			{
				builder();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
				Awaken(go);
		}

		/// <summary>Keeps a built object as a prefab: out of the scene, never woken, updated or found, copied by Instantiate.</summary>
		public static void Keep(GameObject prefab)
		{
			prefab.kept = true;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				Keep(child.gameObject);
		}

		/// <summary>Runs frames of a fixed length for a span of game time, unless the game quits.</summary>
		public static void Run(float seconds, float frameLength = 0.02f)
		{
			for (int i = (int)Math.Ceiling(seconds / frameLength - 0.001); i > 0 && !quitRequested; i--)
				Frame(frameLength);
		}

		public static void Frame(float frameLength = 0.02f)
		{
			frameCount++;
			Time.deltaTime = frameLength * Time.timeScale;
			now += Time.deltaTime;
			foreach (Component c in Live())
			{
				if (c is MonoBehaviour m && m.awoken && !m.started && Alive(m))
				{
					m.started = true;
					Call(m, "Start");
				}
			}
			foreach (Component c in Live())
			{
				if (c is MonoBehaviour m) { if (m.started && Alive(m)) Call(m, "Update"); }
				else if (Alive(c)) c.Tick(Time.deltaTime);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.frame < frameCount && now >= c.resumeAt) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (Object o in doomed.ToArray())
				Remove(o);
			doomed.Clear();
			StopInactive();
			if (levelRequested >= 0)
			{
				int level = levelRequested;
				levelRequested = -1;
				Load(level);
			}
		}

		static List<Component> Live()
		{
			List<Component> live = new List<Component>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) live.AddRange(go.components);
			return live;
		}

		static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

		internal static void Attach(GameObject go, Component c)
		{
			c.gameObject = go;
			go.components.Add(c);
			// The engine's serializer fills every serialized field of a plain serializable class.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Type t = f.FieldType;
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(t));
			}
			Awaken(go);
		}

		/// <summary>Wakes the behaviours of an active scene object and its children that have not woken yet.</summary>
		internal static void Awaken(GameObject go)
		{
			if (building || go.kept || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Awaken(child.gameObject);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) return m;
			return null;
		}

		/// <summary>Calls a message by name; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Call(Component target, string name, object argument = null)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator routine) ((MonoBehaviour)target).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException);
			}
		}

		static void Error(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e);
		}

		/// <summary>Runs the routine at once up to its first yield; on an inactive object none starts and an error is logged.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine not started: the game object '" + owner.name + "' is inactive");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) c.done = true;
			}
			catch (Exception e)
			{
				c.done = true;
				Error(e);
			}
			c.frame = frameCount;
			c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>Stops the coroutines of behaviours that are gone or inactive; a step that is running finishes.</summary>
		internal static void StopInactive()
		{
			foreach (Coroutine c in coroutines)
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		internal static void Destroy(Object obj) => doomed.Add(obj);

		static void Remove(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Remove(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
				foreach (Component c in go.components.ToArray())
					Remove(c);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c.awoken) Call(c, "OnDestroy");
			}
			obj.destroyed = true;
		}

		static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed) Remove(go);
			coroutines.Clear();
			doomed.Clear();
		}

		/// <summary>Copies the object, its children and their components with their field values; references within the copied tree point into the copy.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (Object o in copies.Values)
			{
				if (!(o is Component c) || o is Transform) continue;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && copies.TryGetValue(v, out Object mapped)) f.SetValue(c, mapped);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Awaken(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject go = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			copies[original] = go;
			copies[original.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				copy.awoken = copy.started = false;
				go.components.Add(copy);
				copies[c] = copy;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, go.transform, copies);
			return go;
		}
	}
}
