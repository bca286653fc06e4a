/*
 * Drives the global AudioListener.volume from a slider every frame and mirrors it into the static
 * volume for other scripts. The value is loaded from "bgSound" (1 when missing) and saved only
 * when the pointer is released.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SecPlayerPrefs;

public class BGSoundSetting : MonoBehaviour, IPointerUpHandler
{

    static AudioListener aud;
    Slider slid;
    public static float volume;


    // Use this for initialization
    void Start()
    {
        slid = this.transform.GetComponent<Slider>();

        slid.value = SecurePlayerPrefs.GetFloat("bgSound", 1f);

        AudioListener.volume = slid.value;
    }

    // Update is called once per frame
    void Update()
    {
        AudioListener.volume = slid.value;
        volume = slid.value;
    }


    /// <summary>
    /// Saving on release rather than in Update writes the setting once per drag.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        SecurePlayerPrefs.SetFloat("bgSound", slid.value);
    }

}
