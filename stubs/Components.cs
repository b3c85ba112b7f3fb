// Stand-in for Unity's physics and drawing components. A rigid body moves by its velocity and spin
// each frame; there is no collision detection (the host raises OnCollisionEnter with a Collision it
// makes) and no renderer: colours, textures and text are only held, and the art is blank.
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		const float PhysicsStep = 0.02f;

		public Vector3 velocity;
		public bool freezeRotation;
		internal Vector3 angularVelocity;

		/// <summary>A force along the body's own axes over one physics step, on a mass of 1.</summary>
		public void AddRelativeForce(float x, float y, float z)
		{
			velocity = velocity + transform.rotation * new Vector3(x, y, z) * PhysicsStep;
		}

		public void AddRelativeTorque(float x, float y, float z)
		{
			angularVelocity = angularVelocity + transform.rotation * new Vector3(x, y, z) * PhysicsStep;
		}

		internal void Move(float seconds)
		{
			transform.position = transform.position + velocity * seconds;
			if (!freezeRotation && angularVelocity.magnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * seconds * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public sealed class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>Host: made for the body that was hit.</summary>
	public sealed class Collision
	{
		public Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public sealed class Material
	{
		public Color color = Color.white;
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override void Copied()
		{
			material = new Material { color = material.color };
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();

		internal override void Copied()
		{
			material = new Material { color = material.color };
		}
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = Color.white;
	}

	/// <summary>A blank placeholder for the missing art.</summary>
	public sealed class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public sealed class LensFlare : Behaviour
	{
		public float brightness = 1;
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
