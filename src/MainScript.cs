/*
 * Loads saved progress into static fields when the scene's holder object wakes, so any script can
 * read or change it without a reference: coins, mission rewards, counters, and 0/1 unlock strings
 * for suits, vehicles and two level lists. Each frame, Update compares coins, earned coins and the
 * four mission values with the last value it wrote and stores only those that changed. The unlock
 * arrays and per-level goals are stored only through the static write methods, and each such write
 * is followed at once by a Save. Awake also keeps this instance, which playing the final-mission
 * sound goes through.
 */
using UnityEngine;
using SecPlayerPrefs;

/// <summary>
/// The game's shared state on "mainObject". Awake loads the stored values into the statics, which
/// the other scripts read in their Start.
/// </summary>
public class MainScript : MonoBehaviour {

	/// <summary>
	/// Awake sets this to 3 on every scene load, whatever value it held before.
	/// </summary>
	public static int gamestate;
	public static int language;
	public static int actualSuit;
	public static int actualVehicle;
	public static int globalCoins;
	public static int coinsEarned;
	public static int mission1, mission2, mission3, mission4;
	public static int globalBombsAmount;
	public static int globalCoinsInsg;
	public static int global4StarsinOne;
	public static int globalAmoutHighscore;
	public static int globalAccidents;
	public static int globalAmountTracks;
	public static int globalRot360;
	public static string globalTimeDriven;
	public static int[] Suits = new int[6];
	public static int[] Vehicles = new int[5];
	public static int[] gVersus = new int[10];
	public static int[] gFun = new int[10];
	public static int[] goals = new int[4];
	public static int coinsInLevel;
	public static float maxRoadVal;
	/// <summary>
	/// Only this initializer sets it here; Awake does not load it from storage.
	/// </summary>
	public static int bagsize = 3;
	public static int motorSetting, tireSetting, chassySetting, suspensionSetting;

	// Set in the scene: the level's finish and the sound of a won race.
	public Transform finish;
	public AudioSource finalMission;
	/// <summary>
	/// Holds the last MainScript to run Awake. playSoundFinalMission goes through it, so that call
	/// throws a NullReferenceException before any Awake, or when finalMission was left unset.
	/// </summary>
	static MainScript main;
	/// <summary>
	/// The values last written to storage, one for each watched static. Update compares against
	/// them so that unchanged values are not rewritten every frame.
	/// </summary>
	int storedCoins, storedEarned, stored1, stored2, stored3, stored4;

	void Awake () {
		main = this;
		gamestate = 3;
		language = PlayerPrefs.GetInt ("language", 0);
		actualSuit = SecurePlayerPrefs.GetInt ("actualSuit", 0);
		actualVehicle = SecurePlayerPrefs.GetInt ("actualVehicle", 0);
		// The static and its stored copy both start from storage, so the first Update writes
		// nothing unless the static changed after Awake.
		globalCoins = storedCoins = SecurePlayerPrefs.GetInt ("coins", 0);
		coinsEarned = storedEarned = SecurePlayerPrefs.GetInt ("coinsEarned", 0);
		mission1 = stored1 = SecurePlayerPrefs.GetInt ("mission1", 0);
		mission2 = stored2 = SecurePlayerPrefs.GetInt ("mission2", 0);
		mission3 = stored3 = SecurePlayerPrefs.GetInt ("mission3", 0);
		mission4 = stored4 = SecurePlayerPrefs.GetInt ("mission4", 0);
		// The bomb count is kept under the key "whichItem", not under a key of its own name.
		globalBombsAmount = SecurePlayerPrefs.GetInt ("whichItem", 0);
		globalCoinsInsg = SecurePlayerPrefs.GetInt ("globalCoinsInsg", 0);
		global4StarsinOne = SecurePlayerPrefs.GetInt ("global4StarsinOne", 0);
		globalAmoutHighscore = SecurePlayerPrefs.GetInt ("globalAmoutHighscore", 0);
		globalAccidents = SecurePlayerPrefs.GetInt ("globalAccidents", 0);
		globalAmountTracks = SecurePlayerPrefs.GetInt ("globalAmountTracks", 0);
		globalRot360 = SecurePlayerPrefs.GetInt ("globalRot360", 0);
		globalTimeDriven = SecurePlayerPrefs.GetString ("globalTimeDriven", "00 : 00 : 00 : 000");
		// Arrays are stored as strings of 0 and 1; the first suit, vehicle and levels are open.
		Suits = read ("Suits", Suits.Length, "1");
		Vehicles = read ("Vehicles", Vehicles.Length, "1");
		gVersus = read ("gVersus", gVersus.Length, "1");
		gFun = read ("gFun", gFun.Length, "1");
		// Loads the goals of the level stored as selected, or level 0 when none is stored; with no
		// goals string stored, all four goals are 0.
		goals = readLGoalsReturn (SecurePlayerPrefs.GetInt ("levelSel", 0));
		// Counts only coin-tagged objects that are active at this moment; coins spawned or
		// activated later are not included.
		coinsInLevel = GameObject.FindGameObjectsWithTag ("coin").Length;
		maxRoadVal = finish != null ? finish.position.x : 0f;
	}

