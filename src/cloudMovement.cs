/*
 * Moves this object by speed units per frame along its own x axis. Once it passes endpoint's x, it
 * wraps back to startpoint's x while keeping the y and z it started with. Its scale pulses with
 * the sine of its local x, twice as strongly on y as on x.
 */
using UnityEngine;

public class cloudMovement : MonoBehaviour {

	private float startposX;
	private float startposY;
	private float startposZ;
	private float scaleX;
	private float scaleY;

	public GameObject startpoint;
	public GameObject endpoint;
	public float speed;
	
	// Use this for initialization
	void Start () {
		scaleX = transform.localScale.x;
		scaleY = transform.localScale.y;
		startposX = transform.position.x;
		startposY = transform.position.y;
		startposZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale = new Vector2(scaleX+(0.4f*Mathf.Sin(transform.localPosition.x)), scaleY + (0.8f*Mathf.Sin(transform.localPosition.x)));
		transform.Translate (new Vector3(speed, 0,0));
		if (transform.position.x > endpoint.transform.position.x) {
			transform.position = new Vector3(startpoint.transform.position.x, startposY, startposZ);
		}
	}
}
