/*
 * Sums stars over the eight tournament entries (each entry minus 1, skipping zeros) and shows how
 * many are still needed for the next tier at 14, 19 or 24.
 */
using UnityEngine;

[System.Serializable]
public class StarCountLabel : MonoBehaviour {
	
	private int Stars = 0;
	
	public virtual void Start() {
		foreach (int result in Progress.Tournament){
			if(result >= 1) Stars += (result-1);			
		}
		
		// For example, 12 stars shows "2 Stars to Bronze", 18 shows "1 Star to Silver", and 24 or
		// more clears the label.
		if(Stars < 14)
		if(14 - Stars == 1)	guiText.text = (14 - Stars) + " Star to Bronze";
		else guiText.text = (14 - Stars) + " Stars to Bronze";
		else if(Stars < 19)
		if((19 - Stars) == 1) guiText.text = (19 - Stars) + " Star to Silver";
		else guiText.text = (19 - Stars) + " Stars to Silver";
		else if(Stars < 24)
		if(24 - Stars == 1)	guiText.text = (24 - Stars) + " Star to Gold";
		else guiText.text = (24 - Stars) + " Stars to Gold";
		else guiText.text = "";
	}
}
