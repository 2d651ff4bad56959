/*
 * Fills the pause panel's texts from shared game state each time the panel is enabled, so they
 * reflect the moment of pausing.
 */
using UnityEngine.UI;
using UnityEngine;


public class PauseMenuController : MonoBehaviour
{

    public Text kills;
    public Text coinsCollected;
    public Text time;
    public Text waves;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnEnable()
    {
        kills.text = StaticValuesOfGame.totalKills + "";
        coinsCollected.text = StaticValuesOfGame.coinsCollected + "";
        // Shows minutes and seconds, e.g. 130 seconds shows "02:10".
        time.text = string.Format("{0}:{1}", Mathf.Floor(StaticValuesOfGame.inGameTime / 60).ToString("00"), (StaticValuesOfGame.inGameTime % 60).ToString("00"));
        waves.text = StaticValuesOfGame.waveNo + "";
    }
}
