/*
 * Shows the higher of Player.Score and Progress.SurvivalScore each frame, or only the current
 * score when BestScore is false.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class ScoreLabel : MonoBehaviour
{
	public bool BestScore = true;

	public virtual void Update()
	{
		if (Player.Score > Progress.SurvivalScore)
		{
			guiText.text = Player.Score.ToString();
		}
		else
		{
			guiText.text = Progress.SurvivalScore.ToString();
		}
		if (!BestScore)
		{
			guiText.text = Player.Score.ToString();
		}
	}

	public virtual void Main()
	{
	}
}
