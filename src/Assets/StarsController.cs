/*
 * Lights up to three star images under a level button from that level's saved rating. Stars are
 * only ever set to white, and a rating of 0 or out of range changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsController : MonoBehaviour {

	// Use this for initialization
	private GameObject star1 , star2 , star3;
	void Start () {
		star1 = transform.GetChild(0).gameObject;
		star2 = transform.GetChild(1).gameObject;
		star3 = transform.GetChild(2).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		// The level number is the text after the first 'n' in the parent's name, e.g. "Lvln12"
		// splits into "Lvl" and "12", giving level 12.
		string[] nameParts = transform.parent.name.Split('n');
		int levelNo = System.Convert.ToInt32(nameParts[1]);
		int starsCount = PlayerPrefsHandler.GetStars(levelNo);
	
			if (starsCount > 0 && starsCount <= 3)
			{
				if (starsCount == 1)
				{
					star1.GetComponent<Image>().color = Color.white;
				}else if (starsCount == 2)
				{
					star1.GetComponent<Image>().color = Color.white;
					star2.GetComponent<Image>().color = Color.white;
				}else if (starsCount == 3)
				{
					star1.GetComponent<Image>().color = Color.white;
					star2.GetComponent<Image>().color = Color.white;
					star3.GetComponent<Image>().color = Color.white;
				}
			}
			
	}
}
