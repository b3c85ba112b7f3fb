/*
 * Paddle controller. P2Up and P2Down rotate it about z between BottomBound and TopBound, tracked
 * in the static RotationAngle. While the static Launching flag is set outside Survival, the
 * asteroid is held as a child, and holding SPACE grows PowerBar and builds power up to 25, written
 * straight into Asteroid.cSpeed. Releasing SPACE launches the asteroid and clears Launching. Each
 * collision plays sparks and a hit sound scaled by the asteroid's speed.
 */
using UnityEngine;

[System.Serializable]
public class Player2 : MonoBehaviour {
	
	[System.NonSerialized]
	public static float RotationAngle = 90;
	public int Speed = 45;
	[System.NonSerialized]
	public static float RealSpeed;
	public float TopBound = 138.5f;
	public float BottomBound = 43.5f;
	public GameObject CollisionParticles;
	public GameObject FlashPrefab;
	public GameObject FlashPoint;
	public GameObject asteroid;
	
	[System.NonSerialized]
	public static bool Launching;
	public GameObject Launcher;
	public GameObject LauncherGlow;
	public GameObject PowerBar;
	
	public AudioClip PaddleHit;
	public bool Survival;
	
	public AudioClip ChargingSound;
	public AudioClip ChargeRelease;
	
	private float power;
	private bool reset = false;
	private ParticleSystem sparks;
	private float StartVol;
	
	public virtual void Start() {
		RealSpeed = Speed;
		StartVol = audio.volume;
	}

	public virtual void Update (){
		if(Input.GetButton("P2Up")) 
		{
			// Up rotates by negative z while RotationAngle grows, so the angle counts opposite to
			// the transform's z.
			transform.Rotate(new Vector3(0,0,-RealSpeed) * Time.deltaTime);
			RotationAngle += RealSpeed * Time.deltaTime;
		}
        if(Input.GetButton("P2Down")) 
		{
			transform.Rotate(new Vector3(0,0,RealSpeed) * Time.deltaTime);
			RotationAngle += -RealSpeed * Time.deltaTime;
		}		
		
		if(RotationAngle > TopBound) 
		{
			// Converts the bound to euler z: TopBound 138.5 gives 360 − 48.5 = 311.5, that is
			// −48.5 degrees, so an angle of 90 matches z = 0.
			float z = 360-(TopBound - 90);
			Vector3 eulerAngles = transform.eulerAngles;
			eulerAngles.z = z;
			transform.eulerAngles = eulerAngles;
			RotationAngle = TopBound;
		}
		if(RotationAngle < BottomBound) 
		{
			// BottomBound 43.5 gives z = 46.5.
			float z = 90-BottomBound;
			Vector3 eulerAngles = transform.eulerAngles;
			eulerAngles.z = z;
			transform.eulerAngles = eulerAngles;
			RotationAngle = BottomBound;
		}
		
		if(Launching && !Survival) {
			asteroid.transform.parent = transform;
			asteroid.rigidbody.freezeRotation = true;
			Launcher.SetActiveRecursively(true);
			PowerBar.SetActiveRecursively(true);
			// reset lets the glow switch on once per charge; the release clears it.
			if(!reset) {
				LauncherGlow.SetActiveRecursively(true);
				reset = true;
			}
			if(Input.GetButtonDown("SPACE")) {
				audio.volume = StartVol;
				if(Progress.SFX) audio.Play();
			}
			if(Input.GetButton("SPACE")) {
				// The bar grows 1 per second from its reset width of 0.1 and is capped at 1, so it
				// fills in 0.9 s.
				float width = PowerBar.transform.localScale.x + 1 * Time.deltaTime;
				Vector3 localScale = PowerBar.transform.localScale;
				localScale.x = width;
				PowerBar.transform.localScale = localScale;
				if(PowerBar.transform.localScale.x > 1) {
					Vector3 fullScale = PowerBar.transform.localScale;
					fullScale.x = 1;
					PowerBar.transform.localScale = fullScale;
				}
				// Power grows 25 per second and is capped at 25, so one second of holding gives
				// full power.
				power += (25 * Time.deltaTime);
				if(power > 25) power = 25;
				// The held asteroid's Update eases toward this shared speed, so a longer charge
				// gives a faster launch.
				Asteroid.cSpeed = power;
			}
			if(Input.GetButtonUp("SPACE")) {
				Launching = false;
				Vector3 emptyScale = PowerBar.transform.localScale;
				emptyScale.x = 0.1f;
				PowerBar.transform.localScale = emptyScale;
				// On release the asteroid is unparented and pushed along its local -x, toward player 1.
				// power resets to 0 for the next launch.
				asteroid.rigidbody.AddRelativeForce(-10,0,0);
				asteroid.transform.parent = null;
				asteroid.rigidbody.freezeRotation = false;
				Launcher.SetActiveRecursively(false);
				PowerBar.SetActiveRecursively(false);
				reset = false;
				LauncherGlow.SetActiveRecursively(false);
				// The flash is parented to the paddle so it follows later rotation.
				Transform CreatedFlash = (Transform)Instantiate(FlashPrefab.transform, FlashPoint.transform.position, Quaternion.identity);
				CreatedFlash.parent = transform;
				// Clearing power makes the next charge start from 0.
				power = 0;
				audio.Stop();
				audio.volume = StartVol;
				if(Progress.SFX) audio.PlayOneShot(ChargeRelease);
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision) {	
		sparks = (ParticleSystem)CollisionParticles.GetComponent(typeof(ParticleSystem));
		sparks.Play();
		
		// Volume is 0.01 per unit of asteroid speed (25 → 0.25) and stays until SPACE is next
		// pressed or released.
		audio.volume = asteroid.rigidbody.velocity.magnitude * 0.01f;
		if(Progress.SFX) audio.PlayOneShot(PaddleHit);
	}
}
