using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using SecPlayerPrefs;

public class sqlPost : MonoBehaviour {
	public bool isShowing;
	public bool isShowingIngame;
	public int level;
	private string user;
	string secretKey = "YOUR_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
	string addScoreURL = "http://highscores.example/post.php?"; //be sure to add a ? to your url
	string highscoreURL = "http://highscores.example/display.php?";
	private Text returnText;
	private string retText;

	// Use this for initialization
	void Start () {
		user = PlayerPrefs.GetString ("playerName", "anonymous");
		if (isShowing== false ||isShowingIngame==true) {
			level = SecurePlayerPrefs.GetInt ("levelSel", 0);
		}
		if (isShowing == true) {
			returnText = transform.GetComponent<Text> ();
			StartCoroutine (GetScores (level));
		}
	}

	public void post(string score){
		StartCoroutine(CompareScore(level,score));
	}
	IEnumerator PostScores(string name, string score, int level) {
		// This connects to a server side php script that will add the name and score.
		// Supply it with a string representing the players name and the players score.
		string hash = Md5Sum(name + score + secretKey);

		string post_url = addScoreURL + "name=" + WWW.EscapeURL(name) + "&score=" + score + "&hash=" + hash + "&level=" + level;
		SecurePlayerPrefs.SetInt ("globalAmoutHighscore", MainScript.globalAmoutHighscore + 1);
		SecurePlayerPrefs.Save ();
		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW(post_url);
		yield return hs_post; 
		// Wait until the download is done


		if (hs_post.error != null)
		{
			print( "There was an error posting the high score: " + hs_post.error );
		}
	}
	IEnumerator GetScores(int level) {
		// This connects to a server side php script that will get the names and scores.
		// Supply it with a string representing highScores Level

		string post_url = highscoreURL +"&level="+ level.ToString();
		returnText.text = "Loading Scores";
		// Post the URL to the site and create a download object to get the result.
		WWW hs_get = new WWW(post_url);
		yield return hs_get; // Wait until the download is done
		if(hs_get.error != null) {
			returnText.text = "NO CONNECTION";
		}
		else if (hs_get.text.Length < 140 && hs_get.text!=string.Empty) {
			string[] lines = hs_get.text.Split ('\n');
			string final = string.Empty;
			for (int i = 0; i < lines.Length; i++) {
				string first = lines [i].Split ('\t') [0];
				for (int j = 0; j < 10; j++) {
					if (j < first.Length) {
						final += first [j];
					}
					else {
						final += "  ";
					}
				}
				if (i < lines.Length - 1) {
					final += "\t" + lines [i].Split ('\t') [1] + "\n";
				}
		}
			returnText.text = final;
		} else {
			returnText.text = "NO ENTRY";
		}
	}
	IEnumerator CompareScore(int level, string score) {
		string post_url = highscoreURL + "&level="+ level.ToString();
		WWW hs_get = new WWW(post_url);
		yield return hs_get;

		if(hs_get.error != null){ 
			print ("NO CONNECTION");
		}

		else if (hs_get.text.Length<140 && hs_get.text!=string.Empty) {
			string[] lines = hs_get.text.Split ('\n');
			string lastTime = lines [lines.Length - 2].Split ('\t') [1];
			if (int.Parse (stripColons (lastTime)) > int.Parse (stripColons (score))) {
				if (lines.Length > 3) {
					StartCoroutine (PostScores (user, score, level));
				}
			}
			if (lines.Length <= 3) {
				StartCoroutine (PostScores (user, score, level));
			}
			}
		else if (hs_get.text == string.Empty) {
		StartCoroutine (PostScores (user, score, level));
		}


			}

	public string stripColons(string str){
		string s = string.Empty;
		string[] strS = str.Split (':');
		for (int i = 0; i < strS.Length; i++) {
			s += strS [i];
		}
		return s;
	}

	// Create an md5 sum string of this string
	public string Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);

		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);

		// Convert the hash bytes to a string (base 16)
		string hashString = "";

		for (int i = 0; i < hashBytes.Length; i++)
		{
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString.PadLeft(32, '0');
	}
}
