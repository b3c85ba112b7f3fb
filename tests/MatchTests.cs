using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
	readonly TournamentScene scene;

	public MatchTests()
	{
		scene = TournamentScene.Build(1);
	}

	[Fact]
	public void Serving_turns_charges_and_fires_along_the_paddles_aim()
	{
		var asteroid = scene.asteroid.transform;
		Run(0.1f);
		Hold("UP", 0.5f);
		Run(0.2f);
		Assert.InRange(Player.RotationAngle, 112.5f, 115f);
		Assert.Equal(scene.player.transform, asteroid.parent);
		Assert.Equal(Player.RotationAngle - 90, Angle(asteroid.position - scene.player.transform.position), 1);

		Hold("SPACE", 0.4f);
		Assert.Equal(0.5f, scene.player.PowerBar.transform.localScale.x, 2);
		Assert.Equal(10, Asteroid.cSpeed, 1);
		Run(1);
		Assert.False(Player.Launching);
		Assert.Null(asteroid.parent);
		var velocity = scene.asteroid.rigidbody.velocity;
		Assert.Equal(Player.RotationAngle - 90, Angle(velocity), 1);
		Assert.InRange(velocity.magnitude, Asteroid.cSpeed - 0.3f, Asteroid.cSpeed);
		Assert.Contains(AudioSource.started, sound => sound.clip == scene.player.ChargeRelease);
	}
}
