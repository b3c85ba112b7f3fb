/*
 * A sound-effects toggle whose Mute flag mirrors Progress.SFX. Hovering previews the opposite
 * state's texture and leaving shows the current one.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SoundToggle : MonoBehaviour
{
	public Texture2D OriginalTexture;

	public Texture2D MuteTexture;

	public AudioClip HoverSound;

	public bool Mute;

	public virtual void Start()
	{
		if (Progress.SFX)
		{
			guiTexture.texture = OriginalTexture;
		}
		else
		{
			guiTexture.texture = MuteTexture;
		}
		if (Progress.SFX)
		{
			Mute = false;
		}
		else
		{
			Mute = true;
		}
	}

	public virtual void OnMouseEnter()
	{
		if (Mute)
		{
			guiTexture.texture = OriginalTexture;
		}
		else
		{
			guiTexture.texture = MuteTexture;
		}
	}

	public virtual void OnMouseExit()
	{
		if (Mute)
		{
			guiTexture.texture = MuteTexture;
		}
		else
		{
			guiTexture.texture = OriginalTexture;
		}
	}

	public virtual void OnMouseUp()
	{
		// Mute is only read from Progress.SFX in Start, so both flags must be flipped together
		// here; the sound plays only when sound ends up on.
		if (Mute)
		{
			Progress.SFX = true;
			Mute = false;
		}
		else
		{
			Progress.SFX = false;
			Mute = true;
		}
		if (Progress.SFX)
		{
			audio.PlayOneShot(HoverSound);
		}
	}

	public virtual void Main()
	{
	}
}
