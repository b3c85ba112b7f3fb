/*
 * A mute button for music. Mute mirrors Progress.Music, and the texture shows the current state.
 * While hovered, it shows the texture for the state a click would switch to, and clicking flips
 * both the flag and Mute.
 */
using System;



[Serializable]
public class MusicToggleButton : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D OriginalTexture;

	public UnityEngine.Texture2D MuteTexture;

	public UnityEngine.AudioClip HoverSound;

	public bool Mute;

	public MusicToggleButton()
	{
	}

	public virtual void Start()
	{
		if (Progress.Music)
		{
			this.guiTexture.texture = this.OriginalTexture;
		}
		else
		{
			this.guiTexture.texture = this.MuteTexture;
		}
		if (Progress.Music)
		{
			this.Mute = false;
		}
		else
		{
			this.Mute = true;
		}
	}

	public virtual void OnMouseEnter()
	{
		// When muted, hovering shows the normal texture; when unmuted, it shows the mute texture.
		if (this.Mute)
		{
			this.guiTexture.texture = this.OriginalTexture;
		}
		else
		{
			this.guiTexture.texture = this.MuteTexture;
		}
	}

	public virtual void OnMouseExit()
	{
		if (this.Mute)
		{
			this.guiTexture.texture = this.MuteTexture;
		}
		else
		{
			this.guiTexture.texture = this.OriginalTexture;
		}
	}

	public virtual void OnMouseUp()
	{
		// Flips the global music flag; the click sound plays only when music is turned on and sound
		// is on.
		if (this.Mute)
		{
			Progress.Music = true;
			this.Mute = false;
		}
		else
		{
			Progress.Music = false;
			this.Mute = true;
		}
		if (Progress.Music && Progress.SFX)
		{
			this.audio.PlayOneShot(this.HoverSound);
		}
	}
}
