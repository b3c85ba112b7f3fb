/*
 * One button split by height. While hovered, the upper band selects Tournament and the lower band
 * selects Survival, the latter only once Tutorial is 1. A click loads the chosen scene.
 */
using UnityEngine;

[System.Serializable]
public class ModeSelector : MonoBehaviour {
	
	public Texture2D TournamentTex;
	public Texture2D SurvivalTex;
	public int TournamentLevel;
	public int SurvivalLevel;
	private bool Tournament = true;
	private bool Survival;
	
	private float mousepos;
	private bool Hover;
	
	public virtual void Update() {
		mousepos = Input.mousePosition.y;
		if(Hover) {
			// Integer bands leave a dead zone: on a 640-pixel screen Tournament needs y > 340 and
			// Survival y < 256, and in between the last choice stays.
			if(mousepos > Screen.height/2 + Screen.height/32) {
				Tournament = true;
				Survival = false;
				guiTexture.texture = TournamentTex;
			}
			else if(mousepos < Screen.height/2 - Screen.height/10 && Progress.Tutorial == 1) {
				Survival = true;
				Tournament = false;
				guiTexture.texture = SurvivalTex;
			}
		}
	}
	
	public virtual void OnMouseEnter () {
		Hover = true;
	}
	
	public virtual void OnMouseExit() {
		Hover = false;	
	}
	
	public virtual void OnMouseUp() {
		if(Tournament) Application.LoadLevel(TournamentLevel);
		else if(Survival) Application.LoadLevel(SurvivalLevel);
	}
}
