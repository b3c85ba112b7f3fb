/*
 * Level-select tile that reads its saved Tournament entry every frame, with level 1-based. Any
 * value above 0 hides the lock, and 2, 3 or 4 pick S1, S2 or S3.
 */
using UnityEngine;

[System.Serializable]
public class Level : MonoBehaviour {
	
	public GameObject Lock;
	public GameObject Stars;
	public int level;
	public Texture2D S1;
	public Texture2D S2;
	public Texture2D S3;
	
	public virtual void Update() {
		if(Progress.Tournament[level-1] > 0) Lock.SetActiveRecursively(false);
		if(Progress.Tournament[level-1] == 2) Stars.guiTexture.texture = S1;
		if(Progress.Tournament[level-1] == 3) Stars.guiTexture.texture = S2;
		if(Progress.Tournament[level-1] == 4) Stars.guiTexture.texture = S3;
	}
}
