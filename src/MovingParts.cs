/*
 * Spins or rocks this object every frame. Start turns the rot choice into a rotation vector, which
 * Update applies while rotoTrue is set; while rotoClamp is set, Update eases the local X angle
 * back and forth between 20 and 40 degrees, with lr holding the current direction.
 */
using UnityEngine;

public class MovingParts : MonoBehaviour
{
    public bool rotoTrue;
    public int rot;
    Vector3 rotation;
    private bool isTouched;
    public int speed=1;
    public LayerMask car;

    public bool rotoClamp;
    Vector3 oldsize;
    float rotationZ;
    float sensitivityZ = 2f;
    bool lr = true;

    // Start is called before the first frame update
    void Start()
    {


        // 1, 2 and 3 pick the Y, X and Z axis; any other value leaves rotation at zero, so
        // spinning does nothing.
        switch (rot)
        {
            
            case 1:
                rotation.Set(0f, speed, 0f);
                
                break;

            case 2:
                rotation.Set(speed, 0f, 0f);
                
                break;

            case 3:
                rotation.Set(0f, 0f, speed);

                break;

        }

        oldsize = transform.localScale;

    }

    // Update is called once per frame
    void Update()
    {
        if (rotoTrue)
        {
           

            // Scaling by Time.deltaTime gives speed degrees per second, so speed 1 turns one
            // degree per second at any frame rate.
            transform.Rotate(rotation * Time.deltaTime);


        }

        if (rotoClamp)
        {
            if (lr)
            {
                transform.localEulerAngles = new Vector3(Mathf.Lerp(transform.localEulerAngles.x, 20, 8 * Time.deltaTime),
                                                          transform.localEulerAngles.y,
                                                          transform.localEulerAngles.z);
            }

            if (!lr)
            {
                transform.localEulerAngles = new Vector3(Mathf.Lerp(transform.localEulerAngles.x, 40, 7 * Time.deltaTime),
                                                          transform.localEulerAngles.y,
                                                          transform.localEulerAngles.z);
            }


            // Each Lerp only closes part of the gap, so X never quite reaches 40. Rounding flips
            // direction once X rounds to 39 on the way up, or to 21 on the way down.
            if (System.Math.Round(transform.localEulerAngles.x) == 39)
            {
                lr = true;
            }
            else if(System.Math.Round(transform.localEulerAngles.x) == 21)
            {
                lr = false;
            }


        }





    }


    void Destroy()
    {

        gameObject.GetComponentInChildren<ParticleSystem>().Play();
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        transform.GetComponent<AudioSource>().Play();
        transform.gameObject.tag = "none";
        

    }




}
