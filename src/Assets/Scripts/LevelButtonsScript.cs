/*
 * Keeps the level-select buttons in step with saved progress by checking every frame whether each
 * child button's level is unlocked.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class LevelButtonsScript : MonoBehaviour
{
    ArrayList lvlButtons;

    // Use this for initialization
    void Start ()
    {
        lvlButtons = new ArrayList();
        for (int i = 0; i < transform.childCount; i++)
        {
            lvlButtons.Add(transform.GetChild(i).gameObject);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		for(int i = 0; i < lvlButtons.Count; i++)
        {
            GameObject btnObj = (GameObject)lvlButtons[i];
            // A button's first child is its stars display, which is shown, like the button made
            // clickable, only when level index i is unlocked.
            GameObject starsObj = btnObj.transform.GetChild(0).gameObject;
            Button btn = btnObj.GetComponent<Button>();
            if(PlayerPrefsHandler.IsLevelUnlocked(i))
            {
                starsObj.SetActive(true);
                btn.interactable = true;
            }
            else
            {
                btn.interactable = false;
                starsObj.SetActive(false);
            }
        }
	}
}
