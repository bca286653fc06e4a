/*
 * Binds a UI toggle to the Antialiasing effect on camera mc and saves the choice as 1 or 0 under
 * "Antialiasing" in SecurePlayerPrefs. Start loads the stored value (0, off, when missing) into
 * the toggle and applies it, then hooks update so each later click switches the effect and saves
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using SecPlayerPrefs;
using UnityStandardAssets.ImageEffects;


public class AntialiasingSetting : MonoBehaviour
{

    Toggle toggl;
    public Camera mc;
    Antialiasing anti;

    // Use this for initialization
    void Start()
    {

        toggl = this.transform.GetComponent<Toggle>();
        anti = mc.GetComponent<Antialiasing>();

        // A stored value other than 0 or 1 matches neither branch, so the toggle keeps its
        // inspector state.
        if (SecurePlayerPrefs.GetInt("Antialiasing", 0) == 1)
        {
            toggl.isOn = true;
        }
        if (SecurePlayerPrefs.GetInt("Antialiasing", 0) == 0)
        {
            toggl.isOn = false;
        }


        if (toggl.isOn)
        {
            mc.GetComponent<Antialiasing>().enabled = true;
        }
        else
        {
            mc.GetComponent<Antialiasing>().enabled = false;
        }

        // Registered only after the toggle is set from storage, so that first assignment does not
        // call update.
        toggl.onValueChanged.AddListener((bool a) =>
        {
            update();
         });
    }

    public void update()
    {
        if (toggl.isOn)
        {
            mc.GetComponent<Antialiasing>().enabled = true;
            SecurePlayerPrefs.SetInt("Antialiasing", 1);
        }
        else
        {
            mc.GetComponent<Antialiasing>().enabled = false;
            SecurePlayerPrefs.SetInt("Antialiasing", 0);
        }
    }
}
