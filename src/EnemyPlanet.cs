/*
 * Models the opponent's planet. It spins each frame. When struck, it spawns an impact effect
 * facing the hit, raises Asteroid.playerScore, slides its health bar right and lowers the static
 * Health that GameGUI checks for victory. It then hands the serve to the enemy, and also to
 * Player2 in MultiPlayer, through the Launching flags. Finally it parks the asteroid at x = 9.7
 * and resets both paddles' rotations and angle trackers to 90.
 */
using System;



[Serializable]
public class EnemyPlanet : UnityEngine.MonoBehaviour
{
	public float health;

	public float RotationSpeed;

	public UnityEngine.GameObject ImpactPrefab;

	public UnityEngine.GameObject asteroid;

	public UnityEngine.GameObject HealthBar;

	public UnityEngine.GameObject player;

	public UnityEngine.GameObject enemy;

	public bool MultiPlayer;

	
    		public EnemyPlanet()
	{
		this.health = 5;
		this.RotationSpeed = 1;
	}
	
	[NonSerialized]
	public static float Health = 5;

	public virtual void Start()
	{
		// The per-instance health seeds the static value, and the bar is pre-shifted 0.03 left per
		// point above 5. For example, health 8 moves it 0.09 left, while health 5 leaves it in
		// place.
		EnemyPlanet.Health = this.health;
		float x = this.HealthBar.transform.position.x - ((this.health - 5) * 0.03f);
		
		UnityEngine.Vector3 position = this.HealthBar.transform.position;
		
		
		
		position.x = x;
		this.HealthBar.transform.position = position;
	}

	public virtual void Update()
	{
		
		
		this.transform.Rotate(new UnityEngine.Vector3(0, 0, this.RotationSpeed) * UnityEngine.Time.deltaTime);
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		
		
		
		UnityEngine.Transform impact = (UnityEngine.Transform) UnityEngine.Object.Instantiate(this.ImpactPrefab.transform, this.transform.position, UnityEngine.Quaternion.identity);
		impact.LookAt(this.asteroid.transform.position);
		
		
		UnityEngine.Quaternion rotation = impact.rotation;
		
		
		
		rotation.x = 0;
		impact.rotation = rotation;
		
		
		UnityEngine.Quaternion rotation2 = impact.rotation;
		
		
		rotation2.y = 0;
		impact.rotation = rotation2;
		// Compared with the Earth impact, this effect gets an extra 180° turn about z.
		impact.Rotate(new UnityEngine.Vector3(0, 0, 180));
		
		Asteroid.playerScore++;
		// Each hit moves this bar 0.03 to the right, the opposite direction to Earth's bar.
		float x = this.HealthBar.transform.position.x + 0.03f;
		
		UnityEngine.Vector3 position = this.HealthBar.transform.position;
		
		
		
		
		position.x = x;
		this.HealthBar.transform.position = position;
		EnemyPlanet.Health -= 1;
		Enemy.Launching = true;
		if (this.MultiPlayer)
		{
			Player2.Launching = true;
			Player2.RotationAngle = 90;
		}
		this.asteroid.transform.position = new UnityEngine.Vector3(9.7f, 0, 0);
		this.asteroid.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
		this.asteroid.transform.rotation = UnityEngine.Quaternion.identity;
		this.asteroid.GetComponent<UnityEngine.Rigidbody>().freezeRotation = true;
		this.player.transform.rotation = UnityEngine.Quaternion.identity;
		
		UnityEngine.Quaternion rotation3 = this.player.transform.rotation;
		
		
		rotation3.y = 180;
		this.player.transform.rotation = rotation3;
		this.enemy.transform.rotation = UnityEngine.Quaternion.identity;
		Player.RotationAngle = 90;
		Enemy.RotationAngle = 90;
	}
}
