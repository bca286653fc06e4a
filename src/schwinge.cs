/*
 * Each frame sets one local Euler angle of this object to setting + multiplier * the wheel's local
 * y and keeps the other two; e.g. setting 10, multiplier 20 and wheel y 0.5 give 20 degrees, on z
 * normally or on x when isquad is set.
 */
using UnityEngine;

public class schwinge : MonoBehaviour {

    public GameObject wheel;
    float rotz;
    float roty;
    float rotx;
    public float setting;
    public float multiplier;
    public bool isquad;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        roty = transform.localEulerAngles.y;
        rotz = transform.localEulerAngles.z;
        rotx = transform.localEulerAngles.x;

        if (!isquad)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(rotx, roty, setting + (multiplier * wheel.transform.localPosition.y)));
        }

        if (isquad)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(setting + (multiplier * wheel.transform.localPosition.y), roty,rotz));
        }
        

    }
}
