// Stand-in for Unity's player loop, the host's part: Step runs one frame of the scene (Awake, Start,
// rigid bodies, Update, Invoke timers and coroutines, OnGUI, then destroys and a level load) and
// Reset empties the scene. Nothing is drawn and no collisions are detected: the host raises them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal sealed class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int resumeFrame;
			internal float resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		/// <summary>Runs one frame that lasts the given seconds before the time scale.</summary>
		public static void Step(float seconds)
		{
			Time.Advance(seconds);
			Input.NextFrame();
			frame++;
			var fresh = Behaviours().Where(behaviour => !behaviour.started).ToList();
			foreach (var behaviour in fresh.Where(behaviour => !behaviour.awoken))
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake", null);
			}
			foreach (var behaviour in fresh.Where(Runs))
			{
				behaviour.started = true;
				Send(behaviour, "Start", null);
			}
			foreach (var body in objects.Where(o => o.active).Select(o => o.rigidbody).Where(body => body != null).ToList())
				body.Move(Time.deltaTime);
			Broadcast("Update");
			foreach (var routine in routines.ToList())
				if (frame >= routine.resumeFrame && Time.time >= routine.resumeAt)
				{
					routines.Remove(routine);
					Resume(routine);
				}
			Broadcast("OnGUI");
			foreach (var destroy in destroys.Where(destroy => destroy.at <= Time.time).ToList())
			{
				destroys.Remove(destroy);
				Remove(destroy.obj);
			}
			if (Application.loading)
			{
				Application.loading = false;
				foreach (var root in objects.Where(o => o.transform.parent == null && !o.kept && !o.prefab).ToList()) Remove(root);
			}
		}

		/// <summary>Empties the scene and its timers and sets time, input and the level back to their start.</summary>
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			Time.time = Time.deltaTime = Time.realtime = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.NextFrame();
			Input.mousePosition = new Vector3(0, 0, 0);
			Application.loadedLevel = 0;
			Application.loading = false;
			AudioSource.started.Clear();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Calls the message on every started behaviour that is still enabled and active when its turn comes.</summary>
		static void Broadcast(string methodName)
		{
			foreach (var behaviour in Behaviours())
				if (behaviour.started && Runs(behaviour)) Send(behaviour, methodName, null);
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.active;
		}

		internal static void Send(MonoBehaviour behaviour, string methodName, object value)
		{
			var key = (behaviour.GetType(), methodName);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			var args = method.GetParameters().Length == 0 ? null : new[] { value };
			if (method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
				behaviour.StartCoroutine(routine);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much scaled time.</summary>
		internal static void Resume(Routine routine)
		{
			if (!routine.owner.gameObject.active || !routine.body.MoveNext()) return;
			routine.resumeFrame = frame + 1;
			routine.resumeAt = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(routine);
		}

		static void Remove(Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			var gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			foreach (var child in gameObject.transform.children.ToList()) Remove(child.gameObject);
			gameObject.destroyed = true;
			objects.Remove(gameObject);
		}
	}
}
