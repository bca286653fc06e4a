/*
 * Fills a stats screen once at start. With trophy set, it swaps each of four placeholders (tri)
 * for its unlocked object (tr) when its threshold is met: globalRot360 at least 1000,
 * global4StarsinOne equal to 1, globalAmoutHighscore at least 500, and globalCoinsInsg at least
 * one million. Otherwise it writes the MainScript totals into t1 to t5, and t6 shows the stored
 * globalCoinsInsg value.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadStats : MonoBehaviour {

	public bool trophy;
	public Text t1;
	public Text t2;
	public Text t3;
	public Text t4;
	public Text t5;
	public Text t6;
	public GameObject tr1;
	public GameObject tri1;
	public GameObject tr2;
	public GameObject tri2;
	public GameObject tr3;
	public GameObject tri3;
	public GameObject tr4;
	public GameObject tri4;

	private int min;
	private int sec;
	private int frac;
	
	void Start () {
		if (trophy) {
			if (MainScript.globalRot360 >= 1000) {
				tr1.SetActive(true);
				tri1.SetActive(false);
			}

			if (MainScript.global4StarsinOne == 1) {
				tr2.SetActive(true);
				tri2.SetActive(false);
			}

			if (MainScript.globalAmoutHighscore >= 500) {
				tri3.SetActive(false);
				tr3.SetActive(true);
			}

			if (MainScript.globalCoinsInsg >= 1000000) {
				tri4.SetActive(false);
				tr4.SetActive(true);
			}
		} else {

			t1.text = MainScript.globalAccidents.ToString ();
			t2.text = MainScript.globalTimeDriven;  // Time
			t3.text = MainScript.globalAmountTracks.ToString  ();
			t4.text = MainScript.globalRot360.ToString();
			t5.text = MainScript.globalAmoutHighscore.ToString  ();
			t6.text = SecPlayerPrefs.SecurePlayerPrefs.GetInt  ("globalCoinsInsg", 0).ToString();
		}
	}
	

	void Update () {
	
	}
}
