/*
 * Drifts its object across the x–z plane at constant per-second speeds; yspeed changes the z
 * coordinate, not y. Each axis is written through a copy because Transform.position returns a
 * struct.
 */
using System;



[Serializable]
public class PlanarDrifter : UnityEngine.MonoBehaviour
{
	public float xspeed;

	public float yspeed;

	public PlanarDrifter()
	{
	}

	public virtual void Update()
	{
		
		
		float x = this.transform.position.x + this.xspeed * UnityEngine.Time.deltaTime;
		
		
		
		UnityEngine.Vector3 position = this.transform.position;
		
		
		
		position.x = x;
		this.transform.position = position;
		
		
		
		float z = this.transform.position.z + this.yspeed * UnityEngine.Time.deltaTime;
		
		
		UnityEngine.Vector3 position2 = this.transform.position;
		
		
		
		position2.z = z;
		this.transform.position = position2;
	}
}
