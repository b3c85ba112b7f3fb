/*
 * Enables this object and its children at scene start only if PlanetNumber matches the planet
 * saved for its side, and disables them otherwise.
 */
using UnityEngine;

[System.Serializable]
public class PlanetSetup : MonoBehaviour {
	
	public bool P1;
	public int PlanetNumber;
	
	public virtual void Start() {
		if(P1)
		if(Progress.P1Planet == PlanetNumber) gameObject.SetActiveRecursively(true);
		else gameObject.SetActiveRecursively(false);
		if(!P1)
		if(Progress.P2Planet == PlanetNumber) gameObject.SetActiveRecursively(true);
		else gameObject.SetActiveRecursively(false);
	}
}
