// Stand-in for Unity's runtime services (Time, Screen, Input, PlayerPrefs, Application, Debug).
// The host sets the screen size, the held buttons and the mouse; PlayerPrefs are kept in a plain
// text file; the hosting web page's JavaScript calls are printed, as nothing hosts the game here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		internal static float realtime;

		internal static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
			realtime += seconds;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 640;
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		static HashSet<string> previous = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

		public static Vector3 mousePosition;

		/// <summary>Host: holds or releases a named button ("UP", "DOWN", "P2Up", "P2Down", "SPACE", "Pause").</summary>
		public static void SetButton(string buttonName, bool isHeld)
		{
			if (isHeld) held.Add(buttonName);
			else held.Remove(buttonName);
		}

		internal static void NextFrame()
		{
			down = new HashSet<string>(held.Except(previous));
			up = new HashSet<string>(previous.Except(held));
			previous = new HashSet<string>(held);
		}

		public static bool GetButton(string buttonName)
		{
			return held.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return up.Contains(buttonName);
		}
	}

	/// <summary>Saved as "key=value" lines in PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			return System.IO.File.Exists(File)
				? System.IO.File.ReadAllLines(File).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1], CultureInfo.InvariantCulture))
				: new Dictionary<string, int>();
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out var value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			System.IO.File.WriteAllLines(File, prefs.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
		}

		public static void DeleteAll()
		{
			System.IO.File.Delete(File);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		internal static bool loading;

		/// <summary>Nothing sets it: the file URL of the folder the program runs from.</summary>
		public static string absoluteURL { get { return new Uri(AppContext.BaseDirectory).AbsoluteUri; } }

		/// <summary>At the end of the frame every scene object not kept by DontDestroyOnLoad is destroyed.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loading = true;
		}

		/// <summary>Prints the call that the hosting page would run.</summary>
		public static void ExternalCall(string functionName, params object[] args)
		{
			ExternalEval(functionName + "(" + string.Join(", ", args.Select(arg => arg is string text ? "\"" + text + "\"" : Convert.ToString(arg, CultureInfo.InvariantCulture))) + ")");
		}

		public static void ExternalEval(string script)
		{
			Console.WriteLine(script);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
