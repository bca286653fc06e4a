/*
 * Each frame, MainScript.Vehicles at vehicleNumber, where 1 means owned, switches between the
 * first and second child views. It also enables the buy button by comparing globalCoins with
 * costs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadVehicle : MonoBehaviour {

    public int vehicleNumber;
    public int costs;
    public Button buy;
    public GameObject starBuy;

    private bool isYours;

    void Start()
    {

    }

    void Update()
    {
        if(MainScript.Vehicles[vehicleNumber] == 1)
        {
            isYours = true;
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
        }

        // Once owned, the button's interactable state is no longer updated.
        if(!isYours)
        {
            // The comparison is strict: with costs 100 and exactly 100 coins, the button stays
            // disabled.
            if(MainScript.globalCoins > costs)
            {
                buy.interactable = true;
            }
            else
            {
                buy.interactable = false;
            }

        }
    }

    public void buyVehicle()
    {
        MainScript.globalCoins -= costs;
        MainScript.writeVehicles(vehicleNumber);
        starBuy.SetActive(true);
    }



}
