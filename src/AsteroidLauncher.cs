/*
 * Launches asteroids on a self-repeating timer that tightens as Player.Score rises. Start raises
 * Player.StartSpeed and after two seconds calls Launch; each Launch fires one asteroid, adjusts
 * delay and power, then starts Wait, which calls Launch again after delay seconds.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class AsteroidLauncher : MonoBehaviour
{
	private Quaternion LauncherRotation;

	private float LauncherDirection;

	public float delay = 5;

	public float power = 1;

	public GameObject asteroid;

	public virtual IEnumerator Start()
	{
		yield return null;
		Player.StartSpeed += 15;
		yield return new WaitForSeconds(2);
		Launch();
	}

	public virtual void Launch()
	{
		var launched = (Transform)Instantiate(asteroid.transform, base.transform.position, base.transform.rotation);
		launched.parent = base.transform;
		// Random.value lies in 0..1, so this gives a value from -13 to 13.
		LauncherDirection = UnityEngine.Random.value * 26 - 13;
		LauncherRotation = Quaternion.LookRotation(new Vector3(0, LauncherDirection, 0) - base.transform.position);
		LauncherRotation.x = 0;
		LauncherRotation.y = 0;
		base.transform.rotation = LauncherRotation;
		// The push is along the asteroid's local negative x axis, scaled by power.
		launched.rigidbody.AddRelativeForce(-1000 * power, 0, 0);
		launched.parent = null;
		// Higher score tiers shrink the change per shot; for example, delay drops 0.2s per shot up
		// to score 12 but only 0.005s above 40.
		if (Player.Score <= 12)
		{
			delay -= 0.2f;
			power += 0.02f;
		}
		else
		{
			if (Player.Score <= 30)
			{
				delay -= 0.05f;
				power += 0.005f;
			}
			else
			{
				if (Player.Score <= 40)
				{
					delay -= 0.015f;
					power += 0.0015f;
				}
				else
				{
					delay -= 0.005f;
					power += 0.0005f;
				}
			}
		}
		Player.StartSpeed += 0.6f;
		if (!(Player.StartSpeed <= 120))
		{
			Player.StartSpeed = 120;
		}
		if (!(delay >= 0.9f))
		{
			delay = 0.9f;
		}
		if (!(power <= 1.9f))
		{
			power = 1.9f;
		}
		StartCoroutine(Wait());
	}

	public virtual IEnumerator Wait()
	{
		yield return new WaitForSeconds(delay);
		Launch();
	}

	public virtual void Main()
	{
	}
}
