using System;



/// <summary>
/// Opponent planet: loses one health per hit, then hands the launch to the opponent.
/// </summary>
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
		// The static copy is what GameGUI reads; the serialized field only seeds it.
		EnemyPlanet.Health = this.health;
		// Starting health above 5 shifts the bar left 0.03 per point so the bar matches; health 8
		// moves it 0.09.
		float num = this.HealthBar.transform.position.x - ((this.health - 5) * 0.03f);
		
		UnityEngine.Vector3 localPosition = this.HealthBar.transform.position;
		
		
		float num2;
		
		UnityEngine.Vector3 localPosition2;
		localPosition.x = (num2 = num);
		this.HealthBar.transform.position = (localPosition2 = localPosition);
	}

	public virtual void Update()
	{
		
		
		this.transform.Rotate(new UnityEngine.Vector3(0, 0, this.RotationSpeed) * UnityEngine.Time.deltaTime);
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		
		
		
		UnityEngine.Transform transform = (UnityEngine.Transform) UnityEngine.Object.Instantiate(this.ImpactPrefab.transform, this.transform.position, UnityEngine.Quaternion.identity);
		transform.LookAt(this.asteroid.transform.position);
		int num = 0;
		
		
		UnityEngine.Quaternion rotation = transform.transform.rotation;
		
		
		float num3;
		
		UnityEngine.Quaternion rotation2;
		rotation.x = (num3 = num);
		transform.transform.rotation = (rotation2 = rotation);
		
		int num2 = 0;
		
		UnityEngine.Quaternion rotation3 = transform.transform.rotation;
		float num4;
		
		UnityEngine.Quaternion rotation4;
		
		UnityEngine.Vector3 eulerAngles;
		rotation3.y = (num4 = num2);
		transform.transform.rotation = (rotation4 = rotation3);
		// Flipped 180 degrees so the effect faces the way opposite to the home planet's.
		transform.Rotate(new UnityEngine.Vector3(0, 0, 180));
		
		Asteroid.playerScore++;
		float num5 = this.HealthBar.transform.position.x + 0.03f;
		
		UnityEngine.Vector3 localPosition = this.HealthBar.transform.position;
		
		
		
		float num6;
		
		UnityEngine.Vector3 localPosition2;
		localPosition.x = (num6 = num5);
		this.HealthBar.transform.position = (localPosition2 = localPosition);
		EnemyPlanet.Health -= 1;
		// After the player scores the opponent launches: the computer, and in multiplayer also
		// Player2.
		Enemy.Launching = true;
		if (this.MultiPlayer)
		{
			Player2.Launching = true;
			Player2.RotationAngle = 90;
		}
		// Asteroid is parked on the opponent's side at x = 9.7.
		this.asteroid.transform.position = new UnityEngine.Vector3(9.7f, 0, 0);
		this.asteroid.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
		this.asteroid.transform.rotation = UnityEngine.Quaternion.identity;
		this.asteroid.GetComponent<UnityEngine.Rigidbody>().freezeRotation = true;
		this.player.transform.rotation = UnityEngine.Quaternion.identity;
		int num7 = 180;
		
		UnityEngine.Quaternion rotation5 = this.player.transform.rotation;
		float num9;
		
		UnityEngine.Quaternion rotation6;
		
		UnityEngine.Vector3 eulerAngles2;
		rotation5.y = (num9 = num7);
		this.player.transform.rotation = (rotation6 = rotation5);
		this.enemy.transform.rotation = UnityEngine.Quaternion.identity;
		Player.RotationAngle = 90;
		Enemy.RotationAngle = 90;
	}
}
