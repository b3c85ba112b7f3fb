/*
 * Static game state shared by the menus and the game: eight tournament results, the survival
 * score, the tutorial flag, the two chosen planets and the sound toggles. Start keeps the object
 * across scenes. It either loads PlayerPrefs or, on a first run with no "Level1" key, sets level
 * 1's entry to 1 and saves. Only the tournament entries, SurvivalScore and Tutorial are persisted;
 * the planets, Music and SFX exist only in memory.
 */
using UnityEngine;

[System.Serializable]
public class Progress : MonoBehaviour {
	
	[System.NonSerialized]
	public static int[] Tournament = new int[8];
	[System.NonSerialized]
	public static int SurvivalScore;
	[System.NonSerialized]
	public static int P1Planet = 3;
	[System.NonSerialized]
	public static int P2Planet = 4;
	[System.NonSerialized]
	public static int Tutorial = 0;
	[System.NonSerialized]
	public static bool Music = true;
	[System.NonSerialized]
	public static bool SFX = true;
	
	public virtual void Start() {
		DontDestroyOnLoad(this);
		if(PlayerPrefs.HasKey("Level1")) Load();
		else {
			Tournament[0] = 1;
			Save();
		}
	}
	
	/// <summary>
	/// GetInt returns 0 for a missing key, so levels never saved load as locked.
	/// </summary>
	public static void Load() {
		Tournament[0] = PlayerPrefs.GetInt("Level1");
		Tournament[1] = PlayerPrefs.GetInt("Level2");
		Tournament[2] = PlayerPrefs.GetInt("Level3");
		Tournament[3] = PlayerPrefs.GetInt("Level4");
		Tournament[4] = PlayerPrefs.GetInt("Level5");
		Tournament[5] = PlayerPrefs.GetInt("Level6");
		Tournament[6] = PlayerPrefs.GetInt("Level7");
		Tournament[7] = PlayerPrefs.GetInt("Level8");
		SurvivalScore = PlayerPrefs.GetInt("SurvivalScore");
		Tutorial = PlayerPrefs.GetInt("Tutorial");
	}
	
	public static void Save() {
		PlayerPrefs.SetInt("Level1", Tournament[0]);
		PlayerPrefs.SetInt("Level2", Tournament[1]);
		PlayerPrefs.SetInt("Level3", Tournament[2]);
		PlayerPrefs.SetInt("Level4", Tournament[3]);
		PlayerPrefs.SetInt("Level5", Tournament[4]);
		PlayerPrefs.SetInt("Level6", Tournament[5]);
		PlayerPrefs.SetInt("Level7", Tournament[6]);
		PlayerPrefs.SetInt("Level8", Tournament[7]);
		PlayerPrefs.SetInt("SurvivalScore", SurvivalScore);
		PlayerPrefs.SetInt("Tutorial", Tutorial);
	}
}
