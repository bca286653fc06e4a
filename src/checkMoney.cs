/*
 * Enables this object's Button only while MainScript.globalCoins is at least 550, rechecked every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkMoney : MonoBehaviour {

	private int money;

	void Start(){
		}

	void Update(){

		money = MainScript.globalCoins;

		if (money >= 550) {
			gameObject.GetComponent<Button>().interactable = true;
		}

		if (money < 550) {
			gameObject.GetComponent<Button>().interactable = false;				
		}
	}

}
