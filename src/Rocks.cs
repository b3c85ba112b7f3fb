/*
 * Debris that gets a one-time push and spin on Start, fades its material alpha over fade seconds,
 * and is destroyed after a fixed five seconds.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Rocks : MonoBehaviour
{
	public float xspeed;

	public float yspeed;

	public float xrot;

	public float yrot;

	public float zrot;

	public float fade = 5;

	public virtual void Start()
	{
		rigidbody.AddRelativeForce(xspeed, yspeed, 0);
		rigidbody.AddRelativeTorque(xrot, yrot, zrot);
		Destroy(gameObject, 5);
	}

	public virtual void Update()
	{
		var alpha = transform.renderer.material.color.a - Time.deltaTime / fade;
		var color = transform.renderer.material.color;
		color.a = alpha;
		transform.renderer.material.color = color;
	}

	public virtual void Main()
	{
	}
}
