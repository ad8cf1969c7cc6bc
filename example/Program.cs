// The example host: loads a scene and plays Unity's part for it, one command a line from standard
// input (tap, drag, key, tilt, wait, send, pref, screen, dump), running frames of 1/60 s around each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	private const float SETTLE = 0.1f;

	public static void Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- SCENE");
			Environment.Exit(2);
		}
		Scenes.RegisterAll();
		bool loaded = false;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Prefs and the screen size given before any other command are there before the scene
			// starts, as a device keeps them from an earlier run.
			if (!loaded && !line.TrimStart().StartsWith("pref") && !line.TrimStart().StartsWith("screen"))
			{
				Start(args[0]);
				loaded = true;
			}
			try
			{
				Execute(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		if (!loaded) Start(args[0]);
	}

	public static void Start(string scene)
	{
		Engine.Load(scene);
		Engine.Step();
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
		switch (words[0])
		{
			case "tap": Tap(n[0], n[1]); break;
			case "drag": Drag(n[0], n[1], n[2], n[3]); break;
			case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Engine.Run(SETTLE); break;
			case "tilt": Engine.Tilt(new Vector3(n[0], n[1], n[2])); Engine.Run(SETTLE); break;
			case "wait": Engine.Run(n[0]); break;
			case "send": Send(words[1], words[2], words.Skip(3).ToArray()); break;
			case "pref": PlayerPrefs.SetInt(words[1], (int)n[1]); break;
			case "screen": Engine.SetScreen((int)n[0], (int)n[1]); break;
			case "dump": Console.Write(Dump()); break;
			default: Console.WriteLine("error: unknown command " + words[0]); break;
		}
	}

	/// <summary>Press and release at a screen point.</summary>
	public static void Tap(float x, float y)
	{
		Vector2 point = new Vector2(x, y);
		Engine.Mouse(point, true, false);
		Engine.Step();
		Engine.Mouse(point, false, true);
		Engine.Step();
		Engine.Run(SETTLE);
	}

	/// <summary>Press, move in steps of at most 10 units, release.</summary>
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		Engine.Mouse(new Vector2(x1, y1), true, false);
		Engine.Step();
		int steps = Mathf.Max(1, (int)Math.Ceiling(Vector3.Distance(new Vector3(x1, y1), new Vector3(x2, y2)) / 10f));
		for (int i = 1; i <= steps; i++)
		{
			Engine.Mouse(new Vector2(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps), false, false);
			Engine.Step();
		}
		Engine.Mouse(new Vector2(x2, y2), false, true);
		Engine.Step();
		Engine.Run(SETTLE);
	}

	/// <summary>
	/// What a button or the scene's own wiring does: calls the method on the named object's
	/// components, the words turned into its parameter types.
	/// </summary>
	public static void Send(string objectName, string method, params string[] args)
	{
		GameObject go = Engine.Find(objectName);
		if (go == null) throw new ArgumentException("no object " + objectName);
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
		{
			for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == method))
				{
					object[] values = Convert(m.GetParameters(), args);
					if (values == null) continue;
					try
					{
						object result = m.Invoke(b, values);
						if (m.ReturnType != typeof(void)) Console.WriteLine(objectName + "." + method + " -> " + result);
					}
					catch (TargetInvocationException e)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					Engine.Run(SETTLE);
					return;
				}
			}
		}
		throw new ArgumentException(objectName + " has no " + method + " taking " + args.Length + " words");
	}

	private static object[] Convert(ParameterInfo[] parameters, string[] words)
	{
		List<object> values = new List<object>();
		int w = 0;
		foreach (ParameterInfo p in parameters)
		{
			Type type = p.ParameterType;
			int take = type == typeof(Vector2) || type == typeof(Vector3) ? 2 : 1;
			if (w + take > words.Length) return null;
			float[] n = words.Skip(w).Take(take).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
			if (type == typeof(Vector2)) values.Add(new Vector2(n[0], n[1]));
			else if (type == typeof(Vector3)) values.Add(new Vector3(n[0], n[1], 0f));
			else if (type == typeof(string)) values.Add(words[w]);
			else if (type == typeof(bool)) values.Add(bool.Parse(words[w]));
			else if (float.IsNaN(n[0])) return null;
			else values.Add(System.Convert.ChangeType(n[0], type, CultureInfo.InvariantCulture));
			w += take;
		}
		return w == words.Length ? values.ToArray() : null;
	}

	/// <summary>
	/// Each active object: name, local position, rotation and scale where they aren't zero and one,
	/// sprite name, the picture on its material, text.
	/// </summary>
	public static string Dump()
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject go in Engine.Scene.Where(o => o.activeInHierarchy))
		{
			text.Append(go.name).Append(' ').Append(go.transform.localPosition);
			if (go.transform.eulerAngles != Vector3.zero) text.Append(" rotation=").Append(go.transform.eulerAngles);
			if (go.transform.localScale != Vector3.one) text.Append(" scale=").Append(go.transform.localScale);
			Texture picture = go.renderer == null ? null : go.renderer.material.mainTexture;
			if (picture != null) text.Append(" texture=").Append(picture.name);
			tk2dSprite sprite = go.GetComponent<tk2dSprite>();
			if (sprite != null) text.Append(" sprite=").Append(sprite.spriteName);
			tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
			if (mesh != null) text.Append(" text=\"").Append(mesh.text).Append('"');
			text.AppendLine();
		}
		return text.ToString();
	}
}
