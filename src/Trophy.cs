/*
 * Uses the same star sum as the label to pick a trophy: gold at exactly 24, silver from 19 and
 * bronze from 14. Below 14 the texture is left as set.
 */
using UnityEngine;

[System.Serializable]
public class Trophy : MonoBehaviour {
	
	private int Stars = 0;
	public Texture2D BronzeTrophy;
	public Texture2D SilverTrophy;
	public Texture2D GoldTrophy;
	
	public virtual void Start() {
		foreach (int result in Progress.Tournament){
			if(result >= 1) Stars += (result-1);			
		}
		
		if(Stars == 24) guiTexture.texture = GoldTrophy;
		else if(Stars >= 19) guiTexture.texture = SilverTrophy;
		else if(Stars >= 14) guiTexture.texture = BronzeTrophy;
	}
}
