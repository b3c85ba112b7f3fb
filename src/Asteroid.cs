/*
 * Drives one asteroid: each frame it eases the rigidbody's velocity toward a shared target speed,
 * damps steep vertical travel, and destroys the object with a point to Player.Score once it leaves
 * the playfield. Collisions play dust and speed-scaled sounds, and a planet hit spawns a score
 * marker. In Survival mode, hitting Earth hides the asteroid, then destroys it after the impact
 * sound. cSpeed is static, so every asteroid shares it, and Player2 writes launch power into it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Asteroid : MonoBehaviour {
	
	public float AverageSpeed = 20;
	public bool Moving;
	public float sFactor = 10f;
	[System.NonSerialized]
	public static float cSpeed = 10f;
	public bool Survival;
	
	public AudioClip OneUp;
	public AudioClip AsteroidImpact;
	public AudioClip AsteroidCollision1;
	public AudioClip AsteroidCollision2;
	private AudioClip[] Sound = new AudioClip[2];
	private ParticleSystem rockdust;
	
	[System.NonSerialized]
	public static int playerScore;
	[System.NonSerialized]
	public static int enemyScore;
	public GameObject ScorePrefab;
	
	public virtual void Start() {
		Sound[0] = AsteroidCollision1;
		Sound[1] = AsteroidCollision2;
	}
	
	public virtual void Update () {
		if(!Survival) {
			Vector3 Orig = rigidbody.velocity;
      		// Fast keeps the current heading but has length cSpeed; lerping by deltaTime*sFactor
      		// (0.02*10 = 0.2 of the gap per frame) changes speed without turning the asteroid.
      		Vector3 Fast = Orig.normalized * cSpeed;
		
			rigidbody.velocity = Vector3.Lerp(Orig, Fast, Time.deltaTime * sFactor);
								
			if(Player.Launching || Enemy.Launching) Moving = false;
			else Moving = true;
		
			// While nobody is launching, cSpeed drifts back toward AverageSpeed slowly, so a
			// charged launch speed fades over several seconds.
			if(Moving) cSpeed = Mathf.Lerp(cSpeed, AverageSpeed, 0.1f * Time.deltaTime);
			// Above 19/25 means more than 0.76 of the speed is vertical, and then vy decays toward
			// 0. At zero velocity the ratio is NaN and the test is false.
			if((Mathf.Abs(rigidbody.velocity.y) / Mathf.Abs(rigidbody.velocity.magnitude)) * 25 > 19) {
				float y = Mathf.Lerp(rigidbody.velocity.y, 0, 1 * Time.deltaTime);
				Vector3 velocity = rigidbody.velocity;
				velocity.y = y;
				rigidbody.velocity = velocity;
			};
		}
		// The exits are x > 40 or |y| > 25.5, and each one awards the point whether or not
		// Survival is set.
		if(transform.position.x > 40) {
			Player.Score++;
			Destroy(gameObject);
		}
		if(transform.position.y < -25.5f) {
			Player.Score++;
			Destroy(gameObject);
		}
		if(transform.position.y > 25.5f) {
			Player.Score++;
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// As a coroutine, the waits below delay only this handler, not the frame.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision collision) {
			
		rockdust = (ParticleSystem)GetComponent(typeof(ParticleSystem));
		rockdust.Play();
		// Volume is 0.017 per unit of speed (20 → 0.34); the random rock-on-rock sound below
		// reuses it.
		audio.volume = rigidbody.velocity.magnitude * 0.017f;
		
		if(collision.gameObject.name == "Earth" || collision.gameObject.tag == "EnemyPlanet") {
			if(!Survival) {
				audio.volume = 0.3f;
				if(Progress.SFX) audio.PlayOneShot(AsteroidImpact);
				yield return new WaitForSeconds(0.7f);
				audio.volume = 1;
				if(Progress.SFX) AudioSource.PlayClipAtPoint(OneUp, transform.position);
			}
			// The marker's x differs per side: 0.075 for Earth, 0.955 for an enemy planet.
			if(collision.gameObject.name == "Earth") Instantiate(ScorePrefab, new Vector3(0.075f, 0.91f, 0.6f), Quaternion.identity);
			else if (collision.gameObject.tag == "EnemyPlanet") Instantiate(ScorePrefab, new Vector3(0.955f, 0.91f, 0.6f), Quaternion.identity);
		}
		else if (collision.gameObject.name != "Earth" || collision.gameObject.tag != "EnemyPlanet")
		if(Progress.SFX) AudioSource.PlayClipAtPoint(Sound[UnityEngine.Random.Range(0,2)], transform.position, audio.volume);
		
		// Hiding the asteroid and making it a trigger first stops further hits during the 0.7 s
		// sound wait before Destroy.
		if(Survival)
		if(collision.gameObject.name == "Earth")
		{
			renderer.enabled = false;
			collider.isTrigger = true;
			
			audio.volume = 0.3f;
			if(Progress.SFX) audio.PlayOneShot(AsteroidImpact);
			yield return new WaitForSeconds(0.7f);
			audio.volume = 1;
			if(Progress.SFX) AudioSource.PlayClipAtPoint(OneUp, transform.position);
			
			Destroy(gameObject);
		}
		else if(collision.gameObject.name == "Player") gameObject.collider.isTrigger = true;
	}
}
