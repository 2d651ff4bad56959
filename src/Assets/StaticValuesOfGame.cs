/*
 * Holds the shared, static state of a run: kills, coins, time, waves, objective, end heading,
 * time-scale overrides and the health readings of the player and ally. The one component instance
 * recomputes the active gun's stats and the player's max health from PlayerPrefs every frame. It
 * also finds the player and ally scripts by object name and tracks their health percentages, which
 * PlayerPrefsHandler.SetStarsPref later reads to rate a level. ResetValues must be called between
 * runs because static values outlive scenes.
 */
using UnityEngine;

public class StaticValuesOfGame : MonoBehaviour {

	public static float timeScaleVal = 1f , overrideTimeScaleVal = 1f;
	public static int totalKills , coinsCollected , waveNo = 0;
	public static float inGameTime = 0f ,playerMaxHealth = 500;
	public static int fireRate =2 , magSize = 500 ;
	public static float damagePerSec = 5f;
	public static int gun1Value = 1000 ;
	public static int gun2Value = 2500 ;
	public static int gun3Value = 4000 ;
	public static int gun4Value = 6000 ;
	public static bool isTimeScaleOverride = false;
	public static bool isGameOver = false;
	public static string objective = string.Empty;
	public static string winMenuHeading = "YOU LOSE!";
	public static int normalModeSceneNo;
	public static bool isBossDead = false;
	public static float playerHealth  , playerHealthPercentage;
	public static StickManController playerScript;
	public static float allyHealth , allyHealthPercentage;
	public static AllyController allyScript; 
	public static bool hasAdShown = false;
	public static int requireKills;
	public static float requireSurviveTime;
	public static bool hasAllyReached;
	void Awake () {
	}
	
    void Start()
    {
        if (GameObject.Find("Player") != null)
        {
            playerScript = GameObject.Find("Player").GetComponent<StickManController>();
            playerHealth = playerScript.health;
        }

        if (GameObject.Find("Ally(Clone)") != null)
        {
            allyScript = GameObject.Find("Ally(Clone)").GetComponent<AllyController>();
            // The ally's health is always read with 50 taken off, both here and in the percentage.
            allyHealth = allyScript.health - 50;
        }
    }
    void Update()
    {
        // The player gets 10 extra max health per player level, e.g. level 3 gives 530.
        playerMaxHealth = 500 + (PlayerPrefs.GetInt(PlayerPrefsHandler.playerLevelPref) * 10);
        switch (PlayerPrefs.GetInt(PlayerPrefsHandler.activeGunPref))
        {
            // Stats grow with the gun's saved level. For gun 1 at level 10, fire rate is (int)2.1
            // + 3 = 5, damage is 15 + 10 = 25 and the magazine is 550. An active gun number
            // outside 1 to 4 keeps the previous values.
            case 1:
                fireRate = (int)(PlayerPrefs.GetInt(PlayerPrefsHandler.gun1LvlPref) * 0.21f) + 3;
                damagePerSec = (int)(PlayerPrefs.GetInt(PlayerPrefsHandler.gun1LvlPref) * 1.5f) + 10;
                magSize = 500 + (PlayerPrefs.GetInt(PlayerPrefsHandler.gun1LvlPref) * 5);
                break;
            case 2:
                fireRate = (int)(PlayerPrefs.GetInt(PlayerPrefsHandler.gun2LvlPref) * 0.5f) + 3;
                damagePerSec = PlayerPrefs.GetInt(PlayerPrefsHandler.gun2LvlPref) * 2 + 10;
                magSize = 500 + (PlayerPrefs.GetInt(PlayerPrefsHandler.gun2LvlPref) * 7);
                break;
            case 3:
                fireRate = (int)(PlayerPrefs.GetInt(PlayerPrefsHandler.gun3LvlPref) * 0.7f) + 3;
                damagePerSec = (int)(PlayerPrefs.GetInt(PlayerPrefsHandler.gun3LvlPref) * 2.5f) + 10;
                magSize = 500 + (PlayerPrefs.GetInt(PlayerPrefsHandler.gun3LvlPref) * 9);
                break;
            case 4:
                fireRate = (int)(PlayerPrefs.GetInt(PlayerPrefsHandler.gun4LvlPref) * 0.8f) + 3;
                damagePerSec = (int)(PlayerPrefs.GetInt(PlayerPrefsHandler.gun4LvlPref) * 3f) + 10;
                magSize = 500 + (PlayerPrefs.GetInt(PlayerPrefsHandler.gun4LvlPref) * 10);
                break;
        }

        if (playerScript != null)
        {
            playerHealth = playerScript.health;
            // For example, 250 health out of 500 gives 50.
            playerHealthPercentage = ((playerScript.health * 100) / playerScript.maxHealth);
        }
        else
        {
            // If the player is not found at Start, the lookup is retried each frame until it
            // succeeds. The ally lookup below works the same way.
            if (GameObject.Find("Player") != null)
            {
                playerScript = GameObject.Find("Player").GetComponent<StickManController>();
            }
        }
        if (allyScript != null)
        {
            allyHealth = allyScript.health - 50;
            // The 50 offset applies to both health and max. Health 150 with max 250 gives 100 *
            // 100 / 200 = 50.
            allyHealthPercentage = ((allyScript.health - 50) * 100) / (allyScript.maxHealth - 50);
        }
        else
        {
            if (GameObject.Find("Ally(Clone)") != null)
            {
                allyScript = GameObject.Find("Ally(Clone)").GetComponent<AllyController>();
            }
        }
    }
    /// <summary>
    /// Compares names without regard to case and returns the first match, or -1 if no child has
    /// that name.
    /// </summary>
    public static int IndexOfChild(string childName, Transform  parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).name.ToLower() == childName.ToLower())
            {
                return i;
            }
        }
        return -1;
    }
	/// <summary>
	/// Clears only the per-run counters and flags. Health readings, cached scripts and gun stats
	/// are left as they are.
	/// </summary>
	public static void ResetValues()
	{
		totalKills = 0;
		inGameTime = 0;
		coinsCollected = 0;
		waveNo = 0;
		timeScaleVal = 1f;
		overrideTimeScaleVal = 1f;
		isTimeScaleOverride = false;
		isGameOver = false;
		hasAllyReached = false;
		isBossDead = false;
		objective = string.Empty;
		winMenuHeading = "YOU LOSE!";
		
	}
	/// <summary>
	/// The price scales with the next level, e.g. gun 1 at saved level 2 costs 1000 * 3 = 3000.
	/// Numbers outside 1 to 4 cost 0.
	/// </summary>
	public static int GetGunPrice(int gunNumber)
	{
		switch (gunNumber)
		{
			case 1 : 
				return gun1Value * (PlayerPrefs.GetInt(PlayerPrefsHandler.gun1LvlPref) + 1);
			case 2:
				return gun2Value * (PlayerPrefs.GetInt(PlayerPrefsHandler.gun2LvlPref) + 1);
			case 3:
				return gun3Value * (PlayerPrefs.GetInt(PlayerPrefsHandler.gun3LvlPref) + 1);
			case 4:
			 return gun4Value * (PlayerPrefs.GetInt(PlayerPrefsHandler.gun4LvlPref) + 1);
			 default:
			 return 0;

		}
	}
}
