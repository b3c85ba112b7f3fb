using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, the game's statics as first loaded and no saved prefs.</summary>
public abstract class SceneTest
{
	protected readonly StringWriter page = new StringWriter();

	protected SceneTest()
	{
		PlayerLoop.Reset();
		PlayerPrefs.DeleteAll();
		foreach (var type in typeof(Progress).Assembly.GetTypes()) type.TypeInitializer?.Invoke(null, null);
		Console.SetOut(page);
	}

	protected static T Add<T>(string name = null) where T : Component, new()
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	protected static void Run(float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += 0.02f) PlayerLoop.Step(0.02f);
	}

	protected static void Hold(string button, float seconds)
	{
		Input.SetButton(button, true);
		Run(seconds);
		Input.SetButton(button, false);
	}

	protected static float Angle(Vector3 direction)
	{
		return MathF.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
	}
}
