/*
 * Every frame, shows the bought marker and hides the price and button when the stored flag nA is
 * 1, and does the reverse otherwise.
 */
using UnityEngine;

public class checkNoAds : MonoBehaviour {

	public GameObject bought;
	public GameObject button;
	public GameObject price;
	
	void Start(){
		}
	
	void Update(){
		if (SecPlayerPrefs.SecurePlayerPrefs.GetInt("nA", 0) == 1) {
			price.SetActive(false);
			bought.SetActive(true);
			button.SetActive(false);
		} else {
			price.SetActive(true);
			bought.SetActive(false);
			button.SetActive(true);
		}
	}
	
}
