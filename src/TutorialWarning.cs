/*
 * Waits one frame, then shows this object only while Progress.Tutorial is still 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TutorialWarning : MonoBehaviour {
	
	public virtual IEnumerator Start() {
		// The wait lets other Start methods in the scene, such as Progress loading the saved
		// Tutorial value, run before the check.
		yield return null;
		if(Progress.Tutorial == 0) gameObject.SetActiveRecursively(true);
		else gameObject.SetActiveRecursively(false);
	}
}
