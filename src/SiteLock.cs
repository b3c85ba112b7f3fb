/*
 * At scene start, compares the page URL with locktoSite exactly and, on any mismatch, deactivates
 * every object in SceneObjects.
 */
using UnityEngine;

[System.Serializable]
public class SiteLock : MonoBehaviour {
	
	public string locktoSite = "http://builds.example/webplayer/WebPlayer.unity3d";
	
	public GameObject[] SceneObjects;
	
	public virtual void Start()
	{
		string url = Application.absoluteURL;
		
		if (url != locktoSite) {
			foreach (GameObject ua in SceneObjects){
				ua.SetActiveRecursively(false);
			}
		}
	}
}
