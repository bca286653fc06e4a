/*
 * Every frame, shows only the child whose index equals MainScript.actualVehicle when isVehicle is
 * set, or MainScript.actualSuit otherwise, and hides all other children.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkSuitMM : MonoBehaviour {
	
	private int suitNr;
	private int vehicleNr;
	public bool isVehicle;
	

	void Start () {
		
		
	}
	
	
	void Update () {

		if (isVehicle) {
			vehicleNr = MainScript.actualVehicle;
			// The index must be below childCount, since GetChild throws for an out-of-range index.
			transform.GetChild (vehicleNr).gameObject.SetActive (true);
			
			if (transform.childCount > 1) {
				for (int i = 0; i < transform.childCount; i++) {
					if(i != vehicleNr){
						transform.GetChild (i).gameObject.SetActive (false);
					}
				}
			}
		} else {
			suitNr = MainScript.actualSuit;
			transform.GetChild (suitNr).gameObject.SetActive (true);
			
			if (transform.childCount > 1) {
				for (int i = 0; i < transform.childCount; i++) {
					if(i != suitNr){
						transform.GetChild (i).gameObject.SetActive (false);
					}
				}
			}
		}
	}
}
