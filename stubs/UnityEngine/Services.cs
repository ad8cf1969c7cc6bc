// Stand-in for the rest of the Unity API the scripts use: input set by the host, time, screen,
// application, PlayerPrefs (in memory for the run), Debug, Resources (blank placeholder textures),
// renderers, audio and AndroidJavaClass (no Java runtime: the call is reported). What a player
// would hear or see leaves as one line through Engine.Report.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Home, Menu }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;

		public Touch(int fingerId, Vector2 position, TouchPhase phase) { this.fingerId = fingerId; this.position = position; this.phase = phase; }
	}

	/// <summary>A down, up or key lasts one frame.</summary>
	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			keys.Clear();
			touchList = new Touch[0];
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 768;
		public static int height { get; internal set; } = 1024;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.LoadLater(name); }

		public static void OpenURL(string url) { Engine.Report("url: " + url); }

		public static void CancelQuit() { }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }

		internal static void Clear() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void LogError(object message) { Engine.Report("error: " + message); }
	}

	public static class Resources
	{
		/// <summary>The game ships no art: every picture loads as a blank placeholder named by its path.</summary>
		public static Object Load(string path) { return new Texture2D(128, 128) { name = path }; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		[System.NonSerialized] private Material own;

		public Material material { get { return own ?? (own = new Material { name = gameObject.name }); } set { own = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>A looping clip counts as music, any other as a sound.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		private bool isPlaying;

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Engine.Report((loop ? "music: play " : "sound: ") + clip.name);
		}

		public void Stop()
		{
			if (!isPlaying) return;
			isPlaying = false;
			Engine.Report((loop ? "music: stop " : "sound: stop ") + clip.name);
		}

		public void PlayOneShot(AudioClip sound) { if (sound != null) Engine.Report("sound: " + sound.name); }
	}

	public class AndroidJavaClass : System.IDisposable
	{
		private readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Engine.Report("java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => "" + a)) + ")");
			return default(T);
		}

		public void Dispose() { }
	}
}
