/*
 * On each collision, picks a random pitch between 0.9 and 1.15, starts the sound unless it is
 * already playing, and emits five particles. Entering a trigger tagged dynamite sends it Destroy
 * and pushes this body upward and against its horizontal motion.
 */
using UnityEngine;

public class humanBehaviour : MonoBehaviour {

	public ParticleSystem particle;
	public AudioSource a;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D (Collision2D coll) {
		a.pitch = Random.Range(0.9f,1.15f);
		if (!a.isPlaying) {
			a.Play();
		}
		particle.Emit(5);
	}

	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.gameObject.tag == "dynamite") {
			coll.gameObject.SendMessage("Destroy");
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-421000*Mathf.Sign(GetComponent<Rigidbody2D>().velocity.x), 141100));
		}
	}
}
