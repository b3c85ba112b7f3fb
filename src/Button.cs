/*
 * Menu button that swaps to a hover texture and sound and loads scene Level on click. When
 * MultiPlayer is set and Tutorial is 0 it is dimmed to 0.15 alpha once in Start and ignores the
 * mouse.
 */
using UnityEngine;

[System.Serializable]
public class Button : MonoBehaviour {
	
	public Texture2D OriginalTexture;
	public Texture2D HoverTexture;
	public int Level;
	
	public AudioClip HoverSound;
	
	public bool MultiPlayer;
	
	public virtual void Start() {
		if(Progress.Tutorial == 0 && MultiPlayer) {
			float alphavalue = .15f;
	        Color Color = guiTexture.color;
	        Color.a = alphavalue;
	        guiTexture.color = Color;
		}
	}
	

	public virtual void OnMouseEnter() {
		if(Progress.Tutorial == 1 || !MultiPlayer) {
			guiTexture.texture = HoverTexture;
			if(Progress.SFX) audio.PlayOneShot(HoverSound);
		}
	}
	
	public virtual void OnMouseExit() {
		if(Progress.Tutorial == 1 || !MultiPlayer) guiTexture.texture = OriginalTexture;
	}
	
	public virtual void OnMouseUp() {
		if(Progress.Tutorial == 1 || !MultiPlayer) Application.LoadLevel(Level);
	}
}
