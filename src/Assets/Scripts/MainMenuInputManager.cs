/*
 * Runs the main menu. Escape quits, and button handlers switch the active child panel, toggle the
 * saved music setting and load game scenes. A level-select strip slides each frame toward
 * whichever of two x positions the arrow buttons last chose. The chosen level number reaches the
 * game scene through the "levelno" player preference.
 */
using System.Globalization;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenuInputManager : MonoBehaviour
{

    //ON DESKTOP escape quits game

    public Transform levelButtonsTrans;

    /// <summary>
    /// Target local position for the level strip. Start seeds it with the strip's placed position,
    /// so nothing moves until an arrow is pressed.
    /// </summary>
    Vector3 levelButtonsPos;

    // Use this for initialization
    void Start ()
    {
        levelButtonsPos = levelButtonsTrans.localPosition;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        // Moves 8% of the remaining gap each frame, so the slide eases out and depends on frame
        // rate. For example, going from x 0 toward -796, the first frame reaches about -63.7.
        levelButtonsTrans.localPosition = Vector3.Lerp(levelButtonsTrans.localPosition, levelButtonsPos, 0.08f);
	}

    public void OnNormalButtonPressed()
    {
        ActivateChild("LevelSelect");
    }

    public void OnStoreButtonPressed()
    {
        ActivateChild("Store");
    }

    public void OnMoreButtonPressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }

    public void OnRateButtonPressed()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.bralaza.stickman.adventure");
    }

    public void AudioPressed()
    {
        // An unset "music" key reads as 0, so the first press stores 1.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            PlayerPrefs.SetInt("music", 0);
        }
        else
        {
            PlayerPrefs.SetInt("music", 1);
        }
    }

    public void OnRewardedPressed()
    {
        UnityRewardedAd.instance.ShowRewardedAd();
    }

    public void OnLevelSelectLeftPressed()
    {
        levelButtonsPos = new Vector3(0, 0, 0);
    }

    public void OnLevelSelectRightPressed()
    {
        levelButtonsPos = new Vector3(-796, 0, 0);
    }

    public void OnLevelPreesed(int levelNo)
    {
        // Levels 1–10 use the sci-fi scene directly; higher numbers map to levels 1–10 of the
        // desert scene.
        if ( levelNo <= 10 )
        {
            PlayerPrefs.SetInt("levelno", levelNo);
            SceneManager.LoadScene("NormalMode scifi");
        }
        else
        {
            // The digit after the decimal point of levelNo/10 gives the desert level, e.g. 13 →
            // "1.3" → 3. Numbers of 20 and above use 10, since 20 → "2" has no decimal part.
            string[] parts = (levelNo / 10f).ToString(CultureInfo.InvariantCulture).Split('.');
            int sceneLevelNo;
            if (levelNo < 20)
            {
                sceneLevelNo = int.Parse(parts[parts.Length - 1]);
            }
            else
            {
                sceneLevelNo = 10;
            }
            PlayerPrefs.SetInt("levelno", sceneLevelNo);
            SceneManager.LoadScene("Normal desert");
        }
    }

    public void OnEndlessButtonPressed()
    {
        ActivateChild("EndlessMenu");
    }

    public void OnEndlessMenuBackButtonPressed()
    {
        ActivateChild("MainMenu");
    }

    public void OnMode1Pressed()
    {
        SceneManager.LoadScene("Scifi Survival");
    }

    public void OnMode2Pressed()
    {
        SceneManager.LoadScene("Desert Survival");
    }

    public void OnQuitButtonPressed()
    {
        Application.Quit();
    }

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
