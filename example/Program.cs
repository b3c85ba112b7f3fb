// The engine's part for one tournament level: builds the objects that the level's scene holds from
// the game's own classes, wired as the inspector would wire them, then plays through the stand-in
// frame loop. The example holds the player's buttons and, as Unity's physics would, bounces the
// asteroid off a paddle and raises OnCollisionEnter on both bodies; all else is the game's doing.
using System;
using System.Linq;
using UnityEngine;

public sealed class TournamentScene
{
	public Asteroid asteroid;
	public Player player;
	public Enemy enemy;
	public Earth earth;
	public EnemyPlanet enemyPlanet;
	public GameGUI gui;
	public GameObject playerBat, enemyBat;

	public static GameObject Make(string name, Vector3 position, GameObject parent = null, bool prefab = false)
	{
		var made = new GameObject(name) { prefab = prefab };
		made.transform.position = position;
		if (parent != null) made.transform.parent = parent.transform;
		return made;
	}

	public static AudioClip Clip(string name)
	{
		return AudioClip.Create(name, 4410, 1, 44100, false);
	}

	/// <summary>A flash, impact or score effect as its prefab holds it, kept out of the scene.</summary>
	static GameObject Effect(string name)
	{
		var prefab = Make(name, Vector3.zero, prefab: true);
		var flash = prefab.AddComponent<Flash>();
		(flash.flare, flash.fade, flash.timealive) = (prefab.AddComponent<LensFlare>(), 0.5f, 0.5f);
		prefab.AddComponent<GUITexture>();
		prefab.AddComponent<SpriteAnimation>().SpriteSheet = new[] { new Texture2D(64, 64), new Texture2D(64, 64) };
		prefab.AddComponent<GUIText>().text = "+1";
		prefab.AddComponent<Score>().Colour = Color.white;
		return prefab;
	}

	/// <summary>
	/// A paddle as the scene holds it: the pivot at its planet and, 12.3 units out, the bat with the
	/// launcher, its glow, the power bar, the flash point and the collision sparks.
	/// </summary>
	static GameObject[] Paddle(string name, float x, float turn)
	{
		var pivot = Make(name, new Vector3(x, 0, 0));
		pivot.transform.rotation = Quaternion.Euler(0, turn, 0);
		pivot.AddComponent<AudioSource>();
		var bat = pivot.transform.position + pivot.transform.rotation * new Vector3(-12.3f, 0, 0);
		var parts = Array.ConvertAll(new[] { name + "Bat", "Launcher", "LauncherGlow", "PowerBar", "FlashPoint", "Sparks" }, part => Make(part, bat, pivot));
		parts[3].transform.localScale = new Vector3(0.1f, 1, 1);
		parts[5].AddComponent<ParticleSystem>();
		return new[] { pivot }.Concat(parts).ToArray();
	}

	/// <summary>The asteroid with its body, sound, dust, renderer, collider, clips and score effect.</summary>
	public static Asteroid Asteroid(Vector3 position, bool prefab)
	{
		var asteroid = Make("Asteroid", position, prefab: prefab);
		var rock = asteroid.AddComponent<Asteroid>();
		asteroid.AddComponent<Rigidbody>();
		asteroid.AddComponent<AudioSource>();
		asteroid.AddComponent<ParticleSystem>();
		asteroid.AddComponent<Renderer>();
		asteroid.AddComponent<Collider>();
		rock.ScorePrefab = Effect("Score");
		(rock.OneUp, rock.AsteroidImpact, rock.AsteroidCollision1, rock.AsteroidCollision2) = (Clip("OneUp"), Clip("Impact"), Clip("Hit1"), Clip("Hit2"));
		return rock;
	}

