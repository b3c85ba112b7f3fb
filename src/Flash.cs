/*
 * A short-lived lens flare: its object is destroyed timealive seconds after Start, and the flare
 * loses 1/fade brightness per second until then.
 */
using System;



[Serializable]
public class Flash : UnityEngine.MonoBehaviour
{
	public UnityEngine.LensFlare flare;

	public float fade;

	public float timealive;

	public Flash()
	{
	}

	public virtual void Start()
	{
		UnityEngine.Object.Destroy(this.gameObject, this.timealive);
	}

	public virtual void Update()
	{
		this.flare.brightness = this.flare.brightness - (UnityEngine.Time.deltaTime / this.fade);
	}
}
