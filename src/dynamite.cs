/*
 * Makes a Unity 2D object break when hit: a plain object hides, plays its effects and sound, then
 * deletes itself after two seconds, while a bomb runs a timed explosion that briefly enables blast
 * colliders before deleting itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dynamite : MonoBehaviour
{
    public bool isBomb;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// isBomb picks the path; both paths expect at least two ParticleSystems among the children.
    /// </summary>
    public void Destroy()
    {
        if(!isBomb)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.GetComponent<Collider2D>().enabled = false;
            gameObject.GetComponentsInChildren<ParticleSystem>()[0].Play();
            gameObject.GetComponentsInChildren<ParticleSystem>()[1].Play();
            transform.GetComponent<AudioSource>().Play();

            StartCoroutine(delete());
        }
        else
        {
            StartCoroutine(explode());
        }
    }

    public IEnumerator explode()
    {
        // The second CircleCollider2D is the blast area, kept off and zero-sized during the 1.5
        // second fuse.
        gameObject.GetComponents<CircleCollider2D>()[1].enabled = false;
        gameObject.GetComponents<CircleCollider2D>()[1].radius = 0f;

        yield return new WaitForSeconds(1.5f);

        // A kinematic body with its first collider off stays still and solid-free while exploding.
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        gameObject.GetComponents<CircleCollider2D>()[0].enabled = false;
        gameObject.GetComponents<CircleCollider2D>()[1].enabled = true;
        gameObject.GetComponents<CircleCollider2D>()[1].radius = 0.4f;
        gameObject.transform.GetChild(3).gameObject.SetActive(false);
        gameObject.transform.GetChild(4).GetComponentInChildren<CircleCollider2D>().enabled = true;

        gameObject.GetComponentsInChildren<ParticleSystem>()[0].Play();
        gameObject.GetComponentsInChildren<ParticleSystem>()[1].Play();
        transform.GetComponent<AudioSource>().Play();

        // Blast colliders stay on for only 0.1 seconds.
        yield return new WaitForSeconds(0.1f);

        gameObject.transform.GetChild(4).GetComponentInChildren<CircleCollider2D>().enabled = false;
        gameObject.GetComponents<CircleCollider2D>()[1].enabled = false;

        yield return new WaitForSeconds(1.5f);

        Destroy(transform.gameObject);
    }

    IEnumerator delete()
    {
        yield return new WaitForSeconds(2f);

        Destroy(transform.gameObject);
    }

}
