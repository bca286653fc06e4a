/*
 * Puts one of eight materials, a to h for indexes 0 to 7, on this object's MeshRenderer and keeps
 * the choice per vehicle in SecurePlayerPrefs. Start applies the saved index through setMat,
 * setMaterialTrigger saves and applies the dropdown's index, and OnGUI calls setMat again whenever
 * the saved index differs from currMat, which applies the new choice and brings currMat up to
 * date.
 */
using UnityEngine;
using UnityEngine.UI;
using SecPlayerPrefs;




public class setMaterial : MonoBehaviour {

    /// <summary>
    /// Part of the save key: vehicle 2, for example, reads and writes "Vmat2", so each vehicle
    /// keeps its own material.
    /// </summary>
    public int vehicle;
    public Material a;
    public Material b;
    public Material c;
    public Material d;
    public Material e;
    public Material f;
    public Material g;
    public Material h;
    Material curr;
    public int matMax;
    int currMat;
    public Dropdown dd;

    // Use this for initialization
    void Start () {
        setMat();

    }

    // reapply the material when the saved one differs from the current one
    void OnGUI () {
        // While no key is saved yet, the dropdown's current value is used as the default for this
        // comparison.
        if (SecurePlayerPrefs.GetInt("Vmat" + vehicle, dd.value) != currMat)
        {
            setMat();
        }
	}

    public void setMaterialTrigger(int mat)
    {
        // The stored and applied index comes from dd.value; currMat is not updated here, which the
        // next OnGUI check makes up for.
        SecurePlayerPrefs.SetInt("Vmat" + vehicle, dd.value);

        switch (dd.value)
        {
            case 0:
                transform.GetComponent<MeshRenderer>().material = a;
                break;
            case 1:
                transform.GetComponent<MeshRenderer>().material = b;
                break;
            case 2:
                transform.GetComponent<MeshRenderer>().material = c;
                break;
            case 3:
                transform.GetComponent<MeshRenderer>().material = d;
                break;
            case 4:
                transform.GetComponent<MeshRenderer>().material = e;
                break;
            case 5:
                transform.GetComponent<MeshRenderer>().material = f;
                break;
            case 6:
                transform.GetComponent<MeshRenderer>().material = g;
                break;
            case 7:
                transform.GetComponent<MeshRenderer>().material = h;
                break;

            default:
                break;
        }
    }

    void setMat()
    {
        // With no saved value this falls back to 0, material a. currMat remembers the applied
        // index for the comparison in OnGUI.
        currMat = SecurePlayerPrefs.GetInt("Vmat" + vehicle, 0);

        // An index outside 0 to 7 keeps the current material, but currMat still takes it, so OnGUI
        // sees no difference and stops calling setMat.
        switch (currMat)
        {
            case 0:
                transform.GetComponent<MeshRenderer>().material = a;
                break;
            case 1:
                transform.GetComponent<MeshRenderer>().material = b;
                break;
            case 2:
                transform.GetComponent<MeshRenderer>().material = c;
                break;
            case 3:
                transform.GetComponent<MeshRenderer>().material = d;
                break;
            case 4:
                transform.GetComponent<MeshRenderer>().material = e;
                break;
            case 5:
                transform.GetComponent<MeshRenderer>().material = f;
                break;
            case 6:
                transform.GetComponent<MeshRenderer>().material = g;
                break;
            case 7:
                transform.GetComponent<MeshRenderer>().material = h;
                break;

        }



    }
    
}
