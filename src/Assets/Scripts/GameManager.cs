/*
 * Copies the shared time-scale settings into Unity every frame, so pause and menu code only change
 * static values instead of touching Time.timeScale directly.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject middleScreenTextGO;
    Text middleScreenText;
    // Use this for initialization
    void Start ()
    {
        middleScreenText = middleScreenTextGO.GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        SetTimeScale();
    }

    public static void SetTimeScale()
    {
        // The override wins while its flag is set; pausing sets it with 0 to freeze scaled time.
        if (StaticValuesOfGame.isTimeScaleOverride)
        {
            Time.timeScale = StaticValuesOfGame.overrideTimeScaleVal;
        }
        else
        {
            Time.timeScale = StaticValuesOfGame.timeScaleVal;
        }
    }
}
