/*
 * Drives the human paddle and its serve. The up and down buttons, plus the P2 buttons when not in
 * MultiPlayer, set a direction and restore RealSpeed to StartSpeed. After release the paddle keeps
 * turning while RealSpeed decays to 0. RotationAngle is a static tracker starting at 90, clamped
 * to BottomBound..TopBound and reset by the planets on scoring. While the static Launching flag is
 * set outside Survival, the asteroid rides the paddle: holding SPACE charges Asteroid.cSpeed and
 * releasing it fires.
 */
using System;



[Serializable]
public class Player : UnityEngine.MonoBehaviour
{
	public int Speed;

	public float TopBound;

	public float BottomBound;

	public UnityEngine.GameObject CollisionParticles;

	public UnityEngine.GameObject FlashPrefab;

	public UnityEngine.GameObject FlashPoint;

	public UnityEngine.GameObject asteroid;

	public UnityEngine.GameObject Launcher;

	public UnityEngine.GameObject LauncherGlow;

	public UnityEngine.GameObject PowerBar;

	public UnityEngine.AudioClip PaddleHit;

	public bool Survival;

	public bool MultiPlayer;

	public UnityEngine.AudioClip ChargingSound;

	public UnityEngine.AudioClip ChargeRelease;

	[NonSerialized]
	public static float RealSpeed;

	[NonSerialized]
	public static int Score;

	private float power;

	private bool reset;

	private UnityEngine.ParticleSystem sparks;

	private float StartVol;

	private bool up;

	private bool down;

	[NonSerialized]
	public static float StartSpeed;

	
    		public Player()
	{
		this.Speed = 45;
		this.TopBound = 138.5f;
		this.BottomBound = 43.5f;
	}
	
	[NonSerialized]
	public static bool Launching = true;

	[NonSerialized]
	public static float RotationAngle = 90;

	public virtual void Start()
	{
		// StartSpeed keeps the full speed that each press restores to RealSpeed.
		Player.RealSpeed = this.Speed;
		this.StartVol = this.audio.volume;
		Player.StartSpeed = Player.RealSpeed;
	}

