/*
 * Runs one of three modes picked by two inspector flags: a talking bubble that types out a message
 * one letter at a time, a name-entry screen that toggles buttons by whether a player name is
 * stored, and a plain label that mirrors the stored name. The full message lives in stringToEdit
 * and the visible part in shownText. running acts as a one-shot trigger. saveName and the reset
 * methods set the message and raise running, and the next Update starts speak, which grows
 * shownText every 0.04 seconds while Update copies it into the Text component each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GetPlayerName : MonoBehaviour {
	/// <summary>
	/// Only shownText gets an initial value; stringToEdit stays null until Start, saveName or
	/// resetTextFirst assigns it.
	/// </summary>
	string stringToEdit, shownText = string.Empty;
	public bool isTalking;
	bool  running;
	public AnimationCurve motionCurveFastSlow = AnimationCurve.Linear (0f, 0f, 1f, 1f);
	public bool isShowingName;
	float  currentAge , percentAge ;
	public RectTransform bubble;
	private bool showButtons;
	private string randomNames = "Player,Baby,Sweety,Bubble,Frog,Steel,Razor,Boo,Loopy,Popo," +
	                              "Ringo,Ähnni,Marky,Tornado,Bullet,Monster,Crud,Rokko,Zag,Geek,Nerd,Piggy";
	private string randomName;
	public Text intro;

	
	void Start () {
		if (isShowingName) {
			// Integer Random.Range leaves out its upper bound, so the pick runs from index 1 to
			// the last entry and never returns index 0 ("Player"), and the suffix runs from 1 to
			// 98, giving names such as "Frog_42".
			randomName = randomNames.Split (',') [ Random.Range (1, randomNames.Split(',').Length)]+"_"+Random.Range(1,99).ToString();
			GameObject.Find("nameInput").GetComponent<InputField>().characterLimit= 10;

		}
		if (isTalking) {
			stringToEdit = intro.text;
			transform.GetComponent<Text>().text = string.Empty;
		}
		if (!isTalking && !isShowingName) {
			shownText = PlayerPrefs.GetString("playerName",string.Empty);
		}
	}
			
	void Update () {
		// Rewritten every frame so the label mirrors shownText as speak grows it.
		transform.GetComponent<Text> ().text = shownText;
		if (isTalking || isShowingName) {
			// saveName and the reset methods raise running; speak clears it as it starts.
			if(running)
				StartCoroutine (speak());
		}
		if (!isTalking && !isShowingName ) {
				
			shownText = PlayerPrefs.GetString("playerName",string.Empty);
		}

		if (isShowingName) {
			// With no stored name, buttonLayer1 is enabled and buttonLayer2 disabled; the next
			// block reverses this once a name exists.
			if(PlayerPrefs.GetString("playerName",string.Empty) == string.Empty){
				GameObject.Find("buttonLayer1").transform.GetChild(0).GetComponentInChildren<Button>().interactable = true;
				GameObject.Find("buttonLayer1").transform.GetChild(1).GetComponentInChildren<Button>().interactable = true;
				GameObject.Find("buttonLayer2").transform.GetChild(0).GetComponentInChildren<Button>().interactable = false;
				GameObject.Find("buttonLayer2").transform.GetChild(1).GetComponentInChildren<Button>().interactable = false;
			}
			if(PlayerPrefs.GetString("playerName",string.Empty) != string.Empty){
				GameObject.Find("buttonLayer1").transform.GetChild(0).GetComponentInChildren<Button>().interactable = false;
				GameObject.Find("buttonLayer1").transform.GetChild(1).GetComponentInChildren<Button>().interactable = false;
				GameObject.Find("buttonLayer2").transform.GetChild(0).GetComponentInChildren<Button>().interactable = true;
				GameObject.Find("buttonLayer2").transform.GetChild(1).GetComponentInChildren<Button>().interactable = true;
			}
		}

		if (isTalking && showButtons) {
			GameObject.Find("nextToPlayerSettings").GetComponent<Button>().interactable = true;
			GameObject.Find("initGame").GetComponent<Button>().interactable = true;}
			

	}
	IEnumerator speak(){

		running = false;
		// Each step shows a prefix of length i, from 0 to Length-1, so "Hi!" displays "", "H",
		// then "Hi".
		for (int i = 0; i < stringToEdit.Length; i++) {
			shownText = stringToEdit.Substring (0, i);
			// This is raised on the last pass before its wait, and Update then enables
			// nextToPlayerSettings and initGame while isTalking.
			if( i == stringToEdit.Length-1){
				showButtons = true;
			}
				
			yield return new WaitForSeconds(0.04F);
		}
	}

	public void saveName(){
		showButtons = false;
		running = true;
		// A fresh random name is drawn on each save, quoted in the empty-name prompt, and later
		// stored by saveNameRandom.
		randomName = randomNames.Split (',') [ Random.Range (1, randomNames.Split(',').Length)]+"_"+Random.Range(1,99).ToString();
		shownText = GameObject.Find ("Pname").GetComponent<Text> ().text;
		// An empty entry is stored too, which clears playerName, so the name-entry mode re-enables
		// buttonLayer1.
		PlayerPrefs.SetString ("playerName", shownText);
		PlayerPrefs.Save ();
		if (shownText == string.Empty) {
			// Language 0 picks English text and 1 picks German; any other value leaves
			// stringToEdit as it was.
			if (PlayerPrefs.GetInt ("language", 0) == 0) {
			stringToEdit = "I see you didn't type any\nname. Do you want to\nre-enter your name ? " +
					"\n\n" +
					"Otherwise i will call\nyou \"" + randomName + "\" ..hehe. ";
		}
			if (PlayerPrefs.GetInt ("language", 0) == 1) {
			stringToEdit = "Hey du hast keinen Namen\neingebeben. Willst du ihn" +
					"\nvielleicht nochmal eingeben?" +
					"\n\n" +
					"Ansonsten nenne ich\ndich \"" + randomName + "\" ..hehe. ";
			}
		} else {
			if (PlayerPrefs.GetInt ("language", 0) == 0) {
			stringToEdit = "Ah your name is " + shownText + ".\nSounds like an interesting" +
					"\nname." +
					"\n\nOk, now simply klick\non next button to proceed! ";
			}
			if (PlayerPrefs.GetInt ("language", 0) == 1) {
				stringToEdit = "So dein Name ist " + shownText + ".\nHört sich interessant an." +
					"\n\nOk, nun klicke " +
						"\nauf weiter um fortzusetzen! ";
			}
		}

	}
	public void saveNameRandom(){
	// Stores whichever name Start or the latest saveName generated.
	PlayerPrefs.SetString ("playerName", randomName);
		PlayerPrefs.Save ();
	}
	public void resetTextFirst(){
		if (isTalking) {
						stringToEdit = intro.text;
				}
		shownText = string.Empty;
		running = true;
	}
	public void resetText(){
		showButtons = false;
		shownText = string.Empty;
		GameObject.Find("buttonLayer1").transform.GetChild(0).GetComponentInChildren<Button>().interactable = false;
		GameObject.Find("buttonLayer1").transform.GetChild(1).GetComponentInChildren<Button>().interactable = false;
		GameObject.Find("buttonLayer2").transform.GetChild(0).GetComponentInChildren<Button>().interactable = false;
		GameObject.Find("nextToPlayerSettings").GetComponent<Button>().interactable = false;
		GameObject.Find("initGame").GetComponent<Button>().interactable = false;
		// The next Update restarts speak from an empty label.
		running = true;
	}
	
	
}
