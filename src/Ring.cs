/*
 * Spins the object Speed degrees about y each frame, so the spin rate follows the frame rate.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Ring : MonoBehaviour
{
	public float Speed = 1;

	public virtual void Update()
	{
		transform.Rotate(0, Speed, 0);
	}

	public virtual void Main()
	{
	}
}
