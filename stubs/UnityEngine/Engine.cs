// Stand-in for the Unity engine's player loop: the scene's objects, messages, frames, invokes,
// destroys, level loading and input. Not part of Unity's API: the example host and the tests use it
// to play Unity's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Finds a message as Unity does: from the most derived type upwards, private ones too, and
	/// only the first declaration found runs.
	/// </summary>
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		private static MethodInfo[] Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] declared = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				if (declared.Length > 0) { found = declared; break; }
			}
			return cache[(type, name)] = found;
		}

		/// <summary>
		/// Calls the message with the value when it takes one that fits, else without it.
		/// </summary>
		public static bool Call(MonoBehaviour target, string name, object value, bool hasValue)
		{
			MethodInfo[] methods = Find(target.GetType(), name);
			MethodInfo method = null;
			if (hasValue)
				method = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
			method = method ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}

	public static class Engine
	{
		public class Pending
		{
			public readonly MonoBehaviour target;
			public readonly string method;
			public readonly float time;
			public Pending(MonoBehaviour target, string method, float time) { this.target = target; this.method = method; this.time = time; }
		}

		public const float FrameTime = 1f / 60f;

		/// <summary>Where the lines of what a player would hear or see go.</summary>
		public static TextWriter Output = Console.Out;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		private static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<Component> pendingAwake = new List<Component>();
		private static int loading;
		private static string pendingLevel;

		public static void Report(string line) { Output.WriteLine(line); }

		/// <summary>Registers the builder that LoadLevel runs for the scene name.</summary>
		public static void Register(string scene, Action builder) { scenes[scene] = builder; }

		/// <summary>An object kept out of the scene: it gets no messages until it is instantiated.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name) { isPrefab = true }; }

		/// <summary>The live objects in the scene (prefabs left out).</summary>
		public static IEnumerable<GameObject> Scene { get { return objects.Where(o => o.InScene).ToList(); } }

		public static GameObject Find(string name) { return Scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Scene.FirstOrDefault(o => o.name == name); }

		/// <summary>Ends every object, clears time, input and PlayerPrefs: a new run of the game.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) End(go);
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLevel = null;
			Application.loadedLevelName = string.Empty;
			PlayerPrefs.Clear();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Time.time = 0;
			Input.EndFrame();
			Input.acceleration = Vector3.zero;
			SetScreen(768, 1024);
		}

		/// <summary>Ends the scene's objects (not DontDestroyOnLoad ones) and builds the named level.</summary>
		public static void Load(string scene)
		{
			if (!scenes.TryGetValue(scene, out Action builder))
			{
				Report("level: " + scene + " (no scene built for it here)");
				return;
			}
			Report("level: " + scene);
			foreach (GameObject go in objects.Where(o => !o.transform.root.gameObject.keep).ToArray()) End(go);
			objects.RemoveAll(o => o.destroyed);
			invokes.RemoveAll(p => p.target.destroyed);
			destroys.RemoveAll(d => d.target.destroyed);
			Application.loadedLevelName = scene;
			Build(builder);
		}

		internal static void LoadLater(string scene) { pendingLevel = scene; }

		/// <summary>Runs the action with Awake held back, then wakes what it made, as a scene load does.</summary>
		private static void Build(Action action)
		{
			loading++;
			try { action(); }
			finally { loading--; }
			if (loading == 0) WakePending();
		}

		private static void WakePending()
		{
			List<Component> list = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (Component c in list) Wake(c);
		}

		private static void Wake(Component c)
		{
			if (c.awoken || c.destroyed || !c.gameObject.InScene || !c.gameObject.activeInHierarchy) return;
			c.awoken = true;
			if (c is MonoBehaviour b) Messages.Call(b, "Awake", null, false);
		}

		internal static void Added(Component c)
		{
			if (loading > 0) pendingAwake.Add(c);
			else Wake(c);
		}

		private static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		/// <summary>Applies a change of activity or parent, then sends Awake and OnDisable where it changed.</summary>
		internal static void ChangeActivity(GameObject go, Action change)
		{
			List<GameObject> tree = Tree(go).ToList();
			HashSet<GameObject> before = new HashSet<GameObject>(tree.Where(g => g.activeInHierarchy));
			change();
			foreach (GameObject g in tree)
			{
				bool now = g.activeInHierarchy;
				if (before.Contains(g) && !now) Disable(g);
				else if (!before.Contains(g) && now)
					foreach (Component c in g.components.ToArray()) Added(c);
			}
		}

		private static void Disable(GameObject g)
		{
			if (!g.InScene) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && b.awoken && b.enabled && !b.destroyed) Messages.Call(b, "OnDisable", null, false);
		}

		private static void End(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Disable(go);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		internal static void DestroyLater(Object obj, float delay) { destroys.Add((obj, Time.time + delay)); }

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = Tree(go).ToList();
				foreach (GameObject g in tree) End(g);
				go.transform.SetParentRaw(null);
				objects.RemoveAll(o => o.destroyed);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Messages.Call(b, "OnDisable", null, false);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		/// <summary>
		/// Copies the object and its children: new components with their fields copied, references
		/// into the original's hierarchy pointing at the copy's; the copy is in the scene, named
		/// like the original plus "(Clone)", and gets Awake.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(source, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
				copy.name = source.name + "(Clone)";
				copy.transform.localPosition = source.transform.position;
				copy.transform.localScale = source.transform.lossyScale;
			});
			return original is GameObject ? copy : map[original];
		}

		private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			if (!source.activeSelf) copy.SetActive(false);
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				Component made = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
				map[c] = made;
				pendingAwake.Add(made);
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.SetParentRaw(copy.transform);
			return copy;
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
					if (!f.IsPublic && t.Assembly != engine) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		private static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.InScene && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed) list.Add(b);
			return list;
		}

		private static void StartPending()
		{
			for (List<MonoBehaviour> list = Running().Where(b => !b.started).ToList(); list.Count > 0; list = Running().Where(b => !b.started).ToList())
				foreach (MonoBehaviour b in list)
				{
					b.started = true;
					if (!b.destroyed) Messages.Call(b, "Start", null, false);
				}
		}

		private static void Each(string message)
		{
			foreach (MonoBehaviour b in Running())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Messages.Call(b, message, null, false);
		}

		/// <summary>
		/// One frame: Start for new behaviours, FixedUpdate and physics, Update, due invokes and
		/// destroys, then a level that LoadLevel asked for.
		/// </summary>
		public static void Step()
		{
			Time.time += FrameTime;
			StartPending();
			Each("FixedUpdate");
			Physics.Simulate(FrameTime);
			StartPending();
			Each("Update");
			foreach (Pending p in invokes.Where(p => p.time <= Time.time + 0.0001f).ToList())
			{
				invokes.Remove(p);
				if (!p.target.destroyed) Messages.Call(p.target, p.method, null, false);
			}
			foreach ((Object target, float time) d in destroys.Where(d => d.time <= Time.time + 0.0001f).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt(seconds / FrameTime); i++) Step();
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>The mouse for the next frame: pressed, moved to a point, or released.</summary>
		public static void Mouse(Vector2 position, bool down, bool up)
		{
			Input.mousePosition = position;
			Input.mouseDown = down;
			Input.mouseUp = up;
		}

		public static void Key(KeyCode key) { Input.keys.Add(key); }

		/// <summary>The fingers on the screen for the next frame; the mouse follows the first, as in Unity.</summary>
		public static void Touches(params Touch[] touches)
		{
			Input.touchList = touches;
			if (touches.Length > 0) Input.mousePosition = touches[0].position;
		}

		public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
	}
}
