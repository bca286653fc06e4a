/*
 * Spins this object by one degree about each axis every frame, and recolors its material red,
 * green or blue when R, G or B goes down.
 */
using UnityEngine;

public class cubescript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		gameObject.transform.Rotate(new Vector3(1, 1, 1));


		if(Input.GetKeyDown(KeyCode.R)){
			gameObject.GetComponent<Renderer>().material.color = Color.red;
		}
		
		if(Input.GetKeyDown(KeyCode.G)){
			gameObject.GetComponent<Renderer>().material.color = Color.green;
		}
		
		if(Input.GetKeyDown(KeyCode.B)){
			gameObject.GetComponent<Renderer>().material.color = Color.blue;
		}

	}
}
