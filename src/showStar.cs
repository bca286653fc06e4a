/*
 * Shows the star object only while MainScript.actualVehicle equals this component's vehicleNr,
 * checked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class showStar : MonoBehaviour {
    public int vehicleNr;
    public GameObject star;
    void Start()
    {
       
    }
    // Update is called once per frame
    void Update () {
		if (MainScript.actualVehicle == vehicleNr)
        {
            star.SetActive(true);
        }
		if (MainScript.actualVehicle != vehicleNr)
        {
            star.SetActive(false);
        }
    }
}
