// The tests' base: a fresh engine stand-in for each test, run one at a time as the engine's state is
// global, with what the scripts print read back.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		Engine.Reset();
		Console.SetOut(output);
	}

	/// <summary>All that the scripts printed so far.</summary>
	protected string Log => output.ToString();

	/// <summary>An object of the scene, with the components given, under parent when there is one.</summary>
	protected static GameObject Go(string name, bool active = true, GameObject parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in components)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
		return go;
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Empty(Engine.Errors);
	}
}
