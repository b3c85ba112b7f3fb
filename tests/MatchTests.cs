/*
 * Drives a three-level tournament scene frame by frame through PlayerLoop and checks the rules the
 * game scripts keep: serving, paddle limits, asteroid speed and path, the computer opponent,
 * planet hits, wins and losses, pause, muted sound and two-player play. Each fact builds a fresh
 * scene in the constructor after SceneTest has reset the loop, the prefs and the statics. It then
 * steers the scene with held buttons and collisions raised by the host, and reads the statics and
 * components back. Run advances in 0.02 s frames, so Run(0.1f) is five frames.
 */
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
	readonly TournamentScene scene;
	readonly GameObject asteroid;

	public MatchTests()
	{
		scene = TournamentScene.Build(3);
		asteroid = scene.asteroid.gameObject;
	}

	/// <summary>
	/// Five frames let Awake and Start run and the asteroid settle on the paddle. Hold keeps SPACE
	/// down for the charge, and two more frames let the release register, since Input reports the
	/// button up only on the first frame after Hold lets go.
	/// </summary>
	void Serve(float charge)
	{
		Run(0.1f);
		Hold("SPACE", charge);
		Run(0.04f);
	}

	[Fact]
	public void Serving_turns_charges_and_fires_along_the_paddles_aim()
	{
		var rock = asteroid.transform;
		Run(0.1f);
		// 25 frames of UP turn the aim from 90; the expected 112.5 is 22.5 degrees in half a
		// second, with slack up to 115.
		Hold("UP", 0.5f);
		Run(0.2f);
		Assert.InRange(Player.RotationAngle, 112.5f, 115f);
		Assert.Equal(scene.player.transform, rock.parent);
		// The asteroid sits along the aim turned back 90 degrees, seen from the paddle's centre.
		Assert.Equal(Player.RotationAngle - 90, Angle(rock.position - scene.player.transform.position), 1);

		// Twenty frames of charge fill the bar to half, while the speed stays 10 until the
		// release.
		Hold("SPACE", 0.4f);
		Assert.Equal(0.5f, scene.player.PowerBar.transform.localScale.x, 2);
		Assert.Equal(10, Asteroid.cSpeed, 1);
		Run(0.04f);
		Assert.Single(Copies("Flash"));
		Run(1);
		Assert.False(Player.Launching);
		Assert.Null(rock.parent);
		var velocity = asteroid.rigidbody.velocity;
		Assert.Equal(Player.RotationAngle - 90, Angle(velocity), 1);
		// The speed may still be easing up toward cSpeed, hence the 0.3 margin below it.
		Assert.InRange(velocity.magnitude, Asteroid.cSpeed - 0.3f, Asteroid.cSpeed);
		Assert.True(Heard(scene.player.ChargeRelease));
	}

	[Fact]
	public void Paddles_stay_inside_their_bounds()
	{
		// The z rotation is expected at 90 minus the aim, wrapped: 90 − 138.5 = −48.5, read back
		// as 311.5, and 90 − 43.5 = 46.5.
		Hold("UP", 3);
		Assert.Equal(138.5f, Player.RotationAngle);
		Assert.Equal(311.5f, scene.player.transform.eulerAngles.z, 1);
		// In single-player the assertions expect P2Down to turn the player too, down to its floor
		// of 43.5.
		Hold("P2Down", 4);
		Assert.Equal(43.5f, Player.RotationAngle);
		Assert.Equal(46.5f, scene.player.transform.eulerAngles.z, 1);

		Enemy.Launching = Player.Launching = false;
		// Clearing both Launching flags frees the asteroid; parked at y −20 for 12 s, it draws the
		// computer down to the same 43.5 floor.
		asteroid.transform.position = new Vector3(0, -20, 0);
		Run(12);
		Assert.Equal(43.5f, Enemy.RotationAngle);
		Assert.Equal(46.5f, scene.enemy.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void The_asteroid_eases_to_the_charged_speed_drifts_to_the_average_and_leaves_for_a_point()
	{
		Serve(0.6f);
		Run(0.5f);
		// Half a second after a 30-frame charge the speed reaches 15, checked to the nearest whole
		// unit; it then drifts to between 15.5 and 17.
		Assert.Equal(15, asteroid.rigidbody.velocity.magnitude, 0);
		Run(2.8f);
		Assert.InRange(Asteroid.cSpeed, 15.5f, 17f);
		Run(1);
		Assert.Equal(1, Player.Score);
		Assert.False(asteroid.active);
	}

	[Fact]
	public void A_steep_path_is_flattened()
	{
		// Cancelling the serve lets the asteroid fly free, so its velocity can be set directly.
		Player.Launching = false;
		Run(0.02f);
		// (3,10) points about 73 degrees and is expected to flatten to 45–65, while (10,3), about
		// 17 degrees, is left within 2.
		asteroid.rigidbody.velocity = new Vector3(3, 10, 0);
		Run(0.5f);
		Assert.InRange(Angle(asteroid.rigidbody.velocity), 45, 65);
		asteroid.rigidbody.velocity = new Vector3(10, 3, 0);
		Run(0.5f);
		Assert.Equal(Angle(new Vector3(10, 3, 0)), Angle(asteroid.rigidbody.velocity), 2);
	}

	[Fact]
	public void Hits_play_their_sounds_and_a_planet_hit_shows_the_score_effect()
	{
		Run(0.02f);
		scene.Collide(scene.enemy.gameObject);
		Assert.True(Heard(scene.enemy.PaddleHit));
		Assert.True(Heard(scene.asteroid.AsteroidCollision1) || Heard(scene.asteroid.AsteroidCollision2));
		Assert.True(scene.enemy.CollisionParticles.GetComponent<ParticleSystem>().isPlaying);

		scene.Collide(scene.enemyPlanet.gameObject);
		Assert.True(Heard(scene.asteroid.AsteroidImpact));
		// OneUp is delayed: it is absent right after the impact and heard after 0.8 s (40 frames).
		Assert.False(Heard(scene.asteroid.OneUp));
		Run(0.8f);
		Assert.True(Heard(scene.asteroid.OneUp));
		Assert.Equal(0.955f, Assert.Single(Copies("Score")).transform.position.x);
	}

	[Fact]
	public void The_computer_tracks_the_asteroid_and_serves_by_itself_after_conceding()
	{
		Player.Launching = false;
		// After 51 frames of tracking an asteroid at y 8, the computer should reach 100 degrees
		// and lift its bat above y 1.
		asteroid.transform.position = new Vector3(0, 8, 0);
		Run(1.02f);
		Assert.Equal(100, Enemy.RotationAngle, 0);
		Assert.True(scene.enemyBat.transform.position.y > 1);

		scene.Collide(scene.enemyPlanet.gameObject);
		// After conceding, the computer holds the asteroid and lights its launcher glow within
		// five frames, then serves leftward within three seconds and hides its power bar.
		Run(0.1f);
		Assert.Equal(scene.enemy.transform, asteroid.transform.parent);
		Assert.True(scene.enemy.LauncherGlow.active);
		Run(3);
		Assert.False(Enemy.Launching);
		Assert.InRange(Asteroid.cSpeed, 5, 25);
		Assert.True(asteroid.rigidbody.velocity.x < 0);
		Assert.False(scene.enemy.PowerBar.active);
	}

	[Theory]
	[InlineData(0, 4.5f)]
	[InlineData(1.5f, 2.3f)]
	[InlineData(2.5f, 1.5f)]
	[InlineData(3.5f, 1.1f)]
	[InlineData(5, 1)]
	public void The_computer_slows_for_a_slow_asteroid(float verticalSpeed, float divisor)
	{
		Player.Launching = false;
		Asteroid.cSpeed = 10;
		// With the asteroid script disabled, its own Update cannot change the speed set below.
		scene.asteroid.enabled = false;
		asteroid.transform.position = new Vector3(0, 100, 0);
		asteroid.rigidbody.velocity = new Vector3(0, verticalSpeed, 0);
		Run(0.04f);
		var before = Enemy.RotationAngle;
		Run(0.02f);
		// One frame's turn is 45 / divisor degrees a second times 0.02: at vertical speed 0 the
		// divisor 4.5 gives 0.2 degrees, and at 5 the divisor 1 gives the full 0.9.
		Assert.Equal(45 / divisor * 0.02f, Enemy.RotationAngle - before, 3);
	}

	[Fact]
	public void On_hard_the_computer_makes_timed_mistakes()
	{
		(scene.enemy.Hard, scene.enemy.Interval, scene.enemy.MistakeLength) = (true, 1, 1);
		// Sampling at 1.1, 2.1 and 3.1 s lands in the middle of each phase. With Interval and
		// MistakeLength both 1, the expected pattern alternates speed 30 with difficulty 8, then
		// speed 45 with difficulty 1.
		Run(1.1f);
		Assert.Equal(30, scene.enemy.Maxspeed);
		Assert.Equal(8, scene.enemy.Difficulty);
		Run(1);
		Assert.Equal(45, scene.enemy.Maxspeed);
		Assert.Equal(1, scene.enemy.Difficulty);
		Run(1);
		Assert.Equal(30, scene.enemy.Maxspeed);
	}

	[Fact]
	public void A_planet_hit_costs_one_health_moves_the_bar_shows_the_impact_and_hands_over_the_serve()
	{
		Serve(0.2f);
		scene.Collide(scene.earth.gameObject);
		// A hit on the player's planet takes health from 5 to 4 and moves the bar to x 0.17. It
		// also resets the asteroid to x −9.7 at rest and hands the serve to the player at aim 90;
		// the enemy side mirrors this at 0.83 and 9.7.
		Assert.Equal(4, Earth.Health);
		Assert.Equal(0.17f, scene.earth.HealthBar.transform.position.x, 3);
		Assert.Equal(-9.7f, asteroid.transform.position.x, 3);
		Assert.Equal(Vector3.zero, asteroid.rigidbody.velocity);
		Assert.True(Player.Launching);
		Assert.Equal(90, Player.RotationAngle);

		scene.Collide(scene.enemyPlanet.gameObject);
		Assert.Equal(4, EnemyPlanet.Health);
		Assert.Equal(0.83f, scene.enemyPlanet.HealthBar.transform.position.x, 3);
		Assert.Equal(9.7f, asteroid.transform.position.x, 3);
		Assert.True(Enemy.Launching);
		Run(0.02f);
		// One frame lets both Impact copies appear.
		Assert.Equal(2, Copies("Impact").Length);
	}

	[Theory]
	[InlineData(5, 0, 4)]
	[InlineData(3, 0, 3)]
	[InlineData(2, 0, 2)]
	[InlineData(2, 3, 3)]
	[InlineData(3, 4, 4)]
	public void A_win_records_the_rank_never_lower_and_unlocks_the_next_level(float health, int before, int rank)
	{
		// One frame runs Start first. Tournament index 2 is level 3, saved as "Level3", and index
		// 3 unlocks to 1.
		Run(0.02f);
		Progress.Tournament[2] = before;
		Earth.Health = health;
		EnemyPlanet.Health = 1;
		scene.Collide(scene.enemyPlanet.gameObject);
		Run(0.04f);
		// The rank is 4 at full health 5 and equals the health at 3 and 2, but it never drops
		// below the stored value: a stored 3 with health 2 keeps 3.
		Assert.Equal(rank, Progress.Tournament[2]);
		Assert.Equal(1, Progress.Tournament[3]);
		Assert.Equal(rank, PlayerPrefs.GetInt("Level3"));
		Assert.True(scene.gui.VictoryMenu.active);
		// A win is expected to freeze time at scale 0 with the menu open, and the score labels
		// show the remaining healths.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("0", scene.gui.eScore.text);
		Assert.Equal(health.ToString(), scene.gui.pScore.text);
	}

	[Fact]
	public void Winning_level_8_reports_the_tournament_and_a_loss_shows_the_game_over_menu()
	{
		// On level 8, index 7 gets rank 4. The completion stat that Application.ExternalCall
		// prints lands in page, which SceneTest makes the console.
		scene.gui.level = 8;
		Run(0.02f);
		EnemyPlanet.Health = 0;
		// Setting the planet's health to 0 directly is enough; no collision is needed.
		Run(0.02f);
		Assert.Equal(4, Progress.Tournament[7]);
		Assert.Contains("kongregate.stats.submit(\"TournamentComplete\", 1)", page.ToString());
		Assert.False(scene.gui.GameOverMenu.active);

		Earth.Health = 0;
		Run(0.02f);
		Assert.True(scene.gui.GameOverMenu.active);
	}

	[Fact]
	public void Pause_stops_time_and_resume_restarts_it()
	{
		var resume = TournamentScene.Make("Resume", Vector3.zero, scene.gui.PauseMenu).AddComponent<ResumeButton>();
		resume.gameObject.AddComponent<GUITexture>();
		resume.PauseMenu = scene.gui.PauseMenu;
		// The button is held for one frame, then one more frame sees it released; frames still
		// step at time scale 0.
		Hold("Pause", 0.02f);
		Run(0.02f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(scene.gui.PauseMenu.active);
		Hold("Pause", 0.02f);
		Run(0.02f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(scene.gui.PauseMenu.active);

		Hold("Pause", 0.02f);
		Run(0.02f);
		// The resume button's click alone has to undo the third pause.
		resume.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(1, Time.timeScale);
		Assert.False(scene.gui.PauseMenu.active);
	}

	[Fact]
	public void With_sound_off_no_sound_effect_starts()
	{
		(Progress.SFX, Progress.Music) = (false, false);
		// Reflection on the field named HoverSound gives every menu button type Beep as its hover
		// sound.
		var buttons = new Component[] { Menu<Button>(), Menu<LevelButton>(), Menu<PlanetButton>(), Menu<HoverColourButton>(), Menu<ResumeButton>(), Menu<MusicToggleButton>() };
		foreach (var button in buttons) button.GetType().GetField("HoverSound").SetValue(button, Beep);
		Run(0.02f);
		foreach (var button in buttons) Send(button, "OnMouseEnter");
		// Clicking the music toggle turns Music on, which proves the click ran. Even so, with SFX
		// off, AudioSource.started is expected to stay empty through the hovers, a serve and two
		// hits.
		Send(buttons[5], "OnMouseUp");
		Assert.True(Progress.Music);
		Serve(0.3f);
		scene.Collide(scene.enemy.gameObject);
		scene.Collide(scene.enemyPlanet.gameObject);
		Run(1);
		Assert.Empty(AudioSource.started);
	}

	Player2 TwoPlayers()
	{
		// The computer script is disabled and Player2 is added on the same paddle, borrowing its
		// launcher, glow, bar, flash and particles. MultiPlayer is then set on each component
		// shown reading it.
		scene.enemy.enabled = false;
		var player2 = scene.enemy.gameObject.AddComponent<Player2>();
		var e = scene.enemy;
		(player2.asteroid, player2.Launcher, player2.LauncherGlow, player2.PowerBar, player2.FlashPoint, player2.FlashPrefab, player2.CollisionParticles) =
			(asteroid, e.Launcher, e.LauncherGlow, e.PowerBar, e.FlashPoint, e.FlashPrefab, e.CollisionParticles);
		scene.player.MultiPlayer = scene.enemyPlanet.MultiPlayer = scene.gui.MultiPlayer = true;
		return player2;
	}

	[Fact]
	public void Player_2_turns_with_its_own_keys_and_serves_after_player_1_scores()
	{
		var player2 = TwoPlayers();
		Serve(0.4f);
		Hold("P2Up", 0.5f);
		// P2Up turns only player 2.
		Assert.Equal(112.5f, Player2.RotationAngle, 1);
		Assert.Equal(90, Player.RotationAngle);

		scene.Collide(scene.enemyPlanet.gameObject);
		Assert.True(Player2.Launching);
		Run(0.02f);
		Assert.Equal(scene.enemy.transform, asteroid.transform.parent);
		Hold("P2Down", 0.3f);
		Serve(0.4f);
		Assert.False(Player2.Launching);
		Run(0.5f);
		var velocity = asteroid.rigidbody.velocity;
		Assert.True(velocity.x < 0);
		// Player 2's shot is its aim mirrored across the vertical. Atan2 returns −180..180, hence
		// the added 360: an aim of 76.5 expects 193.5, which Angle reports as −166.5.
		Assert.Equal(180 + (90 - Player2.RotationAngle), Angle(velocity) + 360, 1);
		Assert.Single(Copies("Flash"));
	}
}
