/*
 * Sells one bomb for itemValue coins. The buy button is enabled each frame only while coins
 * suffice and the stored whichItem count is below MainScript.bagsize. buyItem deducts the coins,
 * adds a bomb and raises that count by one.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemshop : MonoBehaviour {
	public int itemNr;
	public int itemValue;
	
	public Button buy;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (MainScript.globalCoins >= itemValue && SecPlayerPrefs.SecurePlayerPrefs.GetInt ("whichItem", 0) < MainScript.bagsize) {
			buy.interactable = true;
		} else {
			buy.interactable = false;
		}
		
	}
	
	public void buyItem() {
		MainScript.globalCoins -= itemValue;
		MainScript.globalBombsAmount++;
		SecPlayerPrefs.SecurePlayerPrefs.SetInt ("whichItem", SecPlayerPrefs.SecurePlayerPrefs.GetInt ("whichItem", 0) + 1);
		
	}
}