	public virtual void Update()
	{
		// The up and down flags persist after release, so turning continues until RealSpeed decays
		// or the other direction is pressed. If both are held, DOWN is checked second and wins.
		if (UnityEngine.Input.GetButton("UP"))
		{
			Player.RealSpeed = Player.StartSpeed;
			this.up = true;
			this.down = false;
		}
		else
		{
			if ((!this.MultiPlayer && UnityEngine.Input.GetButton("P2Up")))
			{
				Player.RealSpeed = Player.StartSpeed;
				this.up = true;
				this.down = false;
			}
		}
		if (UnityEngine.Input.GetButton("DOWN"))
		{
			Player.RealSpeed = Player.StartSpeed;
			this.up = false;
			this.down = true;
		}
		else
		{
			if ((!this.MultiPlayer && UnityEngine.Input.GetButton("P2Down")))
			{
				Player.RealSpeed = Player.StartSpeed;
				this.up = false;
				this.down = true;
			}
		}
		if (this.up)
		{
			this.transform.Rotate(new UnityEngine.Vector3(0, 0, -Player.RealSpeed) * UnityEngine.Time.deltaTime);
			Player.RotationAngle += Player.RealSpeed * UnityEngine.Time.deltaTime;
			if ((!UnityEngine.Input.GetButton("UP") && (this.MultiPlayer || !UnityEngine.Input.GetButton("P2Up"))))
			{
				// Speed decays at 600 per second. At 60 fps that is 10 per frame, so a speed of 45
				// reaches 0 after five frames.
				Player.RealSpeed -= 600 * UnityEngine.Time.deltaTime;
				if ((Player.RealSpeed < 0))
				{
					Player.RealSpeed = 0;
				}
			}
		}
		if (this.down)
		{
			this.transform.Rotate(new UnityEngine.Vector3(0, 0, Player.RealSpeed) * UnityEngine.Time.deltaTime);
			Player.RotationAngle += -Player.RealSpeed * UnityEngine.Time.deltaTime;
			if ((!UnityEngine.Input.GetButton("DOWN") && (this.MultiPlayer || !UnityEngine.Input.GetButton("P2Down"))))
			{
				Player.RealSpeed -= 600 * UnityEngine.Time.deltaTime;
				if ((Player.RealSpeed < 0))
				{
					Player.RealSpeed = 0;
				}
			}
		}
		if ((Player.RotationAngle > this.TopBound))
		{
			// With TopBound 138.5 this sets z to 311.5, and with BottomBound 43.5 the lower clamp
			// sets 46.5.
			float z = 360 - (this.TopBound - 90);
			
			UnityEngine.Vector3 eulerAngles = this.transform.eulerAngles;
			
			
			
			eulerAngles.z = z;
			this.transform.eulerAngles = eulerAngles;
			Player.RotationAngle = this.TopBound;
		}
		if ((Player.RotationAngle < this.BottomBound))
		{
			float z = 90 - this.BottomBound;
			
			UnityEngine.Vector3 eulerAngles = this.transform.eulerAngles;
			
			
			
			eulerAngles.z = z;
			this.transform.eulerAngles = eulerAngles;
			Player.RotationAngle = this.BottomBound;
		}
		if ((Player.Launching && !this.Survival))
		{
			this.asteroid.transform.parent = this.transform;
			this.asteroid.GetComponent<UnityEngine.Rigidbody>().freezeRotation = true;
			this.Launcher.SetActiveRecursively(true);
			this.PowerBar.SetActiveRecursively(true);
			if (!this.reset)
			{
				this.LauncherGlow.SetActiveRecursively(true);
				this.reset = true;
			}
			if (UnityEngine.Input.GetButtonDown("SPACE"))
			{
				// The stored volume is restored first, because OnCollisionEnter may have lowered
				// it on a paddle hit.
				this.audio.volume = this.StartVol;
				if (Progress.SFX)
				{
					this.audio.PlayOneShot(this.ChargingSound);
				}
			}
			if (UnityEngine.Input.GetButton("SPACE"))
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
				// Power rises 25 per second up to 25 and sets Asteroid.cSpeed each frame; holding
				// SPACE for 0.4 s adds 10.
				this.power += 25 * UnityEngine.Time.deltaTime;
				if ((this.power > 25))
				{
					this.power = 25;
				}
				Asteroid.cSpeed = this.power;
			}
			// On release the launch pushes the asteroid with a relative force of +10 on x,
			// opposite to the enemy's -10. It then unparents and unfreezes the asteroid, hides the
			// launcher and spawns a flash on the paddle.
			if (UnityEngine.Input.GetButtonUp("SPACE"))
			{
				Player.Launching = false;
				
				UnityEngine.Vector3 emptyScale = this.PowerBar.transform.localScale;
				
				
				
				emptyScale.x = 0.1f;
				this.PowerBar.transform.localScale = emptyScale;
				this.asteroid.GetComponent<UnityEngine.Rigidbody>().AddRelativeForce(10, 0, 0);
				this.asteroid.transform.parent = null;
				this.asteroid.GetComponent<UnityEngine.Rigidbody>().freezeRotation = false;
				this.Launcher.SetActiveRecursively(false);
				this.PowerBar.SetActiveRecursively(false);
				this.reset = false;
				this.LauncherGlow.SetActiveRecursively(false);
				
				UnityEngine.Transform flash = (UnityEngine.Transform) UnityEngine.Object.Instantiate(this.FlashPrefab.transform, this.FlashPoint.transform.position, UnityEngine.Quaternion.identity);
				flash.parent = this.transform;
				// Serves after the first start charging from 8, so even a quick tap sets cSpeed
				// just above 8.
				this.power = 8;
				this.audio.Stop();
				this.audio.volume = this.StartVol;
				if (Progress.SFX)
				{
					this.audio.PlayOneShot(this.ChargeRelease);
				}
			}
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		this.sparks = (UnityEngine.ParticleSystem) this.CollisionParticles.GetComponent(typeof(UnityEngine.ParticleSystem));
		this.sparks.Play();
		// Volume scales with asteroid speed, so a speed of 30 gives 0.3. The clip plays only when
		// Progress.SFX is on.
		this.audio.volume = asteroid.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude * 0.01f;
		if (Progress.SFX)
		{
			this.audio.PlayOneShot(this.PaddleHit);
		}
	}
}
