/*
 * Drives survival mode end to end, then checks the launcher's aim, step-wise speed-up and caps,
 * the tutorial flow, the portal handshake, the site lock and the music with its equaliser. Scene
 * objects are wired by hand and simulated time is stepped with Run and Hold. Results are read from
 * component fields, static progress values, saved preferences and the script lines written to the
 * page.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests : SceneTest
{
	/// <summary>
	/// Builds an asteroid prefab flagged for survival, which each launcher test uses as the object
	/// to copy.
	/// </summary>
	static GameObject SurvivalAsteroid()
	{
		var rock = TournamentScene.Asteroid(Vector3.zero, true);
		rock.Survival = true;
		return rock.gameObject;
	}

	[Fact]
	public void Survival_launches_asteroids_scores_each_that_leaves_and_ends_at_zero_health()
	{
		Progress.SurvivalScore = 1;
		var prefab = SurvivalAsteroid();
		var launcher = TournamentScene.Make("Launcher", new Vector3(30, 0, 0)).AddComponent<AsteroidLauncher>();
		launcher.asteroid = prefab;
		var gui = Add<GameGUI>();
		gui.Survival = true;
		(gui.pScore, gui.Score, gui.eScore) = (Menu<GUIText>().guiText, Menu<GUIText>().guiText, Menu<GUIText>().guiText);
		(gui.PauseMenu, gui.GameOverMenu, gui.VictoryMenu) = (new GameObject("Pause"), new GameObject("GameOver"), new GameObject("Victory"));
		gui.GameOverMenu.SetActiveRecursively(false);
		var earth = Add<Earth>("Earth");
		(earth.Survival, earth.pScore, earth.asteroid, earth.HealthBar) = (true, gui.pScore, prefab, new GameObject("Bar"));
		earth.ImpactPrefab = TournamentScene.Make("Impact", Vector3.zero, prefab: true);
		earth.pScore.text = "2";
		var (best, live) = (Menu<ScoreLabel>(), Menu<ScoreLabel>());
		live.BestScore = false;

		// After 2.1 seconds exactly one asteroid has been launched at speed 20 towards negative x,
		// and that launch has already set the delay and power to their score-0 values.
		Run(2.1f);
		Assert.Equal(2, Earth.Health);
		var first = Assert.Single(Copies("Asteroid"));
		Assert.Equal(20, first.rigidbody.velocity.magnitude, 1);
		Assert.True(first.rigidbody.velocity.x < 0);
		Assert.Equal((4.8f, 1.02f), (launcher.delay, launcher.power));
		// At height 26 the asteroid is outside the field, so it counts as escaped: it scores a
		// point and is gone after the next steps.
		first.transform.position = new Vector3(0, 26, 0);
		Run(0.04f);
		Assert.Equal(1, Player.Score);
		Assert.Empty(Copies("Asteroid"));
		Assert.Equal(("1", "1"), (best.guiText.text, live.guiText.text));

		Run(4.78f);
		var second = Assert.Single(Copies("Asteroid"));
		second.transform.position = new Vector3(45, 0, 0);
		Run(0.04f);
		Assert.Equal(("2", "2"), (best.guiText.text, gui.Score.text));
		// Each collision is sent from both sides; health drops by one and the rock is hidden at
		// once. After 0.8 seconds the rock is switched off, except on the hit that ends the game,
		// when it stays active.
		foreach (var health in new[] { 1, 0 })
		{
			while (Copies("Asteroid").Length == 0) Run(0.02f);
			var rock = Copies("Asteroid")[0];
			earth.gameObject.SendMessage("OnCollisionEnter", new Collision(rock));
			rock.SendMessage("OnCollisionEnter", new Collision(earth.gameObject));
			Assert.Equal(health, Earth.Health);
			Assert.False(rock.renderer.enabled);
			Run(0.8f);
			Assert.Equal(health == 0, rock.active);
		}
		Assert.True(gui.GameOverMenu.active);
		// The final score is submitted exactly once and saved as the best.
		Assert.Single(page.ToString().Split('\n'), line => line.Contains("kongregate.stats.submit(\"SurvivalScore\", 2)"));
		Assert.Equal(2, PlayerPrefs.GetInt("SurvivalScore"));
	}

	[Fact]
	public void Every_launch_aims_at_a_height_inside_the_field()
	{
		var launcher = TournamentScene.Make("Launcher", new Vector3(30, 0, 0)).AddComponent<AsteroidLauncher>();
		launcher.asteroid = SurvivalAsteroid();
		for (int launch = 0; launch < 3; launch++)
		{
			launcher.Launch();
			var velocity = Copies("Asteroid").Last().rigidbody.velocity;
			Assert.Equal(Angle(launcher.transform.rotation * new Vector3(-1, 0, 0)), Angle(velocity), 2);
			// 30 is the launcher's distance from the origin, so this is the height where the path
			// crosses x 0, which must stay within about 13 either way.
			Assert.InRange(30 * velocity.y / -velocity.x, -13.01f, 13.01f);
		}
	}

	/// <summary>
	/// Each row gives the delay and power left after one launch at that score; higher scores give
	/// smaller changes, and the start speed stays 0.6.
	/// </summary>
	[Theory]
	[InlineData(0, 4.8f, 1.02f)]
	[InlineData(30, 4.95f, 1.005f)]
	[InlineData(40, 4.985f, 1.0015f)]
	[InlineData(41, 4.995f, 1.0005f)]
	public void The_launcher_speeds_up_in_steps_by_score(int score, float delay, float power)
	{
		var launcher = Add<AsteroidLauncher>();
		launcher.asteroid = SurvivalAsteroid();
		Player.Score = score;
		launcher.Launch();
		Assert.Equal(delay, launcher.delay, 4);
		Assert.Equal(power, launcher.power, 4);
		Assert.Equal(0.6f, Player.StartSpeed, 4);
	}

	[Fact]
	public void The_launcher_keeps_within_its_caps()
	{
		var launcher = Add<AsteroidLauncher>();
		(launcher.asteroid, launcher.delay, launcher.power) = (SurvivalAsteroid(), 1, 1.89f);
		// From values just short of the caps, one launch takes the delay to its floor of 0.9 and
		// the power and start speed to their ceilings of 1.9 and 120.
		Player.StartSpeed = 119.8f;
		launcher.Launch();
		Assert.Equal((0.9f, 1.9f, 120f), (launcher.delay, launcher.power, Player.StartSpeed));
	}

	[Fact]
	public void The_tutorial_completes_on_up_down_and_a_space_release_and_the_warning_shows_until_then()
	{
		var tutorial = Add<Tutorial>();
		(tutorial.UpandDownTex, tutorial.ChargePaddleTex) = (new GameObject("UpDown"), new GameObject("Charge"));
		tutorial.ChargePaddleTex.SetActiveRecursively(false);
		var warning = Add<TutorialWarning>();
		Run(0.04f);
		Assert.True(tutorial.UpandDownTex.active);
		Assert.True(warning.gameObject.active);
		// Up and down clear the first hint and show the charge hint; the tutorial only counts as
		// done once space is released, one step later.
		Hold("P2Up", 0.04f);
		Hold("DOWN", 0.04f);
		Assert.False(tutorial.UpandDownTex.active);
		Assert.True(tutorial.ChargePaddleTex.active);
		Assert.Equal(0, Progress.Tutorial);
		Hold("SPACE", 0.04f);
		Run(0.02f);
		Assert.False(tutorial.ChargePaddleTex.active);
		Assert.Equal(1, Progress.Tutorial);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Contains("kongregate.stats.submit(\"TutorialComplete\", 1)", page.ToString());

		warning = Add<TutorialWarning>();
		Run(0.04f);
		Assert.False(warning.gameObject.active);
	}

	[Fact]
	public void The_portal_is_asked_on_awake_and_its_answer_sets_the_user()
	{
		var api = Add<KongregateAPI>();
		Run(0.02f);
		Assert.Contains("kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded')", page.ToString());
		// The answer is split on '|' into user id, user name and token.
		api.gameObject.SendMessage("OnKongregateAPILoaded", "7|bob|tok");
		Assert.Equal((true, 7, "bob", "tok"), (api.isKongregate, api.userId, KongregateAPI.username, api.gameAuthToken));
		Application.LoadLevel(1);
		Run(0.02f);
		Assert.True(api.gameObject.active);
	}

	[Fact]
	public void Off_the_locked_address_the_site_lock_switches_its_objects_off()
	{
		var siteLock = Add<SiteLock>();
		siteLock.SceneObjects = new[] { new GameObject("Game"), new GameObject("Menu") };
		// Under the test host the page address is not the locked one, so every listed object is
		// switched off.
		Run(0.02f);
		Assert.DoesNotContain(siteLock.SceneObjects, scene => scene.active);
	}

	/// <summary>
	/// Makes a mono 44100 Hz clip holding a half-amplitude sine of the given frequency, giving the
	/// equaliser a signal to follow.
	/// </summary>
	static AudioClip Tone(float seconds, float hertz)
	{
		var clip = AudioClip.Create("Tone", (int)(44100 * seconds), 1, 44100, false);
		clip.SetData(Enumerable.Range(0, (int)(44100 * seconds)).Select(i => 0.5f * MathF.Sin(2 * MathF.PI * hertz * i / 44100)).ToArray(), 0);
		return clip;
	}

	[Fact]
	public void The_intro_plays_once_then_the_main_track_loops_and_the_equaliser_follows_it()
	{
		var music = Add<GameMusic>();
		music.gameObject.AddComponent<AudioSource>().loop = true;
		(music.IntroMusic, music.MainMusic) = (AudioClip.Create("Intro", 22050, 1, 44100, false), Tone(1, 440));
		var equalizer = TournamentScene.Make("Equalizer", new Vector3(0.5f, 0, 0)).AddComponent<Equalizer>();
		(equalizer.Listener, equalizer.HealthBar) = (music.gameObject, TournamentScene.Make("Bar", new Vector3(0.2f, 0, 0)));
		Run(0.1f);
		Assert.Equal(0, equalizer.transform.localScale.x);
		Assert.Equal(new[] { "Intro" }, AudioSource.started.Select(sound => sound.clip.name));
		Run(0.5f);
		Assert.Equal(new[] { "Intro", "Tone" }, AudioSource.started.Select(sound => sound.clip.name));
		Assert.True(equalizer.transform.localScale.x > 0.05f);
		equalizer.HealthBar.transform.position = new Vector3(0.23f, 0, 0);
		Run(1.5f);
		Assert.True(equalizer.transform.localScale.x > 0.05f);
		// The equaliser keeps its 0.3 offset from the bar: the bar moved from 0.2 to 0.23, so the
		// equaliser moves from 0.5 to 0.53.
		Assert.Equal(0.53f, equalizer.transform.position.x, 4);
		// The looping main track is started only once.
		Assert.Equal(2, AudioSource.started.Count);
	}
}
