/*
 * Runs one upgrade row of a vehicle shop. Start loads the four stored upgrade levels of the
 * vehicle picked by whichVehicle and selects the one named by setting. It doubles a base price
 * once per level and lays out one extra copy of the levelup image per level above the first. The
 * label shows the price until level 7, and the first child's Button is enabled only while
 * MainScript.globalCoins covers it; Update keeps that in step every frame. levelUp spends the
 * coins, raises the level, copies it into MainScript and the stored key, and doubles the price
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class carLevel : MonoBehaviour {

	/// <summary>
	/// Base price. Start doubles it once per stored level and levelUp once per purchase, so level n
	/// costs 75 * 2^n: level 1 costs 150 and level 3 costs 600.
	/// </summary>
	private int costs = 75;
	/// <summary>
	/// Each level defaults to 1 when no value was stored, or when whichVehicle is outside 0 to 4,
	/// because Start then assigns none of them.
	/// </summary>
	private int motorSetting = 1;
	private int tireSetting = 1;
	private int chassySetting = 1;
	private int suspensionSetting = 1;
	public Image levelup;
	/// <summary>
	/// Horizontal offset of the last levelup copy. It grows by 40 per copy, so the copies form a
	/// row to the right of the template.
	/// </summary>
	private float size;
	private int selSetting; //welches Setting aus der Datenbank kommt hier rein
	public string setting;
	private Text par;
	/// <summary>
	/// Holds the label before any price is appended, so each refresh rebuilds the text instead of
	/// stacking price suffixes.
	/// </summary>
	private string origText;
	/// <summary>
	/// Values 0 to 4 select the stored keys ending in that digit, and levelUp writes to the same
	/// keys.
	/// </summary>
	public int whichVehicle = 0;
	private RectTransform button;

	// Use this for initialization
	void Start () {
		switch(whichVehicle){

			case 0:
				motorSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("motorSetting0", 1);
				tireSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("tireSetting0", 1);
				chassySetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("chassySetting0", 1);
				suspensionSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("suspensionSetting0", 1);
				break;

			case 1:
				motorSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("motorSetting1", 1);
				tireSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("tireSetting1", 1);
				chassySetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("chassySetting1", 1);
				suspensionSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("suspensionSetting1", 1);
				break;

			case 2:
				motorSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("motorSetting2", 1);
				tireSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("tireSetting2", 1);
				chassySetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("chassySetting2", 1);
				suspensionSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("suspensionSetting2", 1);
				break;

			case 3:
				motorSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("motorSetting3", 1);
				tireSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("tireSetting3", 1);
				chassySetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("chassySetting3", 1);
				suspensionSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("suspensionSetting3", 1);
				break;

			case 4:
				motorSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("motorSetting4", 1);
				tireSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("tireSetting4", 1);
				chassySetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("chassySetting4", 1);
				suspensionSetting = SecPlayerPrefs.SecurePlayerPrefs.GetInt ("suspensionSetting4", 1);
				break;
		}
		// GetComponentInParent checks this object first and then walks up; a Text must exist
		// there, or reading origText throws.
		par = transform.GetComponentInParent<Text>();
		origText = par.text;

		// An unknown setting leaves selSetting at 0, so the price stays 75 and no copies are made.
		switch(setting) {
			case "motor":
				selSetting = motorSetting;
				break;
			case "tires":
				selSetting = tireSetting;
				break;
			case "chassy":
				selSetting = chassySetting;
				break;
			case "suspension":
				selSetting = suspensionSetting;
				break;
		}

		// Doubling by self-addition: with selSetting 2 the price goes from 75 to 150 to 300.
		for(int i = 0; i < selSetting; i++){
			costs += costs;
		}
		
		// Starts at 1 because the template image itself stands for the first level; level 3 adds
		// copies at +40 and +80.
		for(int i = 1; i < selSetting; i++){
			
			size += 40;
			
			Image levelup_ = Instantiate(levelup, new Vector3(levelup.rectTransform.localPosition.x+size,levelup.rectTransform.localPosition.y,1),levelup.rectTransform.rotation) as Image;
			
			// SetParent keeps the world position, so the local position and scale are set again
			// afterwards to place the copy relative to this object at scale 1.
			levelup_.transform.SetParent (gameObject.transform);
			
			levelup_.rectTransform.localPosition = new Vector3(levelup.rectTransform.localPosition.x+size,levelup.rectTransform.localPosition.y,1);
			levelup_.rectTransform.localScale = new Vector3(1,1,1);
			
		}

		// Level 7 is the cap: at that level the price is dropped from the label and the button
		// stays disabled.
		if (selSetting < 7) {
			par.text = origText + " (" + costs + " Coins)";
			if (MainScript.globalCoins >= costs) {
				transform.GetChild (0).GetComponent<Button> ().interactable = true;
			} else {
				transform.GetChild (0).GetComponent<Button> ().interactable = false;
			}
		} else {
			par.text = origText;
			transform.GetChild (0).GetComponent<Button> ().interactable = false;
		}

	}

	void Update () {
		// Rechecked every frame, so the button follows MainScript.globalCoins whenever it changes.
		if ((MainScript.globalCoins >= costs) && selSetting < 7) {
			transform.GetChild (0).GetComponent<Button> ().interactable = true;
		} else {
			transform.GetChild (0).GetComponent<Button> ().interactable = false;
		}

	}

	public void levelUp() {
		// Same gate as the button. A call without enough coins, or at the cap, changes nothing but
		// still refreshes the label below.
		if ((MainScript.globalCoins >= costs) && selSetting < 7) {
			// The new copy sits one step further right than the last one and continues the row
			// that Start laid out.
			size += 40;
			
			Image levelup_ = Instantiate (levelup, new Vector3 (levelup.rectTransform.localPosition.x + size, levelup.rectTransform.localPosition.y, 1), levelup.rectTransform.rotation) as Image;
			
			levelup_.transform.SetParent (gameObject.transform);
			
			levelup_.rectTransform.localPosition = new Vector3 (levelup.rectTransform.localPosition.x + size, levelup.rectTransform.localPosition.y, 1);
			levelup_.rectTransform.localScale = new Vector3 (1, 1, 1);
			
			MainScript.globalCoins -= costs;
			
			// Each branch raises one level and makes it the selected one. It copies the level to
			// the matching MainScript field and stores it under this vehicle's key, for example
			// tireSetting2 for vehicle 2.
			switch (setting) {
			case "motor":
				motorSetting++;
				selSetting = motorSetting;
				MainScript.motorSetting = motorSetting;
				SecPlayerPrefs.SecurePlayerPrefs.SetInt("motorSetting"+whichVehicle, motorSetting);
				break;
			case "tires":
				tireSetting++;
				selSetting = tireSetting;
				MainScript.tireSetting = tireSetting;
				SecPlayerPrefs.SecurePlayerPrefs.SetInt("tireSetting"+whichVehicle, tireSetting);
				break;
			case "chassy":
				chassySetting++;
				selSetting = chassySetting;
				MainScript.chassySetting = chassySetting;
				SecPlayerPrefs.SecurePlayerPrefs.SetInt("chassySetting"+whichVehicle, chassySetting);
				break;
			case "suspension":
				suspensionSetting++;
				selSetting = suspensionSetting;
				MainScript.suspensionSetting = suspensionSetting;
				SecPlayerPrefs.SecurePlayerPrefs.SetInt("suspensionSetting"+whichVehicle, suspensionSetting);
				break;
			}
			
			// Doubles after the purchase, so the next step costs twice what was just paid.
			costs += costs;

			SecPlayerPrefs.SecurePlayerPrefs.Save ();

		}

		// Runs after every call, so reaching level 7 here hides the price and disables the button
		// at once.
		if (selSetting < 7) {
			par.text = origText + " (" + costs + " Coins)";
			if (MainScript.globalCoins >= costs) {
				transform.GetChild (0).GetComponent<Button> ().interactable = true;
			} else {
				transform.GetChild (0).GetComponent<Button> ().interactable = false;
			}
		} else {
			par.text = origText;
			transform.GetChild (0).GetComponent<Button> ().interactable = false;
		}
	}
}
