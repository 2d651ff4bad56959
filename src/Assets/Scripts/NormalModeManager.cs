/*
 * Runs a normal-mode level. Start reads the saved level number, sets the shared goal and objective
 * text, and places an ally for escort levels. Each frame, Update runs the matching mode (kill
 * count, survival time, escort or boss), paces enemy spawns through the EnemiesManager flag and
 * advances the timer. Every success path shows an ad, saves the level unlock and stars, freezes
 * time through the shared override, shows GameOverMenu and disables the component, so the ending
 * runs once.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class NormalModeManager : MonoBehaviour
{
    public Text timer;
    float seconds = 0;
    float minutes = 0;
    /// <summary>
    /// Scaled seconds since the level started. It stops during pause because Time.deltaTime is 0 at
    /// time scale 0, and stops at game over because the component is disabled.
    /// </summary>
    float timeForTimer = 0f;

    EnemiesManager enemyManager;
    InGameInputManager inputManager;

    public StickManController playerController;
    public GameObject ally;
    AllyController allyScript;
    float timeWhenEnemySpawned;
    /// <summary>
    /// Counts spawn requests; SpawnEnemies stops requesting once this exceeds the cap it is given.
    /// </summary>
    int enemiesSpawnedThisWave;
    float timeSpanBWEnemiesSpawning = 6;
    /// <summary>
    /// Keeps the boss request from being repeated every frame.
    /// </summary>
    bool hasBossSpawned;
    // Use this for initialization
    void Start ()
    {
        // Shared state is reset first so values from a previous level do not carry into the setup
        // below.
        StaticValuesOfGame.ResetValues();
        allyScript = ally.GetComponent<AllyController>();
        StaticValuesOfGame.inGameTime = 0;
        StaticValuesOfGame.timeScaleVal = 1;
        StaticValuesOfGame.overrideTimeScaleVal = 1;
        enemyManager = GameObject.Find("Enemies").GetComponent<EnemiesManager>();
        inputManager = GameObject.Find("Canvas").GetComponent<InGameInputManager>();

        // The sci-fi scene is index 0 and any other scene is 1; this index later offsets the
        // unlock key by 10 per scene.
        if (SceneManager.GetActiveScene().name == "NormalMode scifi")
        {
            StaticValuesOfGame.normalModeSceneNo = 0;
        }
        else
        {
            StaticValuesOfGame.normalModeSceneNo = 1;
        }

        //objective text assigned
        //game play (missions) assigned

        if (PlayerPrefs.GetInt("levelno") == 1)
        {
            StaticValuesOfGame.requireKills = 15;
            StaticValuesOfGame.objective = "Kill " + StaticValuesOfGame.requireKills + " Enemies without dying.";
        }
        else if (PlayerPrefs.GetInt("levelno") == 2)
        {
            StaticValuesOfGame.requireKills = 20;
            StaticValuesOfGame.objective = "Kill " + StaticValuesOfGame.requireKills + " Enemies without dying.";
        }
        else if (PlayerPrefs.GetInt("levelno") == 3)
        {
            StaticValuesOfGame.requireKills = 30;
            StaticValuesOfGame.objective = "Kill " + StaticValuesOfGame.requireKills + " Enemies without dying.";
        }
        else if (PlayerPrefs.GetInt("levelno") == 4)
        {
            StaticValuesOfGame.requireSurviveTime = 45;
            // Non-kill levels set kills to 1000, which here only serves as the cap passed to
            // SpawnEnemies.
            StaticValuesOfGame.requireKills = 1000;
            StaticValuesOfGame.objective = "You have to be alive for " + (StaticValuesOfGame.requireSurviveTime/60) + "Minutes.";
        }
        else if (PlayerPrefs.GetInt("levelno") == 5)
        {
            StaticValuesOfGame.requireSurviveTime = 90;
            StaticValuesOfGame.requireKills = 1000;
            StaticValuesOfGame.objective = "You have to be alive for " + (StaticValuesOfGame.requireSurviveTime / 60) + "Minutes.";
        }
        else if (PlayerPrefs.GetInt("levelno") == 6)
        {
            StaticValuesOfGame.requireSurviveTime = 135;
            StaticValuesOfGame.requireKills = 1000;
            StaticValuesOfGame.objective = "You have to be alive for " + (StaticValuesOfGame.requireSurviveTime / 60) + "Minutes.";
        }

        else if (PlayerPrefs.GetInt("levelno") == 7)
        {
            StaticValuesOfGame.requireKills = 1000;
            StaticValuesOfGame.objective = "You have to make sure your Ally reaches his destination.";
            print(StaticValuesOfGame.normalModeSceneNo + "scene");
            // In the sci-fi scene, level 7 spawns the ally at the prefab's own position; the other
            // scene and the other escort levels use fixed coordinates.
            if(StaticValuesOfGame.normalModeSceneNo == 0)
                Instantiate(ally);
            else
                Instantiate(ally, new Vector3(-33.339f,-16.098f,42.93f), ally.transform.rotation);
        }
        else if (PlayerPrefs.GetInt("levelno") == 8)
        {
            StaticValuesOfGame.requireKills = 1000;
            StaticValuesOfGame.objective = "You have to make sure your Ally reaches his destination.";
            if (StaticValuesOfGame.normalModeSceneNo == 0)
                Instantiate(ally, new Vector3(-98, ally.transform.position.y, 91), ally.transform.rotation);
            else
                Instantiate(ally, new Vector3(-22.6f, -16.098f,19.6f), ally.transform.rotation);
        }

        else if (PlayerPrefs.GetInt("levelno") == 9)
        {
            StaticValuesOfGame.requireKills = 1000;
            StaticValuesOfGame.objective = "You have to make sure your Ally reaches his destination.";
            if (StaticValuesOfGame.normalModeSceneNo == 0)
                Instantiate(ally, new Vector3(-62, ally.transform.position.y, 90), ally.transform.rotation);
            else
                Instantiate(ally, new Vector3(-33.5f, -16.098f, 4.6f), ally.transform.rotation);
        }
        else if (PlayerPrefs.GetInt("levelno") == 10)
        {
            StaticValuesOfGame.requireKills = 1000;
            StaticValuesOfGame.objective = "Kill the enemy boss and become a hero.";
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Levels up to 3 are kill counts, 4–6 are survival, 7–9 are escort and 10 is the boss; any
        // other value only runs the timer.
        if (PlayerPrefs.GetInt("levelno") <= 3)
        {
            DeathMatch();
        }
        else if (PlayerPrefs.GetInt("levelno") > 3 && PlayerPrefs.GetInt("levelno") <= 6 )
        {
            SurvivalMode();
        }
        else if (PlayerPrefs.GetInt("levelno") > 6 && PlayerPrefs.GetInt("levelno") <= 9)
        {
            RescueMode();
        }
        else if (PlayerPrefs.GetInt("levelno") == 10)
        {
            BossMode();
        }

        Timer();
	}

    private void Timer()
    {
        timeForTimer += Time.deltaTime;
        // For example, 75.4 seconds shows "01:15": floor(75.4/60) is 1, and 75.4 % 60 is 15.4,
        // which the "00" format rounds to 15.
        timer.text = string.Format("{0}:{1}", Mathf.Floor(timeForTimer / 60).ToString("00"), (timeForTimer % 60).ToString("00"));
        // Publishing the time lets the pause menu and SurvivalMode read it.
        StaticValuesOfGame.inGameTime = timeForTimer;
    }

    private void DeathMatch()
    {
        // Kills come from shared state, so whatever code counts deaths drives this end condition.
        if (StaticValuesOfGame.totalKills < StaticValuesOfGame.requireKills)
        {
            SpawnEnemies(StaticValuesOfGame.requireKills);
        }
        else
        {
            AdManager.instance.ShowAd();
            // The unlock index is the level number plus 10 per scene, so level 3 in the non-sci-fi
            // scene stores under index 13.
            PlayerPrefs.SetInt((PlayerPrefsHandler.levelsUnlockPref + (PlayerPrefs.GetInt("levelno") + 10 * StaticValuesOfGame.normalModeSceneNo)), 1);
            StaticValuesOfGame.objective = "You have Killed " + StaticValuesOfGame.requireKills + " Enemies.";
            PlayerPrefsHandler.SetStarsPref();
            StaticValuesOfGame.winMenuHeading = "YOU WON!";
            inputManager.ActivateChild("GameOverMenu");
            // Disabling stops Update, so this win block and the timer run only once.
            enabled = false;
            StaticValuesOfGame.isTimeScaleOverride = true;
            StaticValuesOfGame.overrideTimeScaleVal = 0;
        }
    }

    private void SurvivalMode()
    {
        // Timer writes inGameTime after this check runs, so the comparison uses the previous
        // frame's time.
        if (StaticValuesOfGame.inGameTime < StaticValuesOfGame.requireSurviveTime)
        {
            SpawnEnemies(StaticValuesOfGame.requireKills);
        }
        else
        {
            AdManager.instance.ShowAd();
            PlayerPrefs.SetInt((PlayerPrefsHandler.levelsUnlockPref + (PlayerPrefs.GetInt("levelno") + 10 * StaticValuesOfGame.normalModeSceneNo)), 1);
            StaticValuesOfGame.isTimeScaleOverride = true;
            StaticValuesOfGame.overrideTimeScaleVal = 0;
            PlayerPrefsHandler.SetStarsPref();
            StaticValuesOfGame.objective = "You have survived " + (StaticValuesOfGame.requireSurviveTime / 60) + "Minutes.";
            StaticValuesOfGame.winMenuHeading = "YOU WON!";
            inputManager.ActivateChild("GameOverMenu");
            enabled = false;
        }
    }

    private void RescueMode()
    {
        print(StaticValuesOfGame.allyHealth);
        // This class never sets hasAllyReached or allyHealth; it only reads them each frame.
        if (!StaticValuesOfGame.hasAllyReached)
        {
            SpawnEnemies(StaticValuesOfGame.requireKills);
        }
        else
        {
            // Reaching the destination ends the level either way. The ally's health decides win or
            // loss, and only the win stores the unlock key.
            if(StaticValuesOfGame.allyHealth > 0)
            {
                AdManager.instance.ShowAd();
                PlayerPrefs.SetInt((PlayerPrefsHandler.levelsUnlockPref + (PlayerPrefs.GetInt("levelno") + 10 * StaticValuesOfGame.normalModeSceneNo)), 1);
                StaticValuesOfGame.isTimeScaleOverride = true;
                StaticValuesOfGame.overrideTimeScaleVal = 0;
                PlayerPrefsHandler.SetStarsPref();
                StaticValuesOfGame.objective = " WELLDONE! You have done a great job.";
                StaticValuesOfGame.winMenuHeading = "YOU WON!";
                inputManager.ActivateChild("GameOverMenu");
                enabled = false;
            }
            else
            {
                AdManager.instance.ShowAd();
                StaticValuesOfGame.isTimeScaleOverride = true;
                StaticValuesOfGame.overrideTimeScaleVal = 0;
                PlayerPrefsHandler.SetStarsPref();
                StaticValuesOfGame.objective = " You failed to protect your ally!";
                StaticValuesOfGame.winMenuHeading = "You Lose!";
                inputManager.ActivateChild("GameOverMenu");
                enabled = false;
            }
        }
    }

    private void BossMode()
    {
        // Ordinary spawning continues alongside the boss, whose request flag is raised only on the
        // first frame.
        SpawnEnemies(StaticValuesOfGame.requireKills);
        if(!hasBossSpawned)
        {
            enemyManager.spawnBossEnemy = true;
            hasBossSpawned = true;
        }
        if(StaticValuesOfGame.isBossDead)
        {
            AdManager.instance.ShowAd();
            PlayerPrefs.SetInt((PlayerPrefsHandler.levelsUnlockPref + (PlayerPrefs.GetInt("levelno") + 10 * StaticValuesOfGame.normalModeSceneNo)), 1);
            StaticValuesOfGame.isTimeScaleOverride = true;
            StaticValuesOfGame.overrideTimeScaleVal = 0;
            PlayerPrefsHandler.SetStarsPref();
            StaticValuesOfGame.objective = " WELLDONE! You defeated the grand boss. You are a Legend.";
            StaticValuesOfGame.winMenuHeading = "YOU WON!";
            inputManager.ActivateChild("GameOverMenu");
            enabled = false;
        }

    }

    private void SpawnEnemies(int totalEnemies)
    {
        // Allows at most one spawn request per 6 scaled seconds, the first once Time.time reaches
        // 6. Requests continue while the count is at or below the cap, so a cap of 15 allows 16.
        if (Time.time >= timeWhenEnemySpawned + timeSpanBWEnemiesSpawning  && enemiesSpawnedThisWave <= totalEnemies)
        {
            enemyManager.spawnEnemy = true;
            timeWhenEnemySpawned = Time.time;
            enemiesSpawnedThisWave++;
        }
    }


}
