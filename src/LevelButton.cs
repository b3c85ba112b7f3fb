/*
 * A level-select button that swaps textures on hover and loads scene Level on click, except that a
 * MultiPlayer button stays dimmed and inert until Progress.Tutorial is 1.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class LevelButton : MonoBehaviour
{
	public Texture2D OriginalTexture;

	public Texture2D HoverTexture;

	public int Level;

	public AudioClip HoverSound;

	public bool MultiPlayer;

	public virtual void Start()
	{
		if (Progress.Tutorial == 0 && MultiPlayer)
		{
			// Alpha 0.15 marks the locked multiplayer entry.
			var alpha = 0.15f;
			var color = guiTexture.color;
			color.a = alpha;
			guiTexture.color = color;
		}
	}

	public virtual void OnMouseEnter()
	{
		if (Progress.Tutorial == 1 || !MultiPlayer)
		{
			guiTexture.texture = HoverTexture;
			if (Progress.SFX)
			{
				audio.PlayOneShot(HoverSound);
			}
		}
	}

	public virtual void OnMouseExit()
	{
		if (Progress.Tutorial == 1 || !MultiPlayer)
		{
			guiTexture.texture = OriginalTexture;
		}
	}

	public virtual void OnMouseUp()
	{
		// Shared state is reset even when the load below is skipped for a locked button.
		Asteroid.cSpeed = 10;
		Earth.Health = 5;
		Player.Launching = true;
		Player.RotationAngle = 90;
		Enemy.Launching = false;
		Enemy.RotationAngle = 90;
		EnemyPlanet.Health = 5;
		// The condition matches the hover checks, so a locked button neither highlights nor loads.
		if (Progress.Tutorial == 1 || !MultiPlayer)
		{
			Application.LoadLevel(Level);
		}
	}

	public virtual void Main()
	{
	}
}
