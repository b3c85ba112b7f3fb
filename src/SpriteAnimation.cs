/*
 * Plays SpriteSheet once on a GUI texture, then fades it and destroys the object. StartOneShot
 * waits one interval and calls OneShot, which shows a frame and chains Wait for the next; after
 * the last frame it sets Fade, and Update then lowers alpha by one unit per second until it goes
 * below zero.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SpriteAnimation : MonoBehaviour
{
	public float FramesPerSecond = 24;

	public Texture2D[] SpriteSheet = new Texture2D[8];

	private int CurrentFrame;

	private float Interval;

	private bool Fade;

	public virtual void Start()
	{
		// At 24 fps the interval is about 0.0417s.
		Interval = 1 / FramesPerSecond;
		StartCoroutine(StartOneShot());
		CurrentFrame = 0;
	}

	public virtual IEnumerator StartOneShot()
	{
		yield return new WaitForSeconds(Interval);
		CurrentFrame = 0;
		Fade = false;
		OneShot();
	}

	public virtual void OneShot()
	{
		guiTexture.texture = SpriteSheet[CurrentFrame];
		CurrentFrame++;
		if (CurrentFrame > SpriteSheet.Length - 1)
		{
			Fade = true;
		}
		else
		{
			StartCoroutine(Wait());
		}
	}

	public virtual IEnumerator Wait()
	{
		yield return new WaitForSeconds(Interval);
		OneShot();
	}

	public virtual void Update()
	{
		if (Fade)
		{
			var alpha = guiTexture.color.a - Time.deltaTime;
			var color = guiTexture.color;
			color.a = alpha;
			guiTexture.color = color;
			if (!(guiTexture.color.a >= 0))
			{
				Destroy(gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
