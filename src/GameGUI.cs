/*
 * Runs the flow of a match. Each GUI pass copies the static health and score values into GUIText.
 * Each frame it toggles pause on the Pause button and checks EnemyPlanet.Health and Earth.Health,
 * freezing time and showing the victory or game-over menu at zero. A tournament win records a 2–4
 * rating for the level in Progress.Tournament and unlocks the next level. In Survival, a new best
 * score is saved both at start and at game over.
 */
using System;
using Boo.Lang.Runtime;



[Serializable]
public class GameGUI : UnityEngine.MonoBehaviour
{
	public int level;

	public UnityEngine.GUIText pScore;

	public UnityEngine.GUIText Score;

	public UnityEngine.GUIText eScore;

	public UnityEngine.GameObject PauseMenu;

	public UnityEngine.GameObject GameOverMenu;

	public UnityEngine.GameObject VictoryMenu;

	public bool Survival;

	public bool MultiPlayer;

	private bool Escape;

	private bool DeadLastTurn;

	public GameGUI()
	{
	}

	public virtual void Start()
	{
		UnityEngine.Time.timeScale = 1;
		if (this.Survival)
		{
			if ((Player.Score > Progress.SurvivalScore))
			{
				Progress.SurvivalScore = Player.Score;
				Progress.Save();
			}
			Player.Score = 0;
		}
	}

	public virtual void OnGUI()
	{
		// Adding the number to an empty string through RuntimeServices.op_Addition yields its
		// text.
		this.pScore.text = ((string) RuntimeServices.op_Addition("", Earth.Health));
		if (!this.Survival)
		{
			this.eScore.text = ((string) RuntimeServices.op_Addition("", EnemyPlanet.Health));
		}
		if (this.Survival)
		{
			this.Score.text = ((string) RuntimeServices.op_Addition("", Player.Score));
		}
	}

	public virtual void Update()
	{
		if ((UnityEngine.Input.GetButtonDown("Pause") && !this.Escape))
		{
			// Only time scales of exactly 1 or 0 are toggled; any other scale ignores the press.
			if ((UnityEngine.Time.timeScale == 1))
			{
				UnityEngine.Time.timeScale = 0;
				this.PauseMenu.SetActiveRecursively(true);
			}
			else
			{
				if ((UnityEngine.Time.timeScale == 0))
				{
					UnityEngine.Time.timeScale = 1;
					this.PauseMenu.SetActiveRecursively(false);
				}
			}
			this.Escape = true;
		}
		else
		{
			this.Escape = false;
		}
		if ((EnemyPlanet.Health == 0))
		{
			// DeadLastTurn stops the rating and save from repeating on the following frames while
			// Health stays 0.
			if ((!this.MultiPlayer && !this.DeadLastTurn))
			{
				// Rating: full health writes 4 unconditionally. Health above 2 raises a stored
				// rating below 3 to 3, and otherwise a stored rating below 2 is raised to 2. For
				// example, Earth.Health 3 with a stored 2 becomes 3, while a stored 3 with health
				// 4 is kept.
				if ((Earth.Health == 5))
				{
					Progress.Tournament[(this.level - 1)] = 4;
				}
				else
				{
					if (((Earth.Health > 2) && (Progress.Tournament[(this.level - 1)] < 3)))
					{
						Progress.Tournament[(this.level - 1)] = 3;
					}
					else
					{
						if ((Progress.Tournament[(this.level - 1)] < 2))
						{
							Progress.Tournament[(this.level - 1)] = 2;
						}
					}
				}
				// level is 1-based, so index level is the next level; it is unlocked with 1 for
				// levels below 8.
				if (((this.level < 8) && (Progress.Tournament[this.level] < 1)))
				{
					Progress.Tournament[this.level] = 1;
				}
				Progress.Save();
				if ((this.level == 8))
				{
					// After level 8 the win is reported to the host page through
					// Application.ExternalCall.
					UnityEngine.Application.ExternalCall("kongregate.stats.submit", "TournamentComplete", 1);
				}
			}
			if (this.MultiPlayer)
			{
				// In MultiPlayer, a win hands the serve flag to Player and clears it for Player2.
				Player2.Launching = false;
				Player.Launching = true;
			}
			UnityEngine.Time.timeScale = 0;
			this.VictoryMenu.SetActiveRecursively(true);
			this.DeadLastTurn = true;
		}
		if ((EnemyPlanet.Health != 0))
		{
			this.DeadLastTurn = false;
		}
		if ((Earth.Health == 0))
		{
			// The open game-over menu stops the score being sent and saved again each frame.
			if ((this.Survival && !this.GameOverMenu.active))
			{
				UnityEngine.Application.ExternalCall("kongregate.stats.submit", "SurvivalScore", Player.Score);
				if ((Player.Score > Progress.SurvivalScore))
				{
					Progress.SurvivalScore = Player.Score;
					Progress.Save();
				}
			}
			UnityEngine.Time.timeScale = 0;
			this.GameOverMenu.SetActiveRecursively(true);
		}
	}
}
