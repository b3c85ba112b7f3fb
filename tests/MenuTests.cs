/*
 * Builds single menu items and Progress objects in an empty scene and checks the menus: progress
 * saved to and loaded from PlayerPrefs, mode and level buttons, tutorial locks, stars and
 * trophies, planet choice and the sound toggles. Menu<T> gives each item the GUITexture, GUIText
 * and AudioSource it reads. One Run frame lets Start run, and SendMessage delivers the mouse
 * messages.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Progress_is_written_on_the_first_start_loaded_later_and_kept_across_a_level_load()
	{
		// On the first start no prefs exist, since SceneTest deleted the file, so level 1 is
		// written as unlocked along with a Tutorial key.
		var progress = Add<Progress>();
		var title = new GameObject("Title");
		Run(0.02f);
		Assert.Equal(1, Progress.Tournament[0]);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		Assert.True(PlayerPrefs.HasKey("Tutorial"));
		// The load at frame end removes every root that is not kept, so Title goes while the
		// Progress object, expected to be kept, stays active.
		Application.LoadLevel(2);
		Run(0.02f);
		Assert.True(progress.gameObject.active);
		Assert.False(title.active);

		PlayerPrefs.SetInt("Level3", 4);
		PlayerPrefs.SetInt("SurvivalScore", 31);
		PlayerPrefs.SetInt("Tutorial", 1);
		// With prefs now set, a new Progress fills the zeroed array from them: "Level3" lands at
		// index 2 and the earlier "Level1" at index 0.
		Progress.Tournament = new int[8];
		Add<Progress>();
		Run(0.02f);
		Assert.Equal(new[] { 1, 0, 4, 0, 0, 0, 0, 0 }, Progress.Tournament);
		Assert.Equal(31, Progress.SurvivalScore);
		Assert.Equal(1, Progress.Tutorial);
	}

	ModeSelector Selector()
	{
		// Textures and level numbers are set before the Start frame, and OnMouseEnter then makes
		// the item follow the mouse.
		var selector = Menu<ModeSelector>();
		(selector.TournamentTex, selector.SurvivalTex, selector.TournamentLevel, selector.SurvivalLevel) = (Art1, Art2, 2, 11);
		Run(0.02f);
		Send(selector, "OnMouseEnter");
		return selector;
	}

	[Fact]
	public void The_mouse_height_picks_the_mode_and_a_click_loads_it()
	{
		Progress.Tutorial = 1;
		var selector = Selector();
		// On the 640-pixel screen, height 400 picks the first art and level 2, and height 200
		// picks the second and level 11.
		Input.mousePosition = new Vector3(0, 400, 0);
		Run(0.02f);
		Assert.Equal(Art1, selector.guiTexture.texture);
		Send(selector, "OnMouseUp");
		Assert.Equal(2, Application.loadedLevel);
		// The selector is not kept, so the load frame removes it.
		Run(0.02f);
		Assert.False(selector.gameObject.active);

		selector = Selector();
		Input.mousePosition = new Vector3(0, 200, 0);
		Run(0.02f);
		Assert.Equal(Art2, selector.guiTexture.texture);
		Send(selector, "OnMouseUp");
		Assert.Equal(11, Application.loadedLevel);
	}

	[Fact]
	public void A_menu_button_swaps_its_art_plays_its_sound_and_loads_its_level()
	{
		var button = Menu<Button>();
		(button.OriginalTexture, button.HoverTexture, button.HoverSound, button.Level) = (Art1, Art2, Beep, 4);
		Run(0.02f);
		Send(button, "OnMouseEnter");
		Assert.Equal(Art2, button.guiTexture.texture);
		Assert.True(Heard(Beep));
		Send(button, "OnMouseExit");
		Assert.Equal(Art1, button.guiTexture.texture);
		Send(button, "OnMouseUp");
		Assert.Equal(4, Application.loadedLevel);
	}

	/// <summary>
	/// Scramble moves the match statics off their start values. AssertFreshMatch expects speed 10,
	/// health 5 on each side, the player serving and both aims at 90, so passing it shows that a
	/// click reset them.
	/// </summary>
	static void Scramble()
	{
		(Asteroid.cSpeed, Earth.Health, EnemyPlanet.Health, Player.Launching, Enemy.Launching) = (3, 1, 2, false, true);
		(Player.RotationAngle, Enemy.RotationAngle) = (50, 120);
	}

	static void AssertFreshMatch()
	{
		Assert.Equal((10f, 5f, 5f, true, false), (Asteroid.cSpeed, Earth.Health, EnemyPlanet.Health, Player.Launching, Enemy.Launching));
		Assert.Equal((90f, 90f), (Player.RotationAngle, Enemy.RotationAngle));
	}

	[Fact]
	public void A_level_button_resets_the_match_and_loads_the_level_and_a_colour_button_tints_on_hover()
	{
		var button = Menu<LevelButton>();
		(button.OriginalTexture, button.HoverTexture, button.Level) = (Art1, Art2, 5);
		var tinted = Menu<HoverColourButton>();
		(tinted.HoverColour, tinted.HoverSound, tinted.Level) = (new Color(1, 0, 0, 1), Beep, 6);
		Run(0.02f);
		Send(button, "OnMouseEnter");
		Assert.Equal(Art2, button.guiTexture.texture);
		Scramble();
		Send(button, "OnMouseUp");
		AssertFreshMatch();
		Assert.Equal(5, Application.loadedLevel);

		Send(tinted, "OnMouseEnter");
		Assert.Equal(new Color(1, 0, 0, 1), tinted.guiTexture.color);
		Assert.True(Heard(Beep));
		Send(tinted, "OnMouseExit");
		Assert.Equal(Color.white, tinted.guiTexture.color);
		Scramble();
		Send(tinted, "OnMouseUp");
		AssertFreshMatch();
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void Multiplayer_buttons_and_survival_stay_locked_until_the_tutorial_is_done()
	{
		var button = Menu<Button>();
		var levelButton = Menu<LevelButton>();
		(button.MultiPlayer, button.Level, button.HoverTexture, button.HoverSound) = (true, 9, Art2, Beep);
		(levelButton.MultiPlayer, levelButton.Level, levelButton.HoverTexture, levelButton.HoverSound) = (true, 9, Art2, Beep);
		// Tutorial is still 0 as first loaded, so these items stay locked.
		var selector = Selector();
		Input.mousePosition = new Vector3(0, 200, 0);
		Run(0.02f);
		// Survival, under the mouse at 200, shows no art, and a click falls back to level 2.
		Assert.Null(selector.guiTexture.texture);
		Send(selector, "OnMouseUp");
		Assert.Equal(2, Application.loadedLevel);
		foreach (var locked in new Component[] { button, levelButton })
		{
			// Locked items are expected faded to alpha 0.15 and give no hover art or sound. A
			// click on one neither loads a level nor resets the match.
			Assert.Equal(0.15f, locked.guiTexture.color.a);
			Send(locked, "OnMouseEnter");
			Assert.Null(locked.guiTexture.texture);
			Scramble();
			Send(locked, "OnMouseUp");
			Assert.Equal(2, Application.loadedLevel);
		}
		AssertFreshMatch();
		Assert.Empty(AudioSource.started);

		// Only once the tutorial is done does the same click load level 9.
		Progress.Tutorial = 1;
		Send(levelButton, "OnMouseUp");
		Assert.Equal(9, Application.loadedLevel);
	}

	/// <summary>Ranks for the given number of stars, three to a level at most.</summary>
	static int[] Ranks(int stars)
	{
		// Each level takes up to three stars in order and stores rank 1 + stars: 12 stars gives 4,
		// 4, 4, 4, then 1 for the last four levels, so rank 4 is three stars and rank 1 is none.
		return Enumerable.Range(0, 8).Select(i => 1 + System.Math.Clamp(stars - 3 * i, 0, 3)).ToArray();
	}

	[Fact]
	public void A_level_shows_its_lock_and_stars_and_the_label_and_trophy_follow_the_star_count()
	{
		// Ranks 4, 3, 2 make 3 + 2 + 1 = 6 stars, 8 short of bronze at 14. Level 4's 0 keeps it
		// locked with no stars, while ranks 4, 3, 2 show the third, second and first art.
		Progress.Tournament = new[] { 4, 3, 2, 0, 0, 0, 0, 0 };
		var levels = new[] { 1, 2, 3, 4 }.Select(number =>
		{
			var level = Add<Level>();
			(level.level, level.Lock, level.Stars, level.S1, level.S2, level.S3) = (number, new GameObject("Lock"), Menu<GUIText>().gameObject, Art1, Art2, Art3);
			return level;
		}).ToArray();
		var label = Menu<StarCountLabel>();
		var trophy = Menu<Trophy>();
		(trophy.BronzeTrophy, trophy.SilverTrophy, trophy.GoldTrophy) = (Art1, Art2, Art3);
		Run(0.02f);
		Assert.Equal(new[] { false, false, false, true }, levels.Select(level => level.Lock.active));
		Assert.Equal(new[] { Art3, Art2, Art1, null }, levels.Select(level => level.Stars.guiTexture.texture));
		Assert.Equal("8 Stars to Bronze", label.guiText.text);
		Assert.Null(trophy.guiTexture.texture);
	}

	[Theory]
	[InlineData(12, "2 Stars to Bronze", null)]
	[InlineData(13, "1 Star to Bronze", null)]
	[InlineData(14, "5 Stars to Silver", 1)]
	[InlineData(18, "1 Star to Silver", 1)]
	[InlineData(19, "5 Stars to Gold", 2)]
	[InlineData(23, "1 Star to Gold", 2)]
	[InlineData(24, "", 3)]
	public void The_star_thresholds_name_the_next_trophy(int stars, string text, int? trophyArt)
	{
		// The rows set bronze at 14, silver at 19 and gold at 24. "Star" is singular for one, and
		// the label is empty once gold is held.
		Progress.Tournament = Ranks(stars);
		var label = Menu<StarCountLabel>();
		var trophy = Menu<Trophy>();
		(trophy.BronzeTrophy, trophy.SilverTrophy, trophy.GoldTrophy) = (Art1, Art2, Art3);
		Run(0.02f);
		Assert.Equal(text, label.guiText.text);
		// The trophy art stays null below 14 stars.
		Assert.Equal(trophyArt switch { 1 => Art1, 2 => Art2, 3 => Art3, _ => null }, trophy.guiTexture.texture);
	}

	[Fact]
	public void A_planet_button_picks_the_planet_the_highlight_follows_and_only_chosen_planets_stay()
	{
		var buttons = new[] { 2, 4 }.Select(number =>
		{
			var button = Menu<PlanetButton>();
			(button.PlanetNumber, button.OriginalTexture, button.HoverTexture) = (number, Art1, Art2);
			return button;
		}).ToArray();
		Run(0.02f);
		// Before any click, the button for planet 4 is expected to be highlighted.
		Assert.Equal(new[] { Art1, Art2 }, buttons.Select(button => button.guiTexture.texture));
		Send(buttons[0], "OnMouseEnter");
		// Choosing planet 2 is expected to set P2Planet to 2 and P1Planet to 3. After the mouse
		// leaves, the highlight stays on the chosen button.
		Send(buttons[0], "OnMouseUp");
		Send(buttons[0], "OnMouseExit");
		Run(0.02f);
		Assert.Equal(2, Progress.P2Planet);
		Assert.Equal(3, Progress.P1Planet);
		Assert.Equal(new[] { Art2, Art1 }, buttons.Select(button => button.guiTexture.texture));

		var planets = new[] { (true, 3), (true, 4), (false, 2), (false, 3) }.Select(choice =>
		{
			var planet = Add<PlanetSetup>();
			(planet.P1, planet.PlanetNumber) = choice;
			return planet.gameObject;
		}).ToArray();
		Run(0.02f);
		// A PlanetSetup stays active only when its number matches its side's choice: 3 for player
		// one and 2 for player two.
		Assert.Equal(new[] { true, false, true, false }, planets.Select(planet => planet.active));
	}

	[Fact]
	public void The_music_and_sound_toggles_flip_their_setting_preview_the_other_icon_and_set_the_music_volume()
	{
		var music = Menu<MusicToggleButton>();
		var sound = Menu<SoundToggle>();
		(music.OriginalTexture, music.MuteTexture, music.HoverSound) = (Art1, Art2, Beep);
		(sound.OriginalTexture, sound.MuteTexture, sound.HoverSound) = (Art1, Art2, Beep);
		var game = Add<GameMusic>();
		// GameMusic's AudioSource starts at 0.8, so muting and unmuting can be told apart from
		// full volume.
		game.gameObject.AddComponent<AudioSource>().volume = 0.8f;
		(game.IntroMusic, game.MainMusic) = (Beep, Beep);
		Run(0.02f);
		Assert.Equal(Art1, music.guiTexture.texture);
		Send(music, "OnMouseEnter");
		Assert.Equal(Art2, music.guiTexture.texture);
		Send(music, "OnMouseUp");
		// After the click, the mute icon stays even once the mouse leaves.
		Send(music, "OnMouseExit");
		Run(0.02f);
		Assert.False(Progress.Music);
		Assert.Equal(Art2, music.guiTexture.texture);
		Assert.Equal(0, game.audio.volume);
		Send(music, "OnMouseUp");
		Run(0.02f);
		// Unmuting restores 0.8 after one frame.
		Assert.Equal(0.8f, game.audio.volume);

		Send(sound, "OnMouseEnter");
		Assert.Equal(Art2, sound.guiTexture.texture);
		Send(sound, "OnMouseUp");
		Assert.False(Progress.SFX);
		// Clearing started makes Heard see only the next click's sound, which plays once SFX is
		// back on.
		AudioSource.started.Clear();
		Send(sound, "OnMouseUp");
		Assert.True(Progress.SFX);
		Assert.True(Heard(Beep));
	}
}
