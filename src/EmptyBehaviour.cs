/*
 * A component whose constructor, Start and Update are all empty, so it does nothing.
 */
using System;



[Serializable]
public class EmptyBehaviour : UnityEngine.MonoBehaviour
{
	public EmptyBehaviour()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
