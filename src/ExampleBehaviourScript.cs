/*
 * Recolors this object's material red, green or blue on the frame R, G or B goes down; if several
 * go down together, the last check wins.
 */
using UnityEngine;

public class ExampleBehaviourScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {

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
