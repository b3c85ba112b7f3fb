using UnityEngine;
using System;
[Serializable]
public class ObjectMotion : MonoBehaviour {
	
	public float xspeed;
	public float yspeed;
	public float zspeed;
	public float rotationspeed;
	
	/// <summary>
	/// Moves by x and y speeds per second. Scale grows by the fraction zspeed per second and is
	/// capped at 0.3 on all axes once x exceeds it.
	/// </summary>
	public virtual void Update () {
		float ua = transform.position.x + xspeed * Time.deltaTime;
		Vector3 ub = transform.position;
		ub.x = ua;
		transform.position = ub;
		
		float uc = transform.position.y + yspeed * Time.deltaTime;
		Vector3 ud = transform.position;
		ud.y = uc;
		transform.position = ud;
		
		transform.localScale = transform.localScale * (1+(zspeed*Time.deltaTime));
		if(transform.localScale.x > 0.3f) transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		
		float ue = transform.eulerAngles.z + rotationspeed * Time.deltaTime;
		Vector3 uf = transform.eulerAngles;
		uf.z = ue;
		transform.eulerAngles = uf;
	}
}
