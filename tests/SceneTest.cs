using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one player loop for the process: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game: a fresh engine, the example's scenes, and the lines that a
/// player would hear or see.
/// </summary>
public abstract class SceneTest : IDisposable
{
	private readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Engine.Output = output;
		UnityEngine.Random.seed = 7;
		Scenes.RegisterAll();
	}

	public void Dispose()
	{
		Engine.Reset();
		Engine.Output = Console.Out;
	}

	protected string[] Lines { get { return output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray(); } }

	protected void ClearLines() { output.GetStringBuilder().Clear(); }

	protected static T Get<T>(string name) where T : class { return Engine.Find(name).GetComponent<T>(); }

	protected static bool Shown(string name) { GameObject go = Engine.Find(name); return go != null && go.activeInHierarchy; }

	/// <summary>The end of a mini-game: its result in solvedText, the win sound, the complete dialog.</summary>
	protected void AssertComplete(string result)
	{
		Assert.Equal(result, Get<tk2dTextMesh>("SolvedText").text);
		Assert.Contains("sound: win", Lines);
		Assert.True(Shown("DialogComplete"));
	}
}
