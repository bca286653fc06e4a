/*
 * Binds a UI toggle to enabling the AudioListener aud, saving 1 or 0 under "soundOnOff" in plain
 * PlayerPrefs. Start loads the stored value (1, sound on, when missing) into the toggle, applies
 * it, then hooks update so each later click both switches the listener and saves it.
 */
using UnityEngine;
using UnityEngine.UI;
using SecPlayerPrefs;


public class AudioSettings : MonoBehaviour
{

    Toggle toggl;
    public AudioListener aud;

    // Use this for initialization
    void Start()
    {

        toggl = this.transform.GetComponent<Toggle>();

        if (PlayerPrefs.GetInt("soundOnOff", 1) == 1)
        {
            toggl.isOn = true;
        }
        if (PlayerPrefs.GetInt("soundOnOff", 1) == 0)
        {
            toggl.isOn = false;
        }


        if (toggl.isOn)
        {
            aud.enabled = true;
        }
        else
        {
            aud.enabled = false;
        }

        // Added after the initial isOn assignment, so loading does not trigger a save.
        toggl.onValueChanged.AddListener((bool a) =>
        {
            update();
        });
    }

    public void update()
    {
        if (toggl.isOn)
        {
            aud.enabled = true;
            PlayerPrefs.SetInt("soundOnOff", 1);
        }
        else
        {
            aud.enabled = false;
            PlayerPrefs.SetInt("soundOnOff", 0);
        }
    }
}
