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
		
		
		// Moves the object along the world X and Z axes at a constant rate, scaled by frame time
		// so speed is per second rather than per frame; yspeed drives Z, not Y.
		float num = this.transform.position.x + this.xspeed * UnityEngine.Time.deltaTime;
		
		
		
		UnityEngine.Vector3 position = this.transform.position;
		
		
		float num3;
		
		UnityEngine.Vector3 position2;
		// Transform.position returns a copy, so the component is edited on a local and the whole
		// vector written back.
		position.x = (num3 = num);
		this.transform.position = (position2 = position);
		
		
		
		float num2 = this.transform.position.z + this.yspeed * UnityEngine.Time.deltaTime;
		
		
		UnityEngine.Vector3 position3 = this.transform.position;
		
		
		float num4;
		
		UnityEngine.Vector3 position4;
		position3.z = (num4 = num2);
		this.transform.position = (position4 = position3);
	}
}
