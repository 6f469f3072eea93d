using UnityEngine;

public class GameKing : MonoBehaviour {
public int tracksUnlocked;
public int gameScore;
public int currlevel;
public int level;
public int scoreHolder;
static int tracksUnlockedStat;
static int gameScoreStat;
static int currlevelStat;
static int levelStat;
static int scoreHolderStat;

	/// <summary>
	/// Reads the kept progress; track 1 is open while nothing is kept. Awake, since introScreener
	/// reads it in its Start.
	/// </summary>
	void Awake () {
	tracksUnlocked=PlayerPrefs.GetInt("tracksUnlocked",1);
	gameScore=PlayerPrefs.GetInt("gameScore",0);
	}
	
	/// <summary>
	/// Static copies outlive the scene load that follows; SetVariablesRevert brings them back.
	/// </summary>
	public void SetVariablesStat () {
	tracksUnlockedStat=tracksUnlocked;
	gameScoreStat=gameScore;
	currlevelStat=currlevel;
	levelStat=level;
	scoreHolderStat=scoreHolder;
	}
	
	public void SetVariablesRevert () {
	tracksUnlocked=tracksUnlockedStat;
	gameScore=gameScoreStat;
	currlevel=currlevelStat;
	level=levelStat;
	scoreHolder=scoreHolderStat;
	}
	
	/// <summary>
	/// Adds the run's score and keeps the score and the unlocked tracks between runs of the game.
	/// </summary>
	public void saveValues () {
	gameScore+=scoreHolder;
	PlayerPrefs.SetInt("gameScore",gameScore);
	PlayerPrefs.SetInt("tracksUnlocked",tracksUnlocked);
	PlayerPrefs.Save();
	}
}
