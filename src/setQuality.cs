/*
 * A slider that loads the saved quality level, default 1, on Start, and on pointer release saves
 * its truncated value, applies it through QualitySettings and writes the prefs out.
 */
using UnityEngine;
using UnityEngine.UI;
using SecPlayerPrefs;
using UnityEngine.EventSystems;

public class setQuality : MonoBehaviour, IPointerUpHandler {

    Slider qu;


	// Use this for initialization
	void Start () {
        qu = transform.GetComponent<Slider>();
        qu.value = SecurePlayerPrefs.GetInt("graphicSettings", 1);
	}
	
    public void OnPointerUp(PointerEventData eventData)
    {
        SecurePlayerPrefs.SetInt("graphicSettings", (int)qu.value);

        QualitySettings.SetQualityLevel((int)qu.value);
        SecurePlayerPrefs.Save();
    }
}
