/*
 * Turns this object to match the rotation of any of three targets whose Camera is enabled. They
 * are checked in order, so the last enabled one wins. For the player, Start first writes the
 * stored playerName into two nested TextMeshes.
 */
using UnityEngine;

public class faceToCam : MonoBehaviour {

	public bool isPlayer;
	public Transform target;
	public Transform target2;
	public Transform target3;

	void Start () {
		if (isPlayer) {
			transform.GetChild (0).GetComponentInChildren<TextMesh> ().text = PlayerPrefs.GetString ("playerName", "");
			transform.GetChild (0).GetChild (0).GetComponentInChildren<TextMesh> ().text = PlayerPrefs.GetString ("playerName", "");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (target.GetComponent<Camera>().enabled) {
			transform.rotation = target.rotation;
		}

		if (target2.GetComponent<Camera>().enabled) {
			transform.rotation = target2.rotation;
		}

		if (target3.GetComponent<Camera>().enabled) {
			transform.rotation = target3.rotation;
		}
	}
}
