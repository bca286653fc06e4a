/*
 * On the first collision while rigid is set, or whenever dead is called, hides the body and sends
 * restart to mainObject. activateEntering shows the body again and rearms the collision check.
 */
using UnityEngine;

public class human : MonoBehaviour {

	public bool rigid;

	public ParticleSystem blood;
	public GameObject rigidbody;
	public Transform mainObject;
	public Transform humanBody;

	/// <summary>
	/// Latch that lets only one collision trigger a restart until activateEntering sets it again.
	/// </summary>
	private bool isEntering = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.transform!=null){
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (isEntering && rigid) {
			humanBody.gameObject.SetActive(false);
			mainObject.gameObject.SendMessage ("restart");
			isEntering = false;
		}
	}

	public void activateEntering(){
		humanBody.gameObject.SetActive(true);
		isEntering = true;
	}

	public void dead(){
		humanBody.gameObject.SetActive(false);
		mainObject.gameObject.SendMessage ("restart");
		isEntering = false;
	}
}