	public static TournamentScene Build(int level)
	{
		var scene = new TournamentScene();
		Make("Progress", Vector3.zero).AddComponent<Progress>();
		var asteroid = (scene.asteroid = Asteroid(new Vector3(-9.7f, 0, 0), false)).gameObject;

		var p = Paddle("Player", -22, 180);
		var player = scene.player = p[0].AddComponent<Player>();
		scene.playerBat = p[1];
		(player.asteroid, player.Launcher, player.LauncherGlow, player.PowerBar, player.FlashPoint, player.CollisionParticles) = (asteroid, p[2], p[3], p[4], p[5], p[6]);
		(player.FlashPrefab, player.PaddleHit, player.ChargingSound, player.ChargeRelease) = (Effect("Flash"), Clip("PaddleHit"), Clip("Charging"), Clip("Release"));

		var e = Paddle("Enemy", 22, 0);
		var enemy = scene.enemy = e[0].AddComponent<Enemy>();
		scene.enemyBat = e[1];
		(enemy.Maxspeed, enemy.Difficulty, enemy.ball, enemy.bat, enemy.asteroid) = (45, 1, asteroid, e[1], asteroid);
		(enemy.Launcher, enemy.LauncherGlow, enemy.PowerBar, enemy.FlashPoint, enemy.CollisionParticles) = (e[2], e[3], e[4], e[5], e[6]);
		(enemy.FlashPrefab, enemy.PaddleHit) = (Effect("Flash"), Clip("PaddleHit"));

		var hud = Make("GameGUI", Vector3.zero);
		var gui = scene.gui = hud.AddComponent<GameGUI>();
		gui.level = level;
		gui.pScore = Make("pScore", new Vector3(0.1f, 0.95f, 0), hud).AddComponent<GUIText>();
		gui.eScore = Make("eScore", new Vector3(0.9f, 0.95f, 0), hud).AddComponent<GUIText>();
		gui.Score = Make("ScoreText", new Vector3(0.5f, 0.95f, 0), hud).AddComponent<GUIText>();
		gui.PauseMenu = Make("PauseMenu", Vector3.zero);
		gui.GameOverMenu = Make("GameOverMenu", Vector3.zero);
		gui.VictoryMenu = Make("VictoryMenu", Vector3.zero);
		foreach (var menu in new[] { gui.PauseMenu, gui.GameOverMenu, gui.VictoryMenu }) menu.SetActiveRecursively(false);

		var earth = scene.earth = Make("Earth", new Vector3(-22, 0, 0)).AddComponent<Earth>();
		(earth.ImpactPrefab, earth.asteroid, earth.pScore, earth.HealthBar, earth.player, earth.enemy) =
			(Effect("Impact"), asteroid, gui.pScore, Make("EarthHealthBar", new Vector3(0.2f, 0.9f, 0)), p[0], e[0]);
		var enemyPlanet = scene.enemyPlanet = Make("EnemyPlanet", new Vector3(22, 0, 0)).AddComponent<EnemyPlanet>();
		enemyPlanet.gameObject.tag = "EnemyPlanet";
		(enemyPlanet.ImpactPrefab, enemyPlanet.asteroid, enemyPlanet.HealthBar, enemyPlanet.player, enemyPlanet.enemy) =
			(Effect("Impact"), asteroid, Make("EnemyHealthBar", new Vector3(0.8f, 0.9f, 0)), p[0], e[0]);
		return scene;
	}

	/// <summary>What Unity's physics does when the asteroid touches another body.</summary>
	public void Collide(GameObject other)
	{
		other.SendMessage("OnCollisionEnter", new Collision(asteroid.gameObject));
		asteroid.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
	}
}

static class Example
{
	const float Step = 0.02f, PaddleLine = 10, PaddleReach = 2;

	static void Main()
	{
		var scene = TournamentScene.Build(1);
		var (asteroid, gui) = (scene.asteroid.gameObject, scene.gui);
		bool playerServing = false, enemyServing = false;
		int points = 0, charge = 0;
		for (int frame = 0; frame < 60 * 50 && points < 6 && !gui.GameOverMenu.active && !gui.VictoryMenu.active; frame++)
		{
			var body = asteroid.rigidbody;
			var at = asteroid.transform.position;
			var playerBat = scene.playerBat.transform.position;
			// The player aims a little and charges for a moment while serving, else follows the asteroid.
			bool serving = Player.Launching;
			Input.SetButton("SPACE", serving && ++charge % 40 != 0);
			Input.SetButton("UP", serving ? charge % 40 < 8 : body.velocity.x < 0 && at.y > playerBat.y + 0.5f);
			Input.SetButton("DOWN", !serving && body.velocity.x < 0 && at.y < playerBat.y - 0.5f);
			PlayerLoop.Step(Step);
			if (!asteroid.active)
			{
				Console.WriteLine("The asteroid leaves the field");
				break;
			}
			if (playerServing && !Player.Launching) Serve("Player", asteroid);
			if (enemyServing && !Enemy.Launching) Serve("Computer", asteroid);
			(playerServing, enemyServing) = (Player.Launching, Enemy.Launching);
			if (Player.Launching || Enemy.Launching) continue;

			at = asteroid.transform.position;
			var (bat, planet) = body.velocity.x < 0 ? (scene.playerBat, scene.earth.gameObject) : (scene.enemyBat, scene.enemyPlanet.gameObject);
			if (Math.Abs(at.x) < PaddleLine || Math.Sign(at.x) != Math.Sign(bat.transform.position.x)) continue;
			if (Math.Abs(at.y - bat.transform.position.y) < PaddleReach)
			{
				body.velocity = new Vector3(-body.velocity.x, body.velocity.y, 0);
				scene.Collide(bat.transform.parent.gameObject);
				Console.WriteLine($"{bat.transform.parent.name}'s paddle returns the asteroid at height {at.y:F1}");
				continue;
			}
			scene.Collide(planet);
			PlayerLoop.Step(Step);
			points++;
			Console.WriteLine($"The asteroid hits {planet.name}; HUD: Earth {gui.pScore.text}, enemy {gui.eScore.text}");
		}
		if (gui.VictoryMenu.active) Console.WriteLine("Victory menu shown");
		if (gui.GameOverMenu.active) Console.WriteLine("Game over menu shown");
	}

	static void Serve(string who, GameObject asteroid)
	{
		var aim = asteroid.rigidbody.velocity;
		Console.WriteLine($"{who} serves with power {Asteroid.cSpeed:F1} at {Math.Atan2(aim.y, aim.x) * 180 / Math.PI:F1} degrees");
	}
}
