/*
 * Binds a UI toggle to the BloomOptimized effect on camera mc and saves the choice in the
 * PlayerPrefs key bloom as 1 or 0. Start restores both the toggle and the effect from the saved
 * value, and update runs on every toggle change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
public class toggleBloom : MonoBehaviour {
    Toggle toggl;
    public Camera mc;
    BloomOptimized bloom;
    // Use this for initialization
    void Start()
    {
        toggl = transform.GetComponent<Toggle>();
        bloom = mc.GetComponent<BloomOptimized>();
        // A missing key reads as 0, so bloom starts off.
        if (PlayerPrefs.GetInt("bloom", 0) == 1)
        {
            toggl.isOn = true;

        }
        if (PlayerPrefs.GetInt("bloom", 0) == 0)
        {
            toggl.isOn = false;
        }
        if (toggl.isOn)
        {
            mc.GetComponent<BloomOptimized>().enabled = true;
        }
        else
        {
            mc.GetComponent<BloomOptimized>().enabled = false;
        }
        toggl.onValueChanged.AddListener(delegate
        {
            update();
        });
    }

    /// <summary>
    /// Keeps the effect and the saved value matching the toggle.
    /// </summary>
    public void update()
    {
        if (toggl.isOn)
        {
            mc.GetComponent<BloomOptimized>().enabled = true;
            PlayerPrefs.SetInt("bloom", 1);
        }
        else
        {
            mc.GetComponent<BloomOptimized>().enabled = false;
            PlayerPrefs.SetInt("bloom", 0);
        }
    }
}
