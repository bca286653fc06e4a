using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
public class toggleBloom : MonoBehaviour {
    Toggle qu;
    public Camera mc;
    BloomOptimized anti;
    // Use this for initialization
    void Start()
    {
        qu = transform.GetComponent<Toggle>();
        anti = mc.GetComponent<BloomOptimized>();
        if (PlayerPrefs.GetInt("bloom", 0) == 1)
        {
            qu.isOn = true;

        }
        if (PlayerPrefs.GetInt("bloom", 0) == 0)
        {
            qu.isOn = false;
        }
        if (qu.isOn)
        {
            mc.GetComponent<BloomOptimized>().enabled = true;
        }
        else
        {
            mc.GetComponent<BloomOptimized>().enabled = false;
        }
        qu.onValueChanged.AddListener(delegate
        {
            update();
        });
    }

    public void update()
    {
        if (qu.isOn)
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