	void Update () {
		// Read with plain PlayerPrefs rather than the secure store, and read again every frame, so
		// a change made elsewhere shows up on the next frame.
		language = PlayerPrefs.GetInt ("language", 0);
		// Coins, earned coins and mission rewards are stored whenever they change, so spending
		// outlives the scene and rewards that a screen has counted out are stored as paid.
		storedCoins = store ("coins", globalCoins, storedCoins);
		storedEarned = store ("coinsEarned", coinsEarned, storedEarned);
		stored1 = store ("mission1", mission1, stored1);
		stored2 = store ("mission2", mission2, stored2);
		stored3 = store ("mission3", mission3, stored3);
		stored4 = store ("mission4", mission4, stored4);
	}

	/// <summary>
	/// Writes only when the value differs from the stored copy, then returns the value as the new
	/// copy. For example, with coins at 500 and 500 stored, nothing is written; after spending 100,
	/// 400 is written once. No Save is called here.
	/// </summary>
	static int store (string key, int value, int stored) {
		if (value != stored) {
			SecurePlayerPrefs.SetInt (key, value);
		}
		return value;
	}

	/// <summary>
	/// A '1' gives 1 and any other character gives 0; positions past the stored string stay 0, and
	/// a longer string is cut to the length. For example, the default "1" with length 6 gives
	/// {1,0,0,0,0,0}, and a stored "101" gives {1,0,1,0,0,0}.
	/// </summary>
	static int[] read (string key, int length, string unset) {
		int[] values = new int[length];
		string stored = SecurePlayerPrefs.GetString (key, unset);
		for (int i = 0; i < length && i < stored.Length; i++) {
			values [i] = stored [i] == '1' ? 1 : 0;
		}
		return values;
	}

	static void write (string key, int[] values) {
		// Joins the entries without separators, so read gives back the same array only while every
		// entry is 0 or 1.
		SecurePlayerPrefs.SetString (key, string.Join ("", values));
		SecurePlayerPrefs.Save ();
	}

	public void setGamestate (int gs) {
		gamestate = gs;
	}

	public static void setGamestateViaCode (int gs) {
		gamestate = gs;
	}

	/// <summary>
	/// An index outside 0 to 5 throws IndexOutOfRangeException before anything is stored.
	/// </summary>
	public static void writeSuits (int suit) {
		Suits [suit] = 1;
		write ("Suits", Suits);
	}

	public static void writeVehicles (int vehicle) {
		Vehicles [vehicle] = 1;
		write ("Vehicles", Vehicles);
	}

	// kind 0 is gVersus, kind 1 gFun; a level past the end is left alone.
	public static void writeLevels (int level, int kind) {
		// Any kind other than 0 selects gFun.
		int[] levels = kind == 0 ? gVersus : gFun;
		if (level < levels.Length) {
			levels [level] = 1;
			write (kind == 0 ? "gVersus" : "gFun", levels);
		}
	}

	/// <summary>
	/// Each level's four goals live under their own key, "goals" followed by the level number.
	/// </summary>
	public static int[] readLGoalsReturn (int level) {
		return read ("goals" + level, 4, "");
	}

	public static void readLevelGoals (int level) {
		goals = readLGoalsReturn (level);
	}

	/// <summary>
	/// Stores the current goals under this level's key, whichever level they were read for.
	/// </summary>
	public static void writeLevelGoals (int level) {
		write ("goals" + level, goals);
	}

	public static void playSoundFinalMission () {
		main.finalMission.Play ();
	}
}
