/*
 * Drives one suit entry in a shop. Every frame the star shows whether this suit is worn. When
 * MainScript.Suits marks the suit as owned, child 0 and the wear button are shown; otherwise child
 * 1 is shown, and buy is enabled only while coins cover costs. buySuit deducts the price and
 * records ownership through MainScript.writeSuits, and wearSuit stores actualSuit and updates
 * MainScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadSuit : MonoBehaviour {


	public int suitNumber;
	public int costs;
	public Button buy;
	public Button wear;
	private bool isYours;
	public GameObject star, starBuy;

	void Start () {
		wear.gameObject.SetActive (false);
		wear.interactable = false;
	}
	
	void Update () {
		if (MainScript.actualSuit == suitNumber) {
			star.SetActive (true);
		}

		if (MainScript.actualSuit != suitNumber) {
			star.SetActive (false);
		}

		if (MainScript.Suits [suitNumber] == 1) {
			transform.GetChild(1).gameObject.SetActive(false);
			transform.GetChild(0).gameObject.SetActive(true);
			wear.gameObject.SetActive(true);
			wear.interactable = true;
			} else {
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(true);
			if((MainScript.globalCoins >= costs) && buy!=null){
				buy.interactable = true;
			}
			if((MainScript.globalCoins < costs) && buy!=null){
				buy.interactable = false;
			}
		}
		
	}

	public void buySuit() {
		MainScript.globalCoins -= costs;
		MainScript.writeSuits (suitNumber);
		wear.gameObject.SetActive(true);
		starBuy.SetActive(true);
	}

	public void wearSuit() {
		SecPlayerPrefs.SecurePlayerPrefs.SetInt ("actualSuit", suitNumber);
		MainScript.actualSuit = suitNumber;
		SecPlayerPrefs.SecurePlayerPrefs.Save();
	}
}
