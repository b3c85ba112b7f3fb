/*
 * Builds one object per visual effect in a test scene, steps simulated time in stages and checks
 * each effect's fade, frame, drift and removal at those times. The second test does the same for
 * constant-rate movers, the edge-driven camera and the time-scale reset.
 */
using UnityEngine;
using Xunit;

public class EffectTests : SceneTest
{
	[Fact]
	public void Flares_sprites_and_debris_fade_and_vanish_and_a_shadow_copies_its_text()
	{
		var prefab = TournamentScene.Make("Flash", Vector3.zero, prefab: true);
		var flash = prefab.AddComponent<Flash>();
		(flash.flare, flash.fade, flash.timealive) = (prefab.AddComponent<LensFlare>(), 0.5f, 0.5f);
		// Only the instantiated copy is updated over time; the prefab's own flare stays at full
		// brightness, as the next assertion after the first run checks.
		var copy = ((GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity)).GetComponent<Flash>();
		var sprite = Menu<SpriteAnimation>();
		(sprite.FramesPerSecond, sprite.SpriteSheet) = (10, new[] { Art1, Art2, Art3 });
		var rocks = Add<Rocks>();
		rocks.gameObject.AddComponent<Rigidbody>();
		rocks.gameObject.AddComponent<Renderer>();
		(rocks.xspeed, rocks.zrot) = (100, 50);
		var text = Menu<GUIText>().guiText;
		var shadow = Menu<Score>();
		(shadow.Shadow, shadow.parent, shadow.Colour, text.text) = (true, text.gameObject, new Color(0, 0, 0, 0.5f), "7");

		Run(0.2f);
		// With a 0.5 second fade, 0.2 seconds take 0.4 off a brightness of 1, giving 0.6.
		Assert.Equal(0.6f, copy.flare.brightness, 3);
		Assert.Equal(1, flash.flare.brightness);
		Assert.Equal(Art1, sprite.guiTexture.texture);
		Assert.Equal(2, rocks.rigidbody.velocity.x, 3);
		Assert.Equal(0.96f, rocks.renderer.material.color.a, 3);
		Assert.Equal(("7", 0.5f), (shadow.guiText.text, shadow.guiText.material.color.a));
		Run(0.4f);
		// At 0.6 seconds the copy has outlived its 0.5 second lifetime and is switched off.
		Assert.False(copy.gameObject.active);
		Assert.Equal(Art3, sprite.guiTexture.texture);
		Assert.True(sprite.guiTexture.color.a < 1);
		Run(1.1f);
		Assert.False(sprite.gameObject.active);
		Assert.NotEqual(0, rocks.transform.rotation.z);
		Run(3.5f);
		Assert.False(rocks.gameObject.active);
	}

	[Fact]
	public void Movers_drift_scroll_wrap_grow_and_turn_and_the_camera_turns_at_the_edges()
	{
		var layer = Add<Paralax>();
		(layer.Speed, layer.transform.position) = (10, new Vector3(35.9f, 1, 0));
		var drifter = Add<PlanarDrifter>();
		(drifter.xspeed, drifter.yspeed) = (1, 2);
		var mover = Add<ObjectMotion>();
		(mover.xspeed, mover.zspeed, mover.rotationspeed, mover.transform.localScale) = (1, 1, 30, new Vector3(0.2f, 0.2f, 0.2f));
		var ring = Add<Ring>();
		ring.Speed = 2;
		var planet = Add<TitleEarth>();
		planet.RotationSpeed = 90;
		var camera = Add<EdgeRotator>();
		camera.speed = 10;
		Input.mousePosition = new Vector3(1000, 0, 0);
		Run(1);
		// Moving 10 units left from 35.9 would give 25.9, so -26.2 shows the layer has wrapped to
		// the far side.
		Assert.Equal(-26.2f, layer.transform.position.x, 1);
		Assert.Equal(1, drifter.transform.position.x, 3);
		Assert.Equal(2, drifter.transform.position.z, 3);
		Assert.Equal(1, mover.transform.position.x, 3);
		Assert.Equal(0.3f, mover.transform.localScale.y);
		Assert.Equal(30, mover.transform.eulerAngles.z, 1);
		Assert.Equal(100, ring.transform.eulerAngles.y, 1);
		Assert.Equal(90, planet.transform.eulerAngles.z, 1);
		Assert.Equal(4, camera.transform.eulerAngles.y, 3);
		Input.mousePosition = new Vector3(10, 0, 0);
		Run(1);
		// With the mouse near the left edge the camera turns back 8 degrees, from 4 through zero
		// to 356.
		Assert.Equal(356, camera.transform.eulerAngles.y, 3);

		// A title planet created while time is frozen puts the time scale back to 1.
		Time.timeScale = 0;
		Add<TitleEarth>();
		Run(0.02f);
		Assert.Equal(1, Time.timeScale);
	}
}
