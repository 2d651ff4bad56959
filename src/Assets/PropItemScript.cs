/*
 * Updates the shop button of one accessory item every frame from saved unlock and equip flags. The
 * object's name selects the item: "Item 6" is the hat, "Item 7" the glasses and "Item 8" the
 * boots. Any other name leaves the button unchanged. An item that is not owned shows "BUY". An
 * owned item hides both extra labels and shows either "Equiped" or "EQUIP".
 */
using UnityEngine;
using  UnityEngine.UI;

public class PropItemScript : MonoBehaviour {

	public Text buttonText;
	public Text txt1 , txt2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.name == "Item 6")
		{
			if (PlayerPrefs.GetInt(PlayerPrefsHandler.hatPref) != 1)
			{
				buttonText.text = "BUY";
			}else
			{
				txt1.gameObject.SetActive(false);
				txt2.gameObject.SetActive(false);
				if (PlayerPrefs.GetInt(PlayerPrefsHandler.hatEquipPref) == 1)
				{
					buttonText.text = "Equiped";
				}else{
					buttonText.text = "EQUIP";
				}
			}
		}else if (transform.name == "Item 7")
			{
				if (PlayerPrefs.GetInt(PlayerPrefsHandler.glassesPref) != 1)
				{
					buttonText.text = "BUY";
				}else
				{
				txt1.gameObject.SetActive(false);
				txt2.gameObject.SetActive(false);
					if (PlayerPrefs.GetInt(PlayerPrefsHandler.glassesEquipPref) == 1)
				{
					buttonText.text = "Equiped";
				}else{
					buttonText.text = "EQUIP";
				}
				}
			}else if (transform.name == "Item 8")
			{
				if (PlayerPrefs.GetInt(PlayerPrefsHandler.bootPref) != 1)
				{
					buttonText.text = "BUY";
				}else
				{
				txt1.gameObject.SetActive(false);
				txt2.gameObject.SetActive(false);
					if (PlayerPrefs.GetInt(PlayerPrefsHandler.bootEquipPref) == 1)
				{
					buttonText.text = "Equiped";
				}else{
					buttonText.text = "EQUIP";
				}
				}
			}

	}
}
