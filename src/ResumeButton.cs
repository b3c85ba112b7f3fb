/*
 * The pause menu's resume button. It stores the GUITexture colour at Start and switches to
 * HoverColour on mouse enter, playing a hover sound if Progress.SFX is on. It restores the colour
 * on exit, and a click sets the time scale back to 1 and hides the pause menu.
 */
using System;



[Serializable]
public class ResumeButton : UnityEngine.MonoBehaviour
{
	public UnityEngine.Color OriginalColour;

	public UnityEngine.Color HoverColour;

	public UnityEngine.GameObject PauseMenu;

	public UnityEngine.AudioClip HoverSound;

	public ResumeButton()
	{
	}

	public virtual void Start()
	{
		this.OriginalColour = this.guiTexture.color;
	}

	public virtual void OnMouseEnter()
	{
		if (Progress.SFX)
		{
			this.audio.PlayOneShot(this.HoverSound);
		}
		this.guiTexture.color = this.HoverColour;
	}

	public virtual void OnMouseExit()
	{
		this.guiTexture.color = this.OriginalColour;
	}

	public virtual void OnMouseUp()
	{
		UnityEngine.Time.timeScale = 1;
		this.PauseMenu.SetActiveRecursively(false);
	}
}
