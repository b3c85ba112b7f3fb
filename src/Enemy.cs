/*
 * Drives the computer-controlled paddle. Each frame it turns toward the ball, scales its turn
 * speed by how fast the asteroid moves vertically, and clamps its angle between BottomBound and
 * TopBound. While the static Launching flag is set, it aims and charges an automatic serve.
 * RotationAngle is a static degree tracker starting at 90, which the planets reset on scoring. In
 * Hard mode, Mistake and EndMistake call each other through Invoke, so for MistakeLength seconds
 * out of every Interval the paddle uses easier speed and difficulty values.
 */
using System;



[Serializable]
public class Enemy : UnityEngine.MonoBehaviour
{
	public float Maxspeed;

	private float Speed;

	public float Difficulty;

	public float LowPowerBound;

	public UnityEngine.GameObject ball;

	public UnityEngine.GameObject bat;

	public float TopBound;

	public float BottomBound;

	public UnityEngine.GameObject CollisionParticles;

	public UnityEngine.GameObject FlashPrefab;

	public UnityEngine.GameObject FlashPoint;

	public UnityEngine.GameObject asteroid;

	public UnityEngine.GameObject Launcher;

	public UnityEngine.GameObject LauncherGlow;

	public UnityEngine.GameObject PowerBar;

	public float ballspeed;

	public float LauncherDirection;

	public UnityEngine.AudioClip PaddleHit;

	public bool Hard;

	public float Interval;

	public float EasySpeed;

	public float EasyDifficulty;

	public float MistakeLength;

	private float InitialSpeed;

	private float InitialDifficulty;

	private float InitialRotation;

	private float LauncherPower;

	private UnityEngine.Quaternion LauncherRotation;

	private float RandomOffset;

	[NonSerialized]
	public static bool Launching;

	private float power;

	private bool reset;

	private UnityEngine.ParticleSystem sparks;

	
    		public Enemy()
	{
		// Update recomputes Speed from Maxspeed every frame, so this starting value lasts only
		// until the first frame.
		this.Speed = this.Maxspeed;
		this.LowPowerBound = 5;
		this.TopBound = 138.5f;
		this.BottomBound = 43.5f;
		this.Interval = 60;
		this.EasySpeed = 30;
		this.EasyDifficulty = 8;
		this.MistakeLength = 15;
	}
	
	[NonSerialized]
	public static float RotationAngle = 90;

	public virtual void Start()
	{
		this.InvokeRepeating("AssignPaddleOffset", 5f, 5f);
		if (this.Hard)
		{
			// The first mistake comes Interval seconds after start (60 by default). Only Hard
			// enemies ever enter the Mistake/EndMistake cycle.
			this.Invoke("Mistake", this.Interval);
		}
	}

	public virtual void Mistake()
	{
		// The current values are saved before the easy ones replace them, so EndMistake can
		// restore them.
		this.InitialSpeed = this.Maxspeed;
		this.InitialDifficulty = this.Difficulty;
		this.Maxspeed = this.EasySpeed;
		this.Difficulty = this.EasyDifficulty;
		this.Invoke("EndMistake", this.MistakeLength);
	}

	public virtual void EndMistake()
	{
		this.Maxspeed = this.InitialSpeed;
		this.Difficulty = this.InitialDifficulty;
		this.Invoke("Mistake", this.Interval);
	}

	public virtual void AssignPaddleOffset()
	{
		// The offset lies between 0 and Difficulty and is redrawn every five seconds, so a higher
		// Difficulty makes the paddle's aim looser.
		this.RandomOffset = UnityEngine.Random.value * this.Difficulty;
	}

