/*
 * Activates and animates marker child i+4 for each goal flag equal to 1 from
 * MainScript.readLGoalsReturn. Inside a level, the level number comes from the stored levelSel
 * value, which defaults to 0; otherwise it comes from the level field. Outside a level, OnGUI
 * swaps children 0 and 1 based on the level's entry in MainScript.gFun for kind 1 or gVersus for
 * kind 0.
 */
using UnityEngine;

public class checkLevelGoals : MonoBehaviour {

	public int level; //Welches Level ist die Datenbak? Hier eintragen.
	private int[] goals;
	private int goalcount;
	public int levelKind;
	public bool isInLevel;


	void Start(){
		if (isInLevel) {
			goals = MainScript.readLGoalsReturn (SecPlayerPrefs.SecurePlayerPrefs.GetInt ("levelSel", 0));
		} else {
			goals = MainScript.readLGoalsReturn (level);
		}
		
		for(int i = 0; i < goals.Length; i++){
			if(goals[i] == 1){
				transform.GetChild(i+4).gameObject.SetActive(true);
				transform.GetChild(i+4).GetComponentInChildren<Animator>().SetBool("active", true);
			}
		}
	}

	void OnGUI(){
		if (!isInLevel) {
			if (levelKind == 1) {
				if (MainScript.gFun [level] == 1) {
					transform.GetChild (1).gameObject.SetActive (true);
					transform.GetChild (0).gameObject.SetActive (false);
				}
			
				if (MainScript.gFun [level] == 0) {
					transform.GetChild (1).gameObject.SetActive (false);
					transform.GetChild (0).gameObject.SetActive (true);
				}
			}
		
			if (levelKind == 0) {
				if (MainScript.gVersus [level] == 1) {
					transform.GetChild (1).gameObject.SetActive (true);
					transform.GetChild (0).gameObject.SetActive (false);
				}
			
				if (MainScript.gVersus [level] == 0) {
					transform.GetChild (1).gameObject.SetActive (false);
					transform.GetChild (0).gameObject.SetActive (true);
				}
			}
		}
	}
}
