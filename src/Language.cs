/*
 * Shows either the eng or the ger string on a Text component, picked by the integer stored under
 * the "language" PlayerPrefs key. A globalSetting component instead writes that key from its
 * Dropdown, and other components read it back each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language : MonoBehaviour {

	public string eng;
	public string ger;
    public bool globalSetting;
    private int language;
	private Text gameText;
    public bool noUpdate;

	void Start () {		
		gameText = transform.GetComponent<Text>();

        language = PlayerPrefs.GetInt("language", 0);

        if(globalSetting == false || noUpdate == true)
		    SetLanguage(language);

        if (globalSetting)
        {
            transform.GetComponent<Dropdown>().value = PlayerPrefs.GetInt("language", 0);
        }
	}

    void Update()
    {
        // Polling every frame lets text follow a SetLanguageGlobal change with no link between
        // components.
        if (globalSetting == false && noUpdate == false)
            SetLanguage(PlayerPrefs.GetInt("language", 0));
    }


    public void SetLanguage (int i)
	{
		switch (i) 
		{
		case 0:
			// The typed two-character sequence /n becomes a real line break.
			gameText.text = eng.Replace("/n","\n");
			PlayerPrefs.SetInt ("language",i);
			break;
		case 1:
			gameText.text = ger.Replace("/n","\n");
			break;
		}
	}
    public void SetLanguageGlobal()
    {
        PlayerPrefs.SetInt("language", transform.GetComponent<Dropdown>().value);
    }
}
