using UnityEngine;
using UnityEngine.UI;

public class coins : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {

		// Set once in Start, so later coin changes show only when the object starts again.
		GetComponent<Text>().text = string.Empty + MainScript.globalCoins;
		
	}
	
	// Update is called once per frame
	void Update () {

	}}
