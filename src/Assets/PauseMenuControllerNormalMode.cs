/*
 * Fills the pause or end-of-run panel from the shared run values each time it is shown. The
 * heading depends on this object's name: "PausedMenu" shows "PAUSED", and any other name shows the
 * stored win or lose heading.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuControllerNormalMode : MonoBehaviour {

	public Text kills;
	public Text coinsCollected;
	public Text time;
	public Text objectiveText;
	public Text heading;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable()
	{
		kills.text = StaticValuesOfGame.totalKills + string.Empty;
		coinsCollected.text = StaticValuesOfGame.coinsCollected + string.Empty ;
		// Formats seconds as mm:ss, e.g. 125.4 gives Floor(2.09) = "02" and 125.4 % 60 = 5.4,
		// which formats to "05", so "02:05".
		time.text = string.Format ("{0}:{1}" , (Mathf.Floor(StaticValuesOfGame.inGameTime /60f)).ToString("00") , (StaticValuesOfGame.inGameTime % 60).ToString("00")) ;
		objectiveText.text = StaticValuesOfGame.objective;
		if (transform.name == "PausedMenu")
		{
			heading.text = "PAUSED";
		}else{
			heading.text = StaticValuesOfGame.winMenuHeading;
		}
	}
}
