/*
 * Keeps the game's saved progress in PlayerPrefs: coins, per-gun levels, accessory unlocks, best
 * survival stats, level unlocks and star ratings. Its Start seeds defaults only for keys that are
 * missing. Its Update keeps the audio volume in step with the "music" setting. The static helpers
 * are called from game code at the end of a run and from shop and menu scripts, and they read the
 * run totals held in StaticValuesOfGame.
 */
using UnityEngine;

public class PlayerPrefsHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey(coinsPref))
		{
			// SetCoinsPref adds to the stored total, so on a missing key it stores 0 + 1000.
			SetCoinsPref(1000);
		
		}
		if (!PlayerPrefs.HasKey("music"))
		{
			
			PlayerPrefs.SetInt("music", 1);
		}
		if (!PlayerPrefs.HasKey(playerLevelPref))
		{
			SetPlayerPref<int>(1 , playerLevelPref);
		}
		if (!PlayerPrefs.HasKey(gun1LvlPref))
		{
			SetPlayerPref<int>(1,gun1LvlPref);
		}
		if (!PlayerPrefs.HasKey(gun2LvlPref))
		{
			SetPlayerPref<int>(0,gun2LvlPref);
		}
		if (!PlayerPrefs.HasKey(gun3LvlPref))
		{
			SetPlayerPref<int>(0,gun3LvlPref);
		}
		if (!PlayerPrefs.HasKey(gun4LvlPref))
		{
			SetPlayerPref<int>(0,gun4LvlPref);
		}
		if (!PlayerPrefs.HasKey(activeGunPref))
		{
			SetPlayerPref<int> (1 , activeGunPref);
		}
		if (!PlayerPrefs.HasKey(activePlayerPropPref))
		{
			SetPlayerPref<int> (0 ,activePlayerPropPref);
		}
		// Level 0 is unlocked whenever its key reads 0, which also happens when the key is
		// missing.
		if (PlayerPrefs.GetInt(levelsUnlockPref + 0) == 0)
		{
			PlayerPrefs.SetInt(levelsUnlockPref + 0 , 1);
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so a change to "music" takes effect at once: 1 gives full volume and 0
		// mutes.
		AudioListener.volume = PlayerPrefs.GetInt("music");

	}
	public static string coinsPref = "coins";
	public static string kills1Pref = "kills1";
	public static string kills2Pref = "kills2";
	public static string waves1Pref = "waves1";
	public static string waves2Pref = "waves2";
	public static string time1Pref = "time1";
	public static string time2Pref = "time2";
	public static string adsPref = "isads";
	public static string gun1LvlPref = "gun1";
	public static string gun2LvlPref = "gun2";
	public static string gun3LvlPref = "gun3";
	public static string gun4LvlPref = "gun4";
	public static string activeGunPref = "activegun";
	public static string activePlayerPropPref ="activeplayerprop";
	public static string playerLevelPref = "playerlevel";
	/// <summary>
	/// Static field initializers run in textual order, so the four gun keys above are already set
	/// when this array is built.
	/// </summary>
	public static string[] gunsPrefs = {gun1LvlPref ,gun2LvlPref,gun3LvlPref,gun4LvlPref};
	public static string hatPref = "hatunlock" , bootPref = "bootunlock" , glassesPref = "glasessunlock" ,hatEquipPref = "hatunEquip" , bootEquipPref = "bootEquip" , glassesEquipPref = "glasessEquip";
	public static string levelsUnlockPref = "levelunlock";
	/// <summary>
	/// Picks the PlayerPrefs setter from the value's runtime type. Values of any type other than
	/// int, float or string are not stored.
	/// </summary>
	public static void SetPlayerPref<T>(T value , string prefId)
	{
		if (value.GetType() == typeof(int))
		   {
			 PlayerPrefs.SetInt(prefId , System.Convert.ToInt32(value));
		}else if (value.GetType() == typeof(float))
		{
			PlayerPrefs.SetFloat(prefId ,(float)System.Convert.ToDecimal(value));
		}else if(value.GetType() == typeof(string))
		{
			PlayerPrefs.SetString(prefId ,System.Convert.ToString(value));
		}
		
	}
	/// <summary>
	/// Adds coinsAmount to the stored coins rather than replacing them. A negative amount
	/// subtracts.
	/// </summary>
	public static void SetCoinsPref(int coinsAmount)
	{
		SetPlayerPref<int>(PlayerPrefs.GetInt(coinsPref) + coinsAmount  , coinsPref);	
	}
	/// <summary>
	/// Every scene banks the run's coins. Only the two survival scenes also keep best time, waves
	/// and kills, and each of these is written only when the run beats the stored value. The desert
	/// scene uses the "2" keys and the sci-fi scene uses the "1" keys.
	/// </summary>
	public static void SetSurvivalStat()
	{
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Desert Survival" )
		{
			SetCoinsPref(StaticValuesOfGame.coinsCollected); //setting the all coins collected 
			if (PlayerPrefs.GetFloat(time2Pref) < StaticValuesOfGame.inGameTime)
			{
				SetPlayerPref<float>(StaticValuesOfGame.inGameTime , time2Pref);
			}
			if (PlayerPrefs.GetInt(waves2Pref) < StaticValuesOfGame.waveNo)
			{
				SetPlayerPref<int>(StaticValuesOfGame.waveNo , waves2Pref);
			}
			if (PlayerPrefs.GetInt(kills2Pref) < StaticValuesOfGame.totalKills)
			{
				SetPlayerPref<int>(StaticValuesOfGame.totalKills , kills2Pref);
			}
		}else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Scifi Survival" )
		{
			SetCoinsPref(StaticValuesOfGame.coinsCollected);
		if (PlayerPrefs.GetFloat(time1Pref) < StaticValuesOfGame.inGameTime)
			{
				SetPlayerPref<float>(StaticValuesOfGame.inGameTime , time1Pref);
			}
			if (PlayerPrefs.GetInt(waves1Pref) < StaticValuesOfGame.waveNo)
			{
				SetPlayerPref<int>(StaticValuesOfGame.waveNo , waves1Pref);
			}
			if (PlayerPrefs.GetInt(kills1Pref) < StaticValuesOfGame.totalKills)
			{
				SetPlayerPref<int>(StaticValuesOfGame.totalKills , kills1Pref);
			}
		}else{
			SetCoinsPref(StaticValuesOfGame.coinsCollected);

		}
	}
	/// <summary>
	/// Rates the level stored under "levelno" (1 to 10) when that level ends. Scene number 0 writes
	/// keys levelstars1 to levelstars10, and any other scene number writes levelstars11 to
	/// levelstars20. If "levelno" is outside 1 to 10, nothing is written.
	/// </summary>
	public static void SetStarsPref()
	{
		if (StaticValuesOfGame.normalModeSceneNo == 0)
		{
			for (int i = 1; i <= 10; i++)
			{
				if (PlayerPrefs.GetInt("levelno") == i)
				{
					// Levels 1 to 6 are judged by the player's health and levels 7 to 9 by the
					// ally's. A result above 50% gives 3 stars and anything else gives 2. A stored
					// 3 is never rewritten, so the rating never drops below a previous best of 3.
					// Level 10 always gets 3.
					if (i <= 6)
					{
						if (PlayerPrefs.GetInt("levelstars" + i.ToString()) < 3)
						{
							if (StaticValuesOfGame.playerHealthPercentage > 50f)
							{
								print("called");
								// three stars
								SetPlayerPref<int>(3 , "levelstars" + i.ToString());
							}else{
								SetPlayerPref<int>(2 , "levelstars" + i.ToString());
							}
						}
					}else if (i > 6 && i <= 9)
					{
						if (PlayerPrefs.GetInt("levelstars" + i.ToString()) < 3)
						{
							if (StaticValuesOfGame.allyHealthPercentage > 50f)
							{
								SetPlayerPref<int>(3 , "levelstars" + i.ToString());
							}else{
								SetPlayerPref<int>(2 , "levelstars" + i.ToString());
							}
						}
					}else if (i == 10)
					{
						SetPlayerPref<int>(3 , "levelstars" + i.ToString());
					}
				}
			}
		}else{
			for (int i = 1; i <= 10; i++)
			{
				if (PlayerPrefs.GetInt("levelno") == i)
				{
					if (i <= 6)
					{
						if (PlayerPrefs.GetInt("levelstars" + (10 + i).ToString()) < 3)
						{
							if (StaticValuesOfGame.playerHealthPercentage > 50f)
							{
								SetPlayerPref<int>(3 , "levelstars" +(10 + i).ToString());
							}else{
								SetPlayerPref<int>(2 , "levelstars" + (10 + i).ToString());
							}
						}
					}else if (i > 6 && i <= 9)
					{
						if (PlayerPrefs.GetInt("levelstars" + (10 + i).ToString()) < 3)
						{
							if (StaticValuesOfGame.allyHealthPercentage > 50f)
							{
								SetPlayerPref<int>(3 , "levelstars" + (10 + i).ToString());
							}else{
								SetPlayerPref<int>(2 , "levelstars" + (10 + i).ToString());
							}
						}
					}else if (i == 10)
					{
						SetPlayerPref<int>(3 , "levelstars" + (10 + i).ToString());
					}
				}
			}
		
		}
	}
	/// <summary>
	/// Returns 0 for levels above 20 and for levels with no stored rating.
	/// </summary>
	public static int GetStars(int levelNo)
	{
		if (levelNo <= 20)
		{
			return PlayerPrefs.GetInt("levelstars" + levelNo);
		}else{
			return 0;
		}
	}
	/// <summary>
	/// Maps a gun key to its number, with 0 for an unknown key. GetGunPrefFromNumber is its inverse
	/// and returns an empty string for numbers outside 1 to 4.
	/// </summary>
	public static int GetGunNumberFromPref(string gunPref)
	{
		if (gunPref == gun1LvlPref)
		{
			return 1 ;
		}else if (gunPref ==  gun2LvlPref)
		{
			return 2;
		}else if (gunPref == gun3LvlPref)
		{
			return 3;
		}else if (gunPref == gun4LvlPref)
		{
			return 4;
		}else{
			return 0;
		}
	}
	public static string GetGunPrefFromNumber(int gunNumber)
	{
		if (gunNumber == 1)
		{
			return gun1LvlPref;
		}else if (gunNumber ==  2)
		{
			return gun2LvlPref ;
		}else if (gunNumber == 3)
		{
			return gun3LvlPref;
		}else if (gunNumber == 4)
		{
			return gun4LvlPref;
		}else{
			return string.Empty;
		}
	}
	/// <summary>
	/// A level counts as unlocked only when its key "levelunlock" plus the number holds exactly 1.
	/// </summary>
	public static bool IsLevelUnlocked(int levelNumber)
	{
		if (PlayerPrefs.GetInt(levelsUnlockPref + levelNumber) == 1)
		{
			return true; 
		}else{
			return false;
		}
	}
}
