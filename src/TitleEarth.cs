/*
 * Spins the object about z at RotationSpeed degrees per second and resets Time.timeScale to 1 when
 * the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class TitleEarth : MonoBehaviour {
	
	public float RotationSpeed;
	
	public TitleEarth() {
		RotationSpeed = 1f;
	}
	
	public virtual void Start(){
		Time.timeScale = 1f;
	}

	public virtual void Update () {
		transform.Rotate(0f,0f,RotationSpeed * Time.deltaTime);
	}
}
