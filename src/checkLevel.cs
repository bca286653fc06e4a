/*
 * Shows the goal markers earned for one level and unlocks the next level. Start reads the goal
 * flags from MainScript.readLGoalsReturn and activates and animates marker i+6 under child 1/0 for
 * each flag equal to 1. When the count reaches exactly four, it calls MainScript.writeLevels for
 * level+1 of kind levelKind. Update repeats the marker pass and swaps children 0 and 1 based on
 * the level's entry in MainScript.gFun (kind 1) or gVersus (kind 0).
 */
using UnityEngine;

public class checkLevel : MonoBehaviour {

	public int level = 0; //Welches Level ist die Datenbak? Hier eintragen.
	private int[] goals;
	private int goalcount;
	public int levelKind;


	void Start(){

		goals = MainScript.readLGoalsReturn (level);

		for(int i = 0; i < goals.Length; i++){
			if(goals[i] == 1){
				// Goal i maps to child i+6 of the inner panel, so goal 0 is child 6.
				transform.GetChild(1).GetChild(0).GetChild(i+6).gameObject.SetActive(true);
				transform.GetChild(1).GetChild(0).GetChild(i+6).GetComponentInChildren<Animator>().SetBool("active", true);
				goalcount+=1;
			}
		}

		Debug.Log (goalcount + " Level: " + level);

		if (goalcount == 4) {
			MainScript.writeLevels(level+1,levelKind);
		}
	}

	void Update () {

		for(int i = 0; i < goals.Length; i++){
			if(goals[i] == 1){
				transform.GetChild(1).GetChild(0).GetChild(i+6).gameObject.SetActive(true);
				transform.GetChild(1).GetChild(0).GetChild(i+6).GetComponentInChildren<Animator>().SetBool("active", true);
				goalcount+=1;
			}
		}

		if (levelKind == 1) {
			if(MainScript.gFun[level] == 1){
				transform.GetChild(1).gameObject.SetActive(true);
				transform.GetChild(0).gameObject.SetActive(false);
			}

			if(MainScript.gFun[level] == 0){
				transform.GetChild(1).gameObject.SetActive(false);
				transform.GetChild(0).gameObject.SetActive(true);
			}
		}

		if (levelKind == 0) {
			if(MainScript.gVersus[level] == 1){
				transform.GetChild(1).gameObject.SetActive(true);
				transform.GetChild(0).gameObject.SetActive(false);
			}
			
			if(MainScript.gVersus[level] == 0){
				transform.GetChild(1).gameObject.SetActive(false);
				transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}
}
