using System;



/// <summary>
/// Background layer scrolling along X that wraps across a 72-unit span.
/// </summary>
[Serializable]
public class Paralax : UnityEngine.MonoBehaviour
{
	public float Speed;

	public Paralax()
	{
	}

	public virtual void Update()
	{
		float num = this.transform.position.x + (UnityEngine.Time.deltaTime * this.Speed);
		
		UnityEngine.Vector3 localPosition = this.transform.position;
		
		
		float num3;
		
		UnityEngine.Vector3 localPosition2;
		localPosition.x = (num3 = num);
		this.transform.position = (localPosition2 = localPosition);
		
		
		// Past 36 it jumps to -36 and vice versa, so Speed may be positive or negative.
		if ((this.transform.position.x > 36))
		{
			int num2 = -36;
			
			UnityEngine.Vector3 localPosition3 = this.transform.position;
			
			
			float num4;
			
			UnityEngine.Vector3 localPosition4;
			localPosition3.x = (num4 = num2);
			this.transform.position = (localPosition4 = localPosition3);
		}
		
		if ((this.transform.position.x < -36))
		{
			int num5 = 36;
			
			UnityEngine.Vector3 localPosition5 = this.transform.position;
			
			
			float num7;
			
			UnityEngine.Vector3 localPosition6;
			localPosition5.x = (num7 = num5);
			this.transform.position = (localPosition6 = localPosition5);
		}
	}
}