	public virtual void Update()
	{
		this.ballspeed = asteroid.transform.GetComponent<UnityEngine.Rigidbody>().velocity.y;
		// Tracking runs only once the asteroid is past x = -6 and no serve is under way.
		if ((this.asteroid.transform.position.x > -6) && !Launching)
		{
			// When the ball is within RandomOffset of the bat, both tests hold and the two
			// rotations cancel, giving a dead zone of ±RandomOffset. For example, with bat y 2,
			// offset 1 and ball y 2.5, both branches run and the paddle does not turn.
			if ((this.ball.transform.position.y > (this.bat.transform.position.y - this.RandomOffset)))
			{
				this.transform.Rotate(new UnityEngine.Vector3(0, 0, -this.Speed) * UnityEngine.Time.deltaTime);
				Enemy.RotationAngle += this.Speed * UnityEngine.Time.deltaTime;
			}
			if ((this.ball.transform.position.y < (this.bat.transform.position.y + this.RandomOffset)))
			{
				this.transform.Rotate(new UnityEngine.Vector3(0, 0, this.Speed) * UnityEngine.Time.deltaTime);
				Enemy.RotationAngle += -this.Speed * UnityEngine.Time.deltaTime;
			}
		}
		// Turn speed is tiered by the vertical speed against fractions of Asteroid.cSpeed: below
		// 1/8 gives Maxspeed/4.5, below 1/5.5 gives /2.3, below 1/3.5 gives /1.5, below 1/2.5
		// gives /1.1, and anything else gives full speed. For example, with cSpeed 20 and |vy| 3,
		// 3 is under 20/5.5 ≈ 3.64 but not under 20/8 = 2.5, so Speed = Maxspeed/2.3.
		if ((UnityEngine.Mathf.Abs(this.ballspeed) < (Asteroid.cSpeed / 8)))
		{
			this.Speed = this.Maxspeed / 4.5f;
		}
		else
		{
			if ((UnityEngine.Mathf.Abs(this.ballspeed) < (Asteroid.cSpeed / 5.5f)))
			{
				this.Speed = this.Maxspeed / 2.3f;
			}
			else
			{
				if ((UnityEngine.Mathf.Abs(this.ballspeed) < (Asteroid.cSpeed / 3.5f)))
				{
					this.Speed = this.Maxspeed / 1.5f;
				}
				else
				{
					if ((UnityEngine.Mathf.Abs(this.ballspeed) < (Asteroid.cSpeed / 2.5f)))
					{
						this.Speed = this.Maxspeed / 1.1f;
					}
					else
					{
						this.Speed = this.Maxspeed;
					}
				}
			}
		}
		if ((Enemy.RotationAngle > this.TopBound))
		{
			// With TopBound 138.5, the euler z becomes 360 - 48.5 = 311.5, matching the clamped
			// tracker value.
			float z = 360 - (this.TopBound - 90);
			
			UnityEngine.Vector3 eulerAngles = this.transform.eulerAngles;
			
			
			
			eulerAngles.z = z;
			this.transform.eulerAngles = eulerAngles;
			Enemy.RotationAngle = this.TopBound;
		}
		if ((Enemy.RotationAngle < this.BottomBound))
		{
			// With BottomBound 43.5, this gives z = 46.5, mirroring the top clamp on the other
			// side of 90.
			float z = 90 - this.BottomBound;
			
			UnityEngine.Vector3 eulerAngles = this.transform.eulerAngles;
			
			
			
			eulerAngles.z = z;
			this.transform.eulerAngles = eulerAngles;
			Enemy.RotationAngle = this.BottomBound;
		}
		if (Launching)
		{
			// Parenting the asteroid to the paddle makes it follow the aiming rotation until
			// release.
			this.asteroid.transform.parent = this.transform;
			this.asteroid.GetComponent<UnityEngine.Rigidbody>().freezeRotation = true;
			this.Launcher.SetActiveRecursively(true);
			this.PowerBar.SetActiveRecursively(true);
			// The reset flag makes this setup run once per serve: an aim offset in [-15, 15) and a
			// target power between LowPowerBound and 25.
			if (!this.reset)
			{
				this.LauncherGlow.SetActiveRecursively(true);
				// This stores the quaternion's z component, not an euler angle; the comparison
				// below works in the same units.
				this.InitialRotation = this.transform.rotation.z;
				this.LauncherDirection = (UnityEngine.Random.value * 30) - 15;
				this.LauncherPower = UnityEngine.Random.Range(this.LowPowerBound, 25.0f);
				this.reset = true;
			}
			// The paddle aims toward the point (0, LauncherDirection, 0). Clearing x and y leaves
			// only the z and w parts to steer the Lerp.
			this.LauncherRotation = UnityEngine.Quaternion.LookRotation(new UnityEngine.Vector3(0, this.LauncherDirection, 0) - this.transform.position);
			this.LauncherRotation.x = 0;
			this.LauncherRotation.y = 0;
			this.transform.rotation = UnityEngine.Quaternion.Lerp(this.transform.rotation, this.LauncherRotation, 4 * UnityEngine.Time.deltaTime);
			// Power charges only while the current z component lies beyond the target's z on the
			// side away from InitialRotation.
			if (((((this.LauncherRotation.z < this.InitialRotation) && (this.transform.rotation.z < this.LauncherRotation.z)) || ((this.LauncherRotation.z > this.InitialRotation) && (this.transform.rotation.z > this.LauncherRotation.z)))))
			{
				float width = this.PowerBar.transform.localScale.x + (1 * UnityEngine.Time.deltaTime);
				UnityEngine.Vector3 localScale = this.PowerBar.transform.localScale;
				
				
				localScale.x = width;
				this.PowerBar.transform.localScale = localScale;
				if ((this.PowerBar.transform.localScale.x > 1))
				{
					
					UnityEngine.Vector3 fullScale = this.PowerBar.transform.localScale;
					
					
					
					fullScale.x = 1;
					this.PowerBar.transform.localScale = fullScale;
				}
				// Power climbs 25 per second up to 25 and is copied to Asteroid.cSpeed; a target
				// of 15 takes about 0.6 s of charging.
				this.power += 25 * UnityEngine.Time.deltaTime;
				if ((this.power > 25))
				{
					this.power = 25;
				}
				Asteroid.cSpeed = this.power;
			}
			// On release the enemy clears Launching, resets the bar to 0.1 and pushes the asteroid
			// with a relative force of -10 on x. It then unparents the asteroid, hides the
			// launcher, spawns a flash on the paddle and zeroes power for the next serve.
			if ((this.power >= this.LauncherPower))
			{
				Launching = false;
				
				UnityEngine.Vector3 emptyScale = this.PowerBar.transform.localScale;
				
				
				
				emptyScale.x = 0.1f;
				this.PowerBar.transform.localScale = emptyScale;
				this.asteroid.GetComponent<UnityEngine.Rigidbody>().AddRelativeForce(-10, 0, 0);
				this.asteroid.transform.parent = null;
				this.asteroid.GetComponent<UnityEngine.Rigidbody>().freezeRotation = false;
				this.Launcher.SetActiveRecursively(false);
				this.PowerBar.SetActiveRecursively(false);
				this.reset = false;
				this.LauncherGlow.SetActiveRecursively(false);
				
				UnityEngine.Transform flash = (UnityEngine.Transform) UnityEngine.Object.Instantiate(this.FlashPrefab.transform, this.FlashPoint.transform.position, UnityEngine.Quaternion.identity);
				flash.parent = this.transform;
				this.power = 0;
			}
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		this.sparks = (UnityEngine.ParticleSystem) this.CollisionParticles.GetComponent(typeof(UnityEngine.ParticleSystem));
		this.sparks.Play();
		// Volume follows the asteroid's speed, so a speed of 50 gives 0.5. The clip plays only
		// when Progress.SFX is on.
		this.audio.volume = asteroid.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude * 0.01f;
		if (Progress.SFX)
		{
			this.audio.PlayOneShot(this.PaddleHit);
		}
	}
}
