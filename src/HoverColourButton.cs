/*
 * A menu button that tints its GUI texture while hovered, playing HoverSound if Progress.SFX is
 * on; a click resets shared static game values and then loads scene Level.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class HoverColourButton : MonoBehaviour
{
	public Color OriginalColour;

	public Color HoverColour;

	public int Level;

	public AudioClip HoverSound;

	public virtual void Start()
	{
		// This is saved so OnMouseExit can put the colour back.
		OriginalColour = guiTexture.color;
	}

	public virtual void OnMouseEnter()
	{
		guiTexture.color = HoverColour;
		if (Progress.SFX)
		{
			audio.PlayOneShot(HoverSound);
		}
	}

	public virtual void OnMouseExit()
	{
		guiTexture.color = OriginalColour;
	}

	public virtual void OnMouseUp()
	{
		Asteroid.cSpeed = 10;
		Earth.Health = 5;
		Player.Launching = true;
		Player.RotationAngle = 90;
		Enemy.Launching = false;
		Enemy.RotationAngle = 90;
		EnemyPlanet.Health = 5;
		Application.LoadLevel(Level);
	}

	public virtual void Main()
	{
	}
}
