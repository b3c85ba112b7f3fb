/*
 * Colours a GUI text; with Shadow set it also copies parent's text each frame, making a recoloured
 * duplicate of that label.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Score : MonoBehaviour
{
	public Color Colour;

	public GameObject parent;

	public bool Shadow;

	public virtual void Start()
	{
		guiText.material.color = Colour;
	}

	public virtual void Update()
	{
		if (Shadow)
		{
			guiText.text = parent.guiText.text;
			guiText.material.color = Colour;
		}
	}

	public virtual void Main()
	{
	}
}
