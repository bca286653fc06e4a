using UnityEngine;
using UnityEngine.UI;

public class coins : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {

		int number = MainScript.globalCoins;

		// Set once in Start, so later coin changes show only when the object starts again.
		GetComponent<Text>().text = string.Empty + number;
		
	}
	
	// Update is called once per frame
	void Update () {

	}}
