using UnityEngine;

public class suspensionScript : MonoBehaviour {
	public Transform a;
	public Transform b;
	public float value;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (	a.transform.position.x,	a.transform.position.y,	transform.position.z);
	}
}
