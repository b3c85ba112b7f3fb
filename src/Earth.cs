/*
 * Models the player's home planet. It spins each frame. When the asteroid strikes it, it spawns an
 * impact effect aimed at the hit, shifts the health bar, lowers the shared static Health and
 * returns the asteroid to its serve position. Health is static so GameGUI can read it and end the
 * game at zero; in Survival, Start seeds it from the number shown in pScore. Outside Survival, a
 * hit also sets Player.Launching and resets both paddles' rotations and angle trackers to 90, so
 * the player serves again.
 */
using System;



[Serializable]
public class Earth : UnityEngine.MonoBehaviour
{
	public float RotationSpeed;

	public UnityEngine.GameObject ImpactPrefab;

	public UnityEngine.GameObject asteroid;

	public UnityEngine.GUIText pScore;

	public UnityEngine.GameObject HealthBar;

	public UnityEngine.GameObject player;

	public UnityEngine.GameObject enemy;

	public bool Survival;

	
    		public Earth()
	{
		this.RotationSpeed = 1;
	}
	
	[NonSerialized]
	public static float Health = 5;

	public virtual void Start()
	{
		if (this.Survival)
		{
			// float.Parse throws unless pScore already holds a number when Start runs.
			Earth.Health = float.Parse(this.pScore.text);
		}
	}

	public virtual void Update()
	{
		
		
		// The vector is scaled by deltaTime, so RotationSpeed is degrees per second about z.
		this.transform.Rotate(new UnityEngine.Vector3(0, 0, this.RotationSpeed) * UnityEngine.Time.deltaTime);
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		
		
		
		UnityEngine.Transform impact = (UnityEngine.Transform) UnityEngine.Object.Instantiate(this.ImpactPrefab.transform, this.transform.position, UnityEngine.Quaternion.identity);
		impact.LookAt(collision.transform.position);
		
		
		UnityEngine.Quaternion rotation = impact.rotation;
		
		
		
		// Clearing x and then y leaves the effect turned only about z, so it lies flat in the play
		// plane while still facing the hit.
		rotation.x = 0;
		impact.rotation = rotation;
		
		
		UnityEngine.Quaternion rotation2 = impact.rotation;
		
		
		rotation2.y = 0;
		impact.rotation = rotation2;
		Asteroid.enemyScore++;
		// Each hit slides the bar 0.03 units left; five hits from full health move it 0.15.
		float x = this.HealthBar.transform.position.x - 0.03f;
		
		UnityEngine.Vector3 position = this.HealthBar.transform.position;
		
		
		
		
		position.x = x;
		this.HealthBar.transform.position = position;
		Earth.Health -= 1;
		// The asteroid is parked at x = -9.7, stopped and unrotated, with rotation frozen until
		// the next launch releases it.
		this.asteroid.transform.position = new UnityEngine.Vector3(-9.7f, 0, 0);
		this.asteroid.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
		this.asteroid.transform.rotation = UnityEngine.Quaternion.identity;
		this.asteroid.GetComponent<UnityEngine.Rigidbody>().freezeRotation = true;
		if (!this.Survival)
		{
			Player.Launching = true;
			this.player.transform.rotation = UnityEngine.Quaternion.identity;
			
			UnityEngine.Quaternion rotation3 = this.player.transform.rotation;
			
			
			rotation3.y = 180;
			this.player.transform.rotation = rotation3;
			Player.RotationAngle = 90;
			this.enemy.transform.rotation = UnityEngine.Quaternion.identity;
			Enemy.RotationAngle = 90;
		}
	}
}
