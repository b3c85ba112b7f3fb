/*
 * Moves the object each frame by constant x and y speeds and scales it by 1 + zspeed·deltaTime,
 * capping the scale at 0.3. It also spins the object about z at rotationspeed degrees per second.
 */
using UnityEngine;
using System;
[Serializable]
public class ObjectMotion : MonoBehaviour {
	
	public float xspeed;
	public float yspeed;
	public float zspeed;
	public float rotationspeed;
	
	public virtual void Update () {
		float x = transform.position.x + xspeed * Time.deltaTime;
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
		
		float y = transform.position.y + yspeed * Time.deltaTime;
		Vector3 position2 = transform.position;
		position2.y = y;
		transform.position = position2;
		
		transform.localScale = transform.localScale * (1+(zspeed*Time.deltaTime));
		// Only x is tested, but all three axes are set to 0.3. A negative zspeed shrinks the
		// object with no lower limit.
		if(transform.localScale.x > 0.3f) transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		
		float angle = transform.eulerAngles.z + rotationspeed * Time.deltaTime;
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.z = angle;
		transform.eulerAngles = eulerAngles;
	}
}
