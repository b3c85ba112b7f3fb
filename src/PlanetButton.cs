/*
 * Planet choice button for one side, chosen by P1. A click stores PlanetNumber in P1Planet or
 * P2Planet. When not hovered, every frame shows the hover texture on that side's chosen planet and
 * the original texture on the others.
 */
using UnityEngine;

[System.Serializable]
public class PlanetButton : MonoBehaviour {
	
	public Texture2D OriginalTexture;
	public Texture2D HoverTexture;
	public int PlanetNumber;
	
	public AudioClip HoverSound;
	
	public bool P1;
	private bool Hover;
	
	public virtual void Start() {
		if(P1 && Progress.P1Planet == PlanetNumber) guiTexture.texture = HoverTexture;
		if(!P1 && Progress.P2Planet == PlanetNumber) guiTexture.texture = HoverTexture;
	}
	
	public virtual void Update() {
		if(!Hover) {
			if(P1)
			if (Progress.P1Planet == PlanetNumber) guiTexture.texture = HoverTexture;
			else guiTexture.texture = OriginalTexture;
			if(!P1)
			if (Progress.P2Planet == PlanetNumber) guiTexture.texture = HoverTexture;
			else guiTexture.texture = OriginalTexture;
		}
	}
	

	public virtual void OnMouseEnter() {
		Hover = true;
		guiTexture.texture = HoverTexture;
		if(Progress.SFX) audio.PlayOneShot(HoverSound);
	}
	
	public virtual void OnMouseExit() {
		Hover = false;
		// Update repaints from the selection on the next frame, so this texture lasts at most one
		// frame.
		if(Progress.P1Planet != PlanetNumber) guiTexture.texture = OriginalTexture;
	}
	
	public virtual void OnMouseUp() {
		if(P1) Progress.P1Planet = PlanetNumber;
		if(!P1) Progress.P2Planet = PlanetNumber;
		if(Progress.SFX) audio.PlayOneShot(HoverSound);
	}
}
