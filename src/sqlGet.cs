using UnityEngine;
using UnityEngine.UI;

public class sqlGet : MonoBehaviour {
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
