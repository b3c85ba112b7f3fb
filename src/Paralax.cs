/*
 * Scrolls its object along x at Speed units per second and wraps it across a 72-unit span: past 36
 * it jumps to -36, and past -36 it jumps to 36. For example, at x 35.9 moving +1 per frame it
 * reaches 36.9 and is reset to -36.
 */
using System;



[Serializable]
public class Paralax : UnityEngine.MonoBehaviour
{
	public float Speed;

	public Paralax()
	{
	}

	public virtual void Update()
	{
		float x = this.transform.position.x + (UnityEngine.Time.deltaTime * this.Speed);
		
		UnityEngine.Vector3 position = this.transform.position;
		
		
		
		position.x = x;
		this.transform.position = position;
		
		
		if ((this.transform.position.x > 36))
		{
			
			UnityEngine.Vector3 wrapped = this.transform.position;
			
			
			
			wrapped.x = -36;
			this.transform.position = wrapped;
		}
		
		if ((this.transform.position.x < -36))
		{
			
			UnityEngine.Vector3 wrapped = this.transform.position;
			
			
			
			wrapped.x = 36;
			this.transform.position = wrapped;
		}
	}
}
