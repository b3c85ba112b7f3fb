using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, the game's statics as first loaded and no saved prefs.</summary>
public abstract class SceneTest
{
	protected readonly StringWriter page = new StringWriter();

	/// <summary>The game's statics as first loaded, taken before any test runs.</summary>
	static readonly (FieldInfo field, object value)[] firstStatics = typeof(Progress).Assembly.GetTypes()
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => !field.IsLiteral)
		.Select(field => (field, field.GetValue(null) is Array array ? array.Clone() : field.GetValue(null)))
		.ToArray();

	protected SceneTest()
	{
		PlayerLoop.Reset();
		PlayerPrefs.DeleteAll();
		foreach (var (field, value) in firstStatics) field.SetValue(null, value is Array array ? array.Clone() : value);
		Console.SetOut(page);
	}

	protected static T Add<T>(string name = null) where T : Component, new()
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	protected static readonly Texture2D Art1 = new Texture2D(64, 64), Art2 = new Texture2D(64, 64), Art3 = new Texture2D(64, 64);
	protected static readonly AudioClip Beep = AudioClip.Create("Beep", 441, 1, 44100, false);

	/// <summary>A menu item as the scenes hold them: its art, label and sound beside the script.</summary>
	protected static T Menu<T>() where T : Component, new()
	{
		var item = new GameObject(typeof(T).Name);
		item.AddComponent<GUITexture>();
		item.AddComponent<GUIText>();
		item.AddComponent<AudioSource>();
		return item.AddComponent<T>();
	}

	protected static void Send(Component target, string message)
	{
		target.gameObject.SendMessage(message);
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

	/// <summary>The active copies in the scene that are named so.</summary>
	protected static GameObject[] Copies(string name)
	{
		return PlayerLoop.objects.Where(o => o.name == name && o.active).ToArray();
	}

	protected static bool Heard(AudioClip clip)
	{
		return AudioSource.started.Any(sound => sound.clip == clip);
	}

	protected static float Angle(Vector3 direction)
	{
		return MathF.Atan2(direction.y, direction.x) * 180 / MathF.PI;
	}
}
