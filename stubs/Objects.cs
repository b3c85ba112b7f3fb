// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what src/ calls, plus the host's AddComponent, SendMessage and
// prefab flag. Nothing is drawn; the frame loop that drives these is in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Copies the object's whole hierarchy into the scene; references to objects inside the copied
		/// hierarchy are pointed at their copies. Returns the copy of the kind passed.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			var root = Copy(source, copies);
			foreach (var copy in copies.Values)
				if (copy is Component component)
					foreach (var field in Fields(component.GetType()))
						if (field.GetValue(component) is Object reference && copies.TryGetValue(reference, out var mapped))
							field.SetValue(component, mapped);
			root.transform.position = position;
			root.transform.rotation = rotation;
			return copies[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			copy.components.Clear();
			copies[source] = copy;
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				clone.Copied();
				copy.components.Add(clone);
				copies[component] = clone;
			}
			copy.transform.parentTransform = null;
			foreach (var child in source.transform.children)
			{
				var childCopy = Copy(child.gameObject, copies).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			return copy;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != typeof(MonoBehaviour) && type != typeof(Component) && type != null; type = type.BaseType)
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return field;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		/// <summary>Destroys the object after t seconds of scaled time, at the end of that frame.</summary>
		public static void Destroy(Object obj, float t)
		{
			PlayerLoop.destroys.Add((obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			(obj as GameObject ?? ((Component)obj).gameObject).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, destroyed, kept;

		public string tag = "Untagged";

		/// <summary>Host: an object kept out of the scene; it gets no messages until Instantiate copies it in.</summary>
		public bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>Host: whether the object and all its parents are active, in the scene and not destroyed.</summary>
		public bool active
		{
			get
			{
				var parent = transform.parentTransform;
				return activeSelf && !destroyed && (parent == null ? !prefab : parent.gameObject.active);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		/// <summary>Calls the method on every component; one that returns IEnumerator runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!active) return;
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour behaviour) PlayerLoop.Send(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		/// <summary>Lets a copy made by Instantiate drop the state it must not share with its original.</summary>
		internal virtual void Copied()
		{
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void Copied()
		{
			awoken = started = false;
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Timer(methodName, time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Timer(methodName, time, repeatRate));
		}

		IEnumerator Timer(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				PlayerLoop.Send(this, methodName, null);
				if (repeatRate < 0) yield break;
				yield return new WaitForSeconds(repeatRate);
			}
		}

		/// <summary>Runs the routine up to its first yield now; the frame loop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Resume(new PlayerLoop.Routine { owner = this, body = routine });
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Position and rotation are held relative to the parent; the world pose is computed through the
	/// hierarchy. Scale is local only and does not reach the children.
	/// </summary>
	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1, 1, 1);

		internal override void Copied()
		{
			children = new List<Transform>();
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position); }
		}

		/// <summary>Assignment normalises the quaternion.</summary>
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set
			{
				var normalised = value.Normalised();
				localRotation = parentTransform == null ? normalised : parentTransform.rotation.Inverse() * normalised;
			}
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var worldPosition = position;
				var worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		/// <summary>Turns about the object's own axes by the Euler angles in degrees.</summary>
		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = (localRotation * Quaternion.Euler(eulerAngles)).Normalised();
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
