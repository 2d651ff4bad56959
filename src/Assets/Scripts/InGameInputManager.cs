/*
 * Handles the in-game UI. Each frame it shows kill and coin counts from shared static state. Its
 * button handlers set the pause override that GameManager applies, switch between child panels,
 * reload scenes and reset the shared counters.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


public class InGameInputManager : MonoBehaviour
{
    public Text enemyKillsCounter;
    public Text coinsCollectedText;
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Fixed-width formats pad with zeros, so 7 kills show as "007" and 42 coins as "00042".
        enemyKillsCounter.text = StaticValuesOfGame.totalKills.ToString("000");
        coinsCollectedText.text = StaticValuesOfGame.coinsCollected.ToString("00000");
    }
	
    public void OnPauseButtonPressed()
    {
        StaticValuesOfGame.isTimeScaleOverride = true;
        StaticValuesOfGame.overrideTimeScaleVal = 0;
        // Setting the override to 0 freezes scaled time once GameManager.SetTimeScale next runs.
        ActivateChild("PausedMenu");
    }

    public void OnPlayButtonPressed()
    {
        StaticValuesOfGame.isTimeScaleOverride = false;
        StaticValuesOfGame.overrideTimeScaleVal = 1;
        ActivateChild("InGameUi");
    }

    public void OnMainMenuPressed()
    {
        StaticValuesOfGame.hasAdShown = false;
        StaticValuesOfGame.isTimeScaleOverride = false;
        StaticValuesOfGame.overrideTimeScaleVal = 1;
        // Scene loading completes after this frame, so the stat saving and resets below still run
        // before the main menu appears.
        SceneManager.LoadScene("MainMenu");
        PlayerPrefsHandler.SetSurvivalStat();
        StaticValuesOfGame.ResetValues();
        StaticValuesOfGame.waveNo = 1;
        StaticValuesOfGame.totalKills = 0;
        StaticValuesOfGame.coinsCollected = 0;
        StaticValuesOfGame.inGameTime = 0;
    }

    public void OnQuitPressed()
    {
        Application.Quit();
    }

    public void OnRestartPressed()
    {
        StaticValuesOfGame.hasAdShown = false;
        StaticValuesOfGame.isTimeScaleOverride = false;
        StaticValuesOfGame.overrideTimeScaleVal = 1;
        ActivateChild("InGameUi");
        StickManController.isShooting = false;
        PlayerPrefsHandler.SetSurvivalStat();
        StaticValuesOfGame.ResetValues();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Makes the named child the only active one and returns true. When IndexOfChild gives a
    /// negative index, nothing changes and false is returned.
    /// </summary>
    public bool ActivateChild(string childName)
    {
        int index = StaticValuesOfGame.IndexOfChild(childName, transform);

        if (index >= 0)
        {

            for (int i = 0; i < transform.childCount; i++)
            {
                if (i == index)
                {
                    transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            return true;
        }

        return false;
    }
}
