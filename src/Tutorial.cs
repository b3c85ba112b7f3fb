/*
 * Runs the first-play tutorial while Progress.Tutorial is 0: the player presses up and down
 * (either player's keys), then releases SPACE, and hint textures are swapped as steps are met.
 * Once all three flags are set, it marks the tutorial done, saves Progress and reports it through
 * an external call.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
	public bool TutorialComplete;

	public bool Up;

	public bool Down;

	public bool SpaceRelease;

	public GameObject UpandDownTex;

	public GameObject ChargePaddleTex;

	public virtual void Start()
	{
		if (Progress.Tutorial == 0)
		{
			TutorialComplete = false;
			UpandDownTex.SetActiveRecursively(true);
		}
		else
		{
			TutorialComplete = true;
			UpandDownTex.SetActiveRecursively(false);
			ChargePaddleTex.SetActiveRecursively(false);
		}
	}

	public virtual void Update()
	{
		if (!TutorialComplete)
		{
			if (Input.GetButton("UP") || Input.GetButton("P2Up"))
			{
				Up = true;
			}
			if (Input.GetButton("DOWN") || Input.GetButton("P2Down"))
			{
				Down = true;
			}
			if (Up && Down)
			{
				UpandDownTex.SetActiveRecursively(false);
				ChargePaddleTex.SetActiveRecursively(true);
			}
			if (Input.GetButtonUp("SPACE"))
			{
				SpaceRelease = true;
				ChargePaddleTex.SetActiveRecursively(false);
			}
			// The flags stay set once true, so the steps can happen in any order.
			if (Up && Down && SpaceRelease)
			{
				TutorialComplete = true;
				Progress.Tutorial = 1;
				Application.ExternalCall("kongregate.stats.submit", "TutorialComplete", 1);
				Progress.Save();
			}
		}
	}

	public virtual void Main()
	{
	}
}
